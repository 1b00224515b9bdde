/*
 * Describes a party skill by its star, its type and a list of hero requirements, each a base name
 * and a star count, and checks heroes against those requirements. ActiveSkill needs every
 * requirement met, while HasHeroEnoughCondition over a list needs any one.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.SkillParty;
using JALLEVIO.StickmanArcher.Helper;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    /// <summary>
    /// static skill action one time in battle.
    /// </summary>
    public class ElementSkillParty
    {
        private string id;

        private int skillStar;

        private Constant.SkillParty skillType;

        private List<DataSkill.HeroInfo> listHeroRequriment;

        /// <summary>
        /// Leaves the requirement list null, and every check below reads it, so only the
        /// four-argument constructor yields a usable instance.
        /// </summary>
        public ElementSkillParty()
        {
        }

        /// <summary>
        /// warning: star >0
        /// </summary>
        /// <param name="star"></param>
        /// <param name="skillParty"></param>
        /// <param name="heroInfos"></param>
        public ElementSkillParty(int star, Constant.SkillParty skillParty, List<DataSkill.HeroInfo> heroInfos)
        {
            this.id = GameHelper.GenerateId();
            this.skillStar = star;
            this.skillType = skillParty;
            this.listHeroRequriment = heroInfos;
        }

        public int SkillStar => skillStar;

        public string Id => id;

        public Constant.SkillParty SkillType => skillType;

        public List<DataSkill.HeroInfo> ListHeroRequriment => listHeroRequriment;

        public bool HasHero(Info.HeroInfo heroInfo)
        {
            // Compares the requirement's star with the hero's MaxStar, not CurrentStar: a
            // requirement of batman at 3 passes for a hero with MaxStar 5 and fails at MaxStar 2.
            return listHeroRequriment
                .Exists(i => i.BaseName == heroInfo.BaseName && i.CurrentStar <= heroInfo.MaxStar);
        }

        public bool ActiveSkill(List<Info.HeroInfo> heroInfo)
        {
            for (int i = 0; i < listHeroRequriment.Count; i++)
            {
                // Each requirement needs a hero of the same base name at that star or higher. With
                // green_arrow 2 and batman 1 required, a team with green_arrow 3 and batman 0
                // fails. An empty requirement list returns true.
                if (!heroInfo.Exists(hero => hero.BaseName == listHeroRequriment[i].BaseName && hero.CurrentStar >= listHeroRequriment[i].CurrentStar))
                {
                    return false;
                }
            }

            return true;
        }

        public bool HasHeroEnoughCondition(List<Info.HeroInfo> listHeroCheck)
        {
            for (int i = 0; i < listHeroRequriment.Count; i++)
            {
                // Returns on the first requirement met; an empty requirement list returns false.
                if (listHeroCheck.Exists(hero => hero.BaseName == listHeroRequriment[i].BaseName&& hero.CurrentStar >= listHeroRequriment[i].CurrentStar))
                {
                    return true;
                }
            }

            return false;
        }
        public bool HasHeroEnoughCondition(Info.HeroInfo heroCheck)
        {
            return listHeroRequriment.Exists(i => i.BaseName == heroCheck.BaseName 
                                                  && i.CurrentStar <= heroCheck.CurrentStar);
        }
    }
}
