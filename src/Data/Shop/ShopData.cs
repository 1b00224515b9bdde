/*
 * ScriptableObject asset holding one shop's list of items, returned as-is through Data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Shop
{
    public class ShopData : ScriptableObject
    {
        [SerializeField] private List<ShopItems> data;

        public List<ShopItems> Data { get { return data; } }
    }
}
