/*
 * ScriptableObject asset holding the hero stat list; the property returns the same list instance,
 * so callers can change it.
 */
using System.Collections.Generic;
using JALLEVIO.StickmanArcher.Data.Base;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data
{
    public class BaseDataHeroes : ScriptableObject
    {
        [SerializeField]
        private List<BaseHero> dataHeroes;

        public List<BaseHero> Heroes { get { return dataHeroes;} }
    }
}
