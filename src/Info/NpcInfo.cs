/*
 * Serializable record of one NPC in a battle; its name picks the prefab under Resources/NPC.
 */
using System;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Info
{
    [Serializable]
    public class NpcInfo
    {
        [SerializeField] private string name;

        public string Name { get { return name; } set { name = value; } }
    }
}
