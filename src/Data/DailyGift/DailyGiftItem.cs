/*
 * Serializable daily gift entry holding a day number plus a hero, an item and a currency gift. The
 * day is an ObscuredInt, which keeps the value encrypted in memory; the constructor and the Day
 * property convert to and from int implicitly. Each entry folds in the inspector under its day
 * value.
 */
using System;
using JALLEVIO.StickmanArcher.Info;
using CodeStage.AntiCheat.ObscuredTypes;
using Sirenix.OdinInspector;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.DailyGift
{
    [Serializable]
    public class DailyGiftItem
    {
        [SerializeField,FoldoutGroup("$day",0)]
        private ObscuredInt day;

        [SerializeField,FoldoutGroup("$day",0)]
        private Shop.HeroInfo heroInfo;

        [SerializeField,FoldoutGroup("$day",0)]
        private ItemInfo itemInfo;

        [SerializeField,FoldoutGroup("$day",0)]
        private Shop.Currency currency;

        public DailyGiftItem()
        {
            
        }
        
        public DailyGiftItem(int day)
        {
            this.day = day;
        }

        public int Day { get { return day; } set { day = value; } }

        public Shop.HeroInfo GiftHero { get { return heroInfo; } set { heroInfo = value; } }

        public ItemInfo GiftItem { get { return itemInfo; } set { itemInfo = value; } }

        public Shop.Currency GiftCurrency { get { return currency; } set { currency = value; } }
    }
}
