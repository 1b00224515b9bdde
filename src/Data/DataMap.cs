/*
 * Asset holding the list of map layouts; Maps reads or replaces that serialized list directly.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.Map;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class DataMap : ScriptableObject
    {
        [SerializeField] private List<MapItem> dataMap;

        public List<MapItem> Maps
        {
            get { return dataMap; }
            set { dataMap = value; }
        }
    }
}
