/*
 * ScriptableObject asset holding a list of DataSkill entries, exposed read-only through
 * SkillParties.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Info;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.SkillParty
{
    public class DataSkillParty : ScriptableObject
    {
        [SerializeField] 
        private List<DataSkill>dataSkillParty;

        public List<DataSkill> SkillParties => dataSkillParty;
    }
}
