/*
 * Stores a serialized list of data entries, each pairing a kind (game config or map) with a URL
 * and a version number. The URL and version use Anti-Cheat Toolkit obscured types, so their values
 * are held encoded in memory. The properties convert them to and from plain string and int on
 * every access.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class GameData : ScriptableObject
    {
        [SerializeField]
        private List<DataItem> listData;

        /// <summary>
        /// Returns the serialized list itself, so changes made through it alter the asset's data.
        /// </summary>
        public List<DataItem> ListData => listData;

        [Serializable]
        public class DataItem
        {
            [SerializeField]
            [Sirenix.OdinInspector.FoldoutGroup("$type")]
            private DataType type;
            [SerializeField]
            private ObscuredString url;
            [SerializeField]
            private ObscuredInt version;

            public DataType Type
            {
                get
                {
                    return this.type;
                }
                set
                {
                    this.type = value;
                }
            }
            public string Url
            {
                get
                {
                    return this.url;
                }
                set
                {
                    this.url = value;
                }
            }
            public int Version
            {
                get
                {
                    return this.version;
                }
                set
                {
                    this.version = value;
                }
            }
        }

        public enum DataType
        {
            GAME_CONFIG,
            MAP,
        }
    }
}
