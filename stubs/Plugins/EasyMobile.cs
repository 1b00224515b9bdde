// Stand-in for the Easy Mobile ad runtime: it records and says which ads were requested and shows none.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMobile
{
    public static class RuntimeManager
    {
        static bool initialized;

        public static bool IsInitialized()
        {
            return initialized;
        }

        public static void Init()
        {
            initialized = true;
            Debug.Log("[ads] runtime initialised");
        }
    }

    public static class Advertising
    {
        /// <summary>The ads requested so far, in order.</summary>
        public static readonly List<string> Requested = new List<string>();

        public static void LoadInterstitialAd()
        {
            Request("interstitial");
        }

        public static void LoadRewardedAd()
        {
            Request("rewarded");
        }

        static void Request(string ad)
        {
            Requested.Add(ad);
            Debug.Log("[ads] " + ad + " ad requested");
        }
    }
}
