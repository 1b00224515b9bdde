/*
 * ScriptableObject asset holding the per-AI-type settings list, returned through AIType.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.Base;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class DataTypeAI : ScriptableObject
    {
        [SerializeField]
        private List<BaseAiType> dataAI;

        public List<BaseAiType> AIType { get { return dataAI; } }
    }
}
