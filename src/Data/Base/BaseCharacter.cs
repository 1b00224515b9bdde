/*
 * Serializable stat block shared by heroes and NPCs: name, base name, attack delay, attack,
 * health, mana regeneration, max mana and growth, each with a read-write property. The Odin
 * attributes only shape how the fields are shown and limited in the inspector.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Base
{
    [Serializable]
    public class BaseCharacter
    {
        /// <summary>
        /// Odin resolves the "$name" title from the name field, so each entry in a list folds under
        /// its own name; "$name/Config Type" nests a box inside that fold.
        /// </summary>
        [FoldoutGroup("$name", false)]
        [PropertyOrder(0)]
        [SerializeField]
        protected string name;
        [BoxGroup("$name/Config Type")]
        [SerializeField]
        [FoldoutGroup("$name", false)]
        protected string base_name;
        /// <summary>
        /// MinValue(0) only clamps edits made in the inspector; the property setters below accept
        /// negative values.
        /// </summary>
        [MinValue(0)]
        [SerializeField]
        [FoldoutGroup("$name", false)]
        [BoxGroup("$name/Config Type")]
        protected float base_delay_attack;
        [SerializeField]
        [BoxGroup("$name/Config Type")]
        [MinValue(0)]
        [FoldoutGroup("$name", false)]
        protected float base_attack_value;
        [MinValue(0)]
        [SerializeField]
        [FoldoutGroup("$name", false)]
        [BoxGroup("$name/Config Type")]
        protected float base_heath_value;
        [MinValue(0)]
        [BoxGroup("$name/Config Type")]
        [FoldoutGroup("$name", false)]
        [SerializeField]
        protected float  base_mana_regen;
        [MinValue(0)]
        [SerializeField]
        [FoldoutGroup("$name", false)]
        [BoxGroup("$name/Config Type")]
        protected float base_max_mana;
        [MinValue(0)]
        [SerializeField]
        [FoldoutGroup("$name", false)]
        [BoxGroup("$name/Config Type")]
        protected float base_growth_value;
        
        /// <summary>
        /// Property names differ from field names (BaseHeath reads base_heath_value, ManaRegen
        /// reads base_mana_regen), and none of the setters validate.
        /// </summary>
        public string Name { get { return name; } set { name = value; } }

        public float DelayAttack { get { return base_delay_attack; } set { base_delay_attack = value; } }

        public float BaseAttack { get { return base_attack_value;} set { base_attack_value = value; } }

        public float BaseHeath { get { return base_heath_value; } set { base_heath_value = value; } }

        public float ManaRegen { get { return base_mana_regen; } set { base_mana_regen = value; }}

        public float BaseGrowthValue { get { return base_growth_value;} set { base_growth_value = value; } }

        public float BaseMaxMana { get { return base_max_mana; } set { base_max_mana = value; } }

        public string  BaseName { get { return base_name;} set { base_name = value; } }
    }
}
