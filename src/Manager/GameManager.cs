/*
 * Bootstraps the game as a persistent singleton. Awake starts DataManager's data load, and its
 * callback creates the player, reads both sprite atlases, applies the player's language, starts
 * sound and keeps the screen awake. Start then waits for that work, the player and the start
 * screen before showing the start screen and preparing the Easy Mobile runtime and ads. The pause
 * and quit handlers write player data, and on quit the timer too, to persistent prefs.
 */
using Archon.SwissArmyLib.Coroutines;
using JALLEVIO.StickmanArcher.Data;
using JALLEVIO.StickmanArcher.Data.Atlas;
using JALLEVIO.StickmanArcher.Helper;
using JALLEVIO.StickmanArcher.Sound;
using JALLEVIO.StickmanArcher.UI.LoadingScene;
using CodeStage.AntiCheat.ObscuredTypes;
using Sirenix.OdinInspector;
using System;
using System.Collections;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Manager
{
    public class GameManager : MonoBehaviour
    {
        [SerializeField]
        bool isDebug;

        [SerializeField] [Required]
        SoundManager soundManager;

        [SerializeField] [Required]
        DataManager dataManager;

        [SerializeField] [Required]
        Material grayScale;

        [SerializeField] [Required]
        DataAtlas atlasUI;

        [SerializeField] [Required]
        DataAtlas battleAtlas;

        [SerializeField] [Required]
        UILoadingScene uiLoadingScene;

        static GameManager instance;
        bool isInitalize;
        #region GETTER

        public static GameManager Instance
        {
            get { return instance; }
        }

        public string OpenView { get; set; }

        public Material GrayScale
        {
            get { return grayScale; }
        }

        public DataAtlas AtlasUI
        {
            get { return atlasUI; }
        }

        public DataAtlas BattleAtlas
        {
            get { return battleAtlas; }
        }

        public UILoadingScene UILoadingScene
        {
            get { return uiLoadingScene; }
        }

        public bool IsDebug
        {
            get { return isDebug; }
        }

        public bool FirstPlayGame
        {
            get
            {
                // Defaults to true when the key has never been written; the setter saves at once
                // so the flag persists immediately.
                return ObscuredPrefs.GetBool("first_play_game", true);
            }
            set
            {
                ObscuredPrefs.SetBool("first_play_game", value);
                ObscuredPrefs.Save();
            }
        }
        #endregion

        #region MONOBEHAVIOUR

        void Awake()
        {
            // Only the first GameManager keeps running and survives scene loads. Any later copy is
            // destroyed immediately, so the data load is never started twice.
            if (instance == null)
            {
                instance = this;
                Action callBack = () =>
                {
                    // The player is created only after the data tables exist, and before the
                    // language is applied, since that step reads Player.Instance.
                    if (Player.Instance == null) Player.Init();
                    atlasUI.ReadDictionaryAtlas();
                    battleAtlas.ReadDictionaryAtlas();
                    GameHelper.ChangeLanguage(Player.Instance.Language);

                    soundManager.InitSound();

                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                    // This flag is set last, so WaitForStartGame proceeds only after everything
                    // above has run.
                    isInitalize = true;
                };
                DontDestroyOnLoad(this);
                this.StartBetterCoroutine(dataManager.InitData(callBack));
            }
            else
            {
                DestroyImmediate(gameObject);
            }
        }

        private void Start()
        {
            Application.targetFrameRate = 60;
            this.StartBetterCoroutine(WaitForStartGame());
        }

        /// <summary>
        /// Polls every frame until the player, the start screen and the data callback are all
        /// ready. It then waits for the start screen's Show to finish before initializing Easy
        /// Mobile if needed and requesting an interstitial and a rewarded ad.
        /// </summary>
        IEnumerator WaitForStartGame()
        {
            while (Player.Instance == null || GameStartScreen.Instance == null || !isInitalize) yield return null;
            yield return GameStartScreen.Instance.Show();
            if (!EasyMobile.RuntimeManager.IsInitialized())
            {
                EasyMobile.RuntimeManager.Init();
            }
            EasyMobile.Advertising.LoadInterstitialAd();
            EasyMobile.Advertising.LoadRewardedAd();
        }

        void OnDestroy()
        {
            // Only the live singleton clears the static field, so destroying a rejected duplicate
            // leaves the original reachable.
            if (instance == this)
            {
                instance = null;
                Dispose();
            }
        }

        private void OnApplicationPause(bool pause)
        {
            // Only going into the background saves; resuming does nothing. DataManager.Instance
            // must exist here or this throws.
            if(pause)
            {
                DataManager.Instance.SavePlayerSetting();
                ObscuredPrefs.Save();
            }
        }

        private void OnApplicationQuit()
        {
            // Quit also stores the timer's current time, which ManagerTimer reads back when it
            // cannot reach the clock service. ManagerTimer.Instance must exist at this point.
            DataManager.Instance.SavePlayerSetting();
            ManagerTimer.Instance.SaveTime();
            ObscuredPrefs.Save();
            PlayerPrefs.Save();
        }
        #endregion

        void Dispose()
        {
            instance = null;
        }

    }
}
