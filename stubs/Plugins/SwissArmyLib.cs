// Stand-in for Archon SwissArmyLib's coroutines: they run on the engine stand-in's loop like Unity's own.
using System.Collections;
using UnityEngine;

namespace Archon.SwissArmyLib.Coroutines
{
    public enum UpdateLoop
    {
        Update,
        LateUpdate,
        FixedUpdate
    }

    public static class BetterCoroutines
    {
        /// <summary>Runs a coroutine that belongs to no component.</summary>
        public static Coroutine Start(IEnumerator enumerator, UpdateLoop updateLoop)
        {
            return EngineLoop.Run(enumerator, null);
        }
    }

    public static class BetterCoroutinesExtensions
    {
        public static Coroutine StartBetterCoroutine(this MonoBehaviour parent, IEnumerator enumerator)
        {
            return EngineLoop.Run(enumerator, parent);
        }
    }
}
