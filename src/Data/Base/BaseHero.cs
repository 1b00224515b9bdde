/*
 * Hero stat entry that extends the shared character stats with a max star count, a list of passive
 * kinds, an AI type and a rarity, all grouped in the same Odin fold as the base fields.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Base
{
    [System.Serializable]
    public class BaseHero : BaseCharacter
    {
        [SerializeField]
        [BoxGroup("$name/Config Type")]
        [FoldoutGroup("$name", false)]
        private int max_star;
        [BoxGroup("$name/Config Type")]
        [SerializeField]
        [FoldoutGroup("$name", false)]
        private List<Constant.PassiveEnum> listPassive;
        [FoldoutGroup("$name", false)]
        [SerializeField]
        [BoxGroup("$name/Config Type")]
        private Constant.AiType aiType;
        /// <summary>
        /// Defaults to 1, and the inspector blocks values below 1, though the RarityHero setter
        /// does not.
        /// </summary>
        [MinValue(1)]
        [FoldoutGroup("$name", false)]
        [BoxGroup("$name/Config Type")]
        [SerializeField]
        private int rarity_hero = 1;

        public int MaxStar { get { return max_star; } set { max_star = value; }}
        
        public List<Constant.PassiveEnum> ListPassive { get { return listPassive; } set { listPassive = value; } }

        public Constant.AiType AIType { get { return aiType;} set { aiType = value; } }

        public int RarityHero { get { return rarity_hero;} set { rarity_hero = value; } }
    }
}
