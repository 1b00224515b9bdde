/*
 * The battle scene's singleton: the wave being fought, the wave the player started the battle
 * from, the battle camera and the two parties. The instance is set in Awake and cleared when the
 * component is destroyed.
 */
using JALLEVIO.StickmanArcher.Model.Character;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Manager
{
    public class BattleManager : MonoBehaviour
    {
        [SerializeField]
        Camera camera;

        [SerializeField]
        Party leftParty;

        [SerializeField]
        Party rightParty;

        [SerializeField]
        int currentWave;

        [SerializeField]
        int cachedPlayerWave;

        static BattleManager instance;

        #region GETTER

        public static BattleManager Instance
        {
            get { return instance; }
        }

        public Camera Camera
        {
            get { return camera; }
        }

        public Party LeftParty
        {
            get { return leftParty; }
        }

        public Party RightParty
        {
            get { return rightParty; }
        }

        public int CurrentWave { get { return currentWave; } set { currentWave = value; } }

        public int CachedPlayerWave { get { return cachedPlayerWave; } set { cachedPlayerWave = value; } }

        #endregion

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            if (instance == this) instance = null;
        }
    }
}
