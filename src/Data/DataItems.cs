/*
 * ScriptableObject asset holding the item list, returned as-is through Items.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.Base;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class DataItems : ScriptableObject
    {
        [SerializeField] private List<BaseItems> dataItems;

        public List<BaseItems> Items { get { return dataItems; } }
    }
}
