/*
 * ScriptableObject asset that pairs one background sprite with one map prefab and exposes both
 * read-only; the prefab's property is named PrefabsMap.
 */
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Data.Background
{
    public class BackgroundData : ScriptableObject
    {
        [SerializeField] private Sprite spriteBackground;
        [SerializeField] private GameObject mapPrefabs;

        public Sprite SpriteBackground { get { return spriteBackground; } }

        public GameObject PrefabsMap { get { return mapPrefabs; } }
    }
}
