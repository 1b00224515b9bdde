/*
 * Keeps an in-game clock. At startup it fetches the current time from a web clock service, retries
 * a few times, and falls back to the last time saved in ObscuredPrefs if every attempt fails or a
 * reply cannot be read. Once set, the clock advances by frame time in Update and by measured real
 * time across app pauses, raising OnValueChangeTimer every frame. SaveTime stores the clock, once
 * set, so the fallback has a value on a later start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DailyReward;
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace JALLEVIO.StickmanArcher.Manager
{
    public class ManagerTimer : MonoBehaviour
    {
        const string LAST_TIME_PLAY = "last_time_play";

        [SerializeField]
        string worldClockUrl = "http://worldclockapi.com/api/json/est/now";

        /// <summary>
        /// This is a minute-precision format with a zone offset, used to parse the service's reply;
        /// seconds are added separately after parsing.
        /// </summary>
        [SerializeField]
        string worldClockFMT = "yyyy-MM-dd'T'HH:mmzzz";

        [SerializeField]
        bool useWorldClockApi = true;

        [SerializeField]
        private string errorMessage;

        [SerializeField]
        private bool isErrorConnect;

        public event Action OnValueChangeTimer;

        DateTime now;

        public DateTime Now
        {
            get { return now; }
        }

        /// <summary>
        /// The round-trip format is used both for saving and for reading back the stored time, so
        /// the two always match.
        /// </summary>
        const string FMT = "O";

        bool isInitialized;

        public bool IsInitialized { get { return isInitialized; } }

        WorldClock worldClock;
        private static ManagerTimer instance;

        int countRetries;
        bool isPauseGame;

        float last_time_pause;

        #region GETTER

        public static ManagerTimer Instance
        {
            get { return instance; }
        }

        #endregion


        void Awake()
        {
            instance = this;
            InitTime();
        }

        private void Update()
        {
            if (isInitialized && !isPauseGame)
            {
                // Subscribers are notified on every unpaused frame once the clock is set, not only
                // when a whole second passes.
                now = now.AddSeconds(Time.deltaTime);
                if (OnValueChangeTimer != null) OnValueChangeTimer();
            }
        }

        private void OnApplicationPause(bool pause)
        {
            
            isPauseGame = pause;
            if(isPauseGame)
            {
                last_time_pause = Time.realtimeSinceStartup;
            }
            else
            {
                if(isInitialized)
                {
                    // The clock stays frozen while paused and is then moved forward by the real
                    // time between pause and resume. For example, pausing at 100 s and resuming at
                    // 160 s adds 60 seconds.
                    float delta = Time.realtimeSinceStartup - last_time_pause;
                    now += TimeSpan.FromSeconds(delta);
                }
            }
        }

        public void SaveTime()
        {
            // A clock that was never set holds DateTime.MinValue, which the fallback would restore.
            if (!isInitialized) return;

            string timeText = now.ToString(FMT);
            ObscuredPrefs.SetString(LAST_TIME_PLAY, timeText);
        }

        /// <summary>
        /// This fallback acts only when the service failed and no time has been set. It restores
        /// the saved time, and with nothing saved the clock stays uninitialized, so Update never
        /// advances it.
        /// </summary>
        void CheckTime()
        {
            isPauseGame = false;
            if (!isInitialized && isErrorConnect)
            {
                if (ObscuredPrefs.HasKey(LAST_TIME_PLAY))
                {
                    string timeText = ObscuredPrefs.GetString(LAST_TIME_PLAY);
                    now = DateTime.ParseExact(timeText, FMT, CultureInfo.InvariantCulture.DateTimeFormat);
                    isInitialized = true;
                }
                else
                {
                    isInitialized = false;
                }
            }
        }

        public void InitTime()
        {
            // Two retries means up to three requests in all.
            countRetries = 2;
            StartCoroutine(InitializeDate());
        }
        public IEnumerator InitializeDate()
        {
            // With the service switched off, the coroutine returns without setting the clock.
            if (useWorldClockApi)
            {
                WWW www = new WWW(worldClockUrl);
                while (!www.isDone)
                {
                    yield return null;
                }

                if (!string.IsNullOrEmpty(www.error))
                {

                    isErrorConnect = true;
                    errorMessage = www.error;
                    // Tracing countRetries from 2: the first failure drops it to 1 and retries,
                    // the second drops it to 0 and retries, and the third calls CheckTime.
                    if (countRetries <= 0)
                    {
                        CheckTime();
                    }
                    else
                    {
                        countRetries--;
                        StartCoroutine(InitializeDate());
                    }

                }
                else
                {
                    try
                    {
                        string response = www.text;
                        worldClock = JsonUtility.FromJson<WorldClock>(response);
                        string datetime = worldClock.currentDateTime;
                        now = DateTime.ParseExact(datetime, worldClockFMT, CultureInfo.InvariantCulture.DateTimeFormat);
                        // Adds the device clock's seconds because the parsed time stops at minutes.
                        // For example, a reply of 10:15 read while the device shows 42 seconds becomes
                        // 10:15:42.
                        now = now.AddSeconds(DateTime.Now.Second);
                        isInitialized = true;
                    }
                    catch (Exception e)
                    {
                        // A reply that cannot be read counts as a failed connection: fall back to
                        // the saved time.
                        isErrorConnect = true;
                        errorMessage = e.Message;
                        CheckTime();
                    }
                }
                www.Dispose();
            }

            
           
        }
    }
}
