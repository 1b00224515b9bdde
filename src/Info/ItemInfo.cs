/*
 * Serializable stack of one battle item: its type and amount, set by the constructor and read-only
 * afterwards.
 */
using System;
using JALLEVIO.StickmanArcher.Data;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Info
{
    [Serializable]
    public class ItemInfo
    {
        [SerializeField] private Constant.ItemType type;
        [SerializeField] private int amount;

        public ItemInfo(Constant.ItemType type, int amount)
        {
            this.type = type;
            this.amount = amount;
        }

        public Constant.ItemType Type { get { return type; } }

        public int Amount { get { return amount; } }
    }
}
