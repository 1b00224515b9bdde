/*
 * Serializable party skill entry of DataSkillParty: its id, its skill type and the heroes it
 * requires, each a base name and a star count. GetAllHeroRequriment groups the requirements by
 * star, and each group becomes one ElementSkillParty of that star.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.SkillParty
{
    [Serializable]
    public class DataSkill
    {
        [SerializeField] private string id;
        [SerializeField] private Constant.SkillParty skillType;
        [SerializeField] private List<HeroInfo> heroRequriment;

        public string Id { get { return id; } set { id = value; } }

        public Constant.SkillParty SkillType { get { return skillType; } set { skillType = value; } }

        /// <summary>
        /// Requirements in list order under their CurrentStar: batman 1, green_arrow 2 and
        /// harley_quinn 1 give {1: [batman, harley_quinn], 2: [green_arrow]}.
        /// </summary>
        public Dictionary<int, List<HeroInfo>> GetAllHeroRequriment()
        {
            var groups = new Dictionary<int, List<HeroInfo>>();
            for (int i = 0; i < heroRequriment.Count; i++)
            {
                if (!groups.ContainsKey(heroRequriment[i].CurrentStar)) groups.Add(heroRequriment[i].CurrentStar, new List<HeroInfo>());
                groups[heroRequriment[i].CurrentStar].Add(heroRequriment[i]);
            }
            return groups;
        }

        [Serializable]
        public class HeroInfo
        {
            [SerializeField] private string baseName;
            [SerializeField] private int currentStar;

            public string BaseName { get { return baseName; } set { baseName = value; } }

            public int CurrentStar { get { return currentStar; } set { currentStar = value; } }
        }
    }
}
