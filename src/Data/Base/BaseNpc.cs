/*
 * NPC stat entry that extends the shared character stats with a gold amount and a
 * Constant.NpcType, both shown in the same Odin box with readable labels.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Base
{
    [Serializable]
    public class BaseNpc: BaseCharacter
    {
        [SerializeField]
        [BoxGroup("$name/Config Type")]
        [LabelText("Gold")]
        private float base_gold;

        [SerializeField]
        [LabelText("Type Npc")]
        [BoxGroup("$name/Config Type")]
        private Constant.NpcType type;
        

        public float BaseGold { get { return base_gold;} set { base_gold = value; } }

        public Constant.NpcType Type { get { return type; } set { type = value; } }
        
    }
}
