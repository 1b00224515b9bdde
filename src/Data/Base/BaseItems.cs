/*
 * Serializable item entry with a name and a nested ItemType, consumable or non-consumable; both
 * are set only through the constructor or serialization, since the properties are read-only.
 */
using System;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Base
{
    [Serializable]
    public class BaseItems
    {
        [SerializeField] private string name;
        [SerializeField] private ItemType type;

        public BaseItems()
        {
        }

        public BaseItems(string name, ItemType type)
        {
            this.type = type;
            this.name = name;
        }

        public ItemType Type { get { return type; } }

        public string Name { get { return name; } }

        public enum ItemType
        {
            Non_Consumable,
            Consumable
        }
    }
}
