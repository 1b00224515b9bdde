/*
 * Serializable record of one hero the player owns: its name and base name, its id, its star
 * counts, its upgrade level and its rarity, each with a read-write property.
 */
using System;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Info
{
    [Serializable]
    public class HeroInfo
    {
        [SerializeField] private string name;
        [SerializeField] private string baseName;
        [SerializeField] private string id;
        [SerializeField] private int maxStar;
        [SerializeField] private int currentStar;
        [SerializeField] private int currentLevelUpgrade;
        [SerializeField] private int rarity;

        public string Name { get { return name; } set { name = value; } }

        public string BaseName { get { return baseName; } set { baseName = value; } }

        public string ID { get { return id; } set { id = value; } }

        public int MaxStar { get { return maxStar; } set { maxStar = value; } }

        public int CurrentStar { get { return currentStar; } set { currentStar = value; } }

        public int CurrentLevelUpgrade { get { return currentLevelUpgrade; } set { currentLevelUpgrade = value; } }

        public int Rarity { get { return rarity; } set { rarity = value; } }
    }
}
