/*
 * ScriptableObject asset holding the NPC stat list, returned as-is through the NPC property.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.Base;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class BaseDataNpc : ScriptableObject
    {
        [SerializeField]
        private List<BaseNpc> dataNpc;

        public List<BaseNpc> NPC { get { return dataNpc;} }
    }
}
