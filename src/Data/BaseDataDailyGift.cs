/*
 * ScriptableObject asset holding the list of daily gift entries, exposed read-only.
 */
using System.Collections.Generic;
using UnityEngine;
namespace JALLEVIO.StickmanArcher.Data
{
    public class BaseDataDailyGift : ScriptableObject
    {
        [SerializeField] private List<DailyGift.DailyGiftItem> data;

        public List<DailyGift.DailyGiftItem> Data => data;
    }
}
