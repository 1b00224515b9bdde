/*
 * Runs a claimable reward on a cooldown, one hour by default, whose deadline is kept in
 * ObscuredPrefs so it survives restarts. Start waits for ManagerTimer, then either restores a
 * saved deadline in a locked state or, on first run, marks the reward claimable. Each ManagerTimer
 * tick recomputes the time left and unlocks the reward at zero. ClaimReward saves a new deadline
 * one cooldown ahead and locks the reward again.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using JALLEVIO.StickmanArcher.Manager;

namespace DailyReward
{
    public class TimedRewards : MonoBehaviour
    {
        public event Action<bool> onCanClaim;

        public event Action<int> onClaimPrize;

        public event Action OnValueChangeTimer;

        [SerializeField]
        private int lastReward;

        [SerializeField]
        private bool canClaim;

        /// <summary>
        /// Cooldown length in seconds: 60 * 60 = 3600, so a claim at 10:00 unlocks the next reward
        /// at 11:00.
        /// </summary>
        [SerializeField]
        private float maxTime = (60 * 60);

        private bool isInitalized;

        private DateTime nextRewardTime;

        private TimeSpan timer;

        /// <summary>
        /// Setting this always raises onCanClaim, even when the value is unchanged, so every write
        /// notifies listeners.
        /// </summary>
        public bool CanClaim
        {
            get { return canClaim; }
            set
            {
                canClaim = value;

                if (onCanClaim != null)
                    onCanClaim(canClaim);
            }
        }

        public TimeSpan Timer { get { return timer; } }

        public bool IsInitalized { get { return isInitalized; } }

        private static TimedRewards instance;

        public static TimedRewards Instance { get { return instance; } }

        private const string LAST_REWARD = "LastReward";

        private const string TIMED_REWARDS_TIME = "TimedRewardsTime";

        private const string FMT = "O";

        public int LastReward
        {
            get { return lastReward; }
            set
            {
                // Indices of 27 or more wrap to -1 before they are stored, and every write is
                // persisted under LastReward.
                if (value >= 27)
                {
                    value = -1;
                }
                lastReward = value;
                ObscuredPrefs.SetInt(LAST_REWARD, lastReward);
            }
        }

        // Use this for initialization
        void Start()
        {
            instance = this;
            StartCoroutine(InitializeTimer());
        }

        // Start runs once, so showing the reward again after OnDisable resubscribes here.
        private void OnEnable()
        {
            if (isInitalized)
                ManagerTimer.Instance.OnValueChangeTimer += Instance_OnValueChangeTimer;
        }

        private void OnDisable()
        {
            ManagerTimer.Instance.OnValueChangeTimer -= Instance_OnValueChangeTimer;
        }

        IEnumerator InitializeTimer()
        {
            // Now is read below, so this polls once per frame until ManagerTimer exists and is
            // initialized.
            while (ManagerTimer.Instance == null || !ManagerTimer.Instance.IsInitialized)
            {
                yield return new WaitForEndOfFrame();
            }
            ManagerTimer.Instance.OnValueChangeTimer += Instance_OnValueChangeTimer;

            string lastRewardTimeStr = string.Empty;
            // A saved deadline means the game has run before, so the reward starts locked and the
            // tick handler unlocks it once the time left reaches zero.
            if (ObscuredPrefs.HasKey(TIMED_REWARDS_TIME))
            {
                lastReward =  ObscuredPrefs.GetInt(LAST_REWARD);
                lastRewardTimeStr = ObscuredPrefs.GetString(TIMED_REWARDS_TIME);
                nextRewardTime = DateTime.ParseExact(lastRewardTimeStr, FMT, CultureInfo.InvariantCulture);
                timer = nextRewardTime - ManagerTimer.Instance.Now;

                CanClaim = false;
            }
            else
            {
                LastReward = -1;
                CanClaim = true;
                timer = ManagerTimer.Instance.Now.TimeOfDay;
                ObscuredPrefs.SetString(TIMED_REWARDS_TIME, ManagerTimer.Instance.Now.ToString(FMT));
            }
            isInitalized = true;
        }

        private void Instance_OnValueChangeTimer()
        {
            if (!canClaim)
            {
                timer = nextRewardTime - ManagerTimer.Instance.Now;

                if (OnValueChangeTimer != null)
                    OnValueChangeTimer();

                // Example: with a deadline of 12:00:00, a tick at 11:59:30 leaves 30 s; at
                // 12:00:00 TotalSeconds is 0 and the reward unlocks.
                if (timer.TotalSeconds <= 0)
                {
                    CanClaim = true;
                }
            }
        }

        public void ClaimReward(int rewardIdx)
        {
            var nextRewardDateTime = ManagerTimer.Instance.Now.Add(TimeSpan.FromSeconds(maxTime));
            nextRewardTime = nextRewardDateTime;

            ObscuredPrefs.SetString(TIMED_REWARDS_TIME, nextRewardDateTime.ToString(FMT));

            // Saved immediately so that the new deadline survives a quit straight after claiming.
            ObscuredPrefs.Save();

            timer = nextRewardDateTime - ManagerTimer.Instance.Now;

            LastReward = rewardIdx;
            if (onClaimPrize != null)
                onClaimPrize(rewardIdx);

            CanClaim = false;
        }
    }
}
