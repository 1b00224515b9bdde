/*
 * Tests the game's clock and timed-reward components against HTTP servers on 127.0.0.1. The
 * servers are either the shared clock service at ClockUrl or throwaway listeners from Serve, which
 * answer every request with one fixed status and body. Each test drives frames through EngineLoop,
 * waits on conditions with RunUntil, and then reads state back from the components and from
 * PlayerPrefs. The clock tests cover the first reading, advancing by frame time, pausing, giving
 * up after three failed requests, and falling back to the time saved under "last_time_play". The
 * reward tests cover claiming, the saved deadline after Restart, counting down to unlock, and the
 * stored LastReward.
 */
using System;
using System.Globalization;
using System.Net;
using System.Threading;
using DailyReward;
using Example;
using JALLEVIO.StickmanArcher.Manager;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ClockTests : Host
    {
        /// <summary>
        /// The object starts inactive so that worldClockUrl is set before the component's Awake and
        /// OnEnable run, which happens only when SetActive(true) activates it.
        /// </summary>
        static ManagerTimer StartTimer(string url)
        {
            var go = new GameObject("ManagerTimer");
            go.SetActive(false);
            var timer = go.AddComponent<ManagerTimer>();
            Scene.Set(timer, "worldClockUrl", url);
            go.SetActive(true);
            return timer;
        }

        [Fact]
        public void ReadsTheServiceTimeThenAdvancesByFrameTime()
        {
            var timer = StartTimer(ClockUrl);
            Assert.True(EngineLoop.RunUntil(() => timer.IsInitialized, 5000));

            // The difference DateTime.Now minus timer.Now must lie between -0.5 and 2 seconds, so
            // the timer may be at most half a second ahead of this machine's local clock and at
            // most two seconds behind it.
            Assert.InRange((DateTime.Now - timer.Now).TotalSeconds, -0.5, 2);
            var before = timer.Now;
            EngineLoop.Frame();
            // Once initialized, one frame must move Now forward by that frame's Time.deltaTime,
            // matched to three decimal places.
            Assert.Equal(Time.deltaTime, (timer.Now - before).TotalSeconds, 3);
        }

        [Fact]
        public void StandsStillWhilePausedAndJumpsByThePauseOnResume()
        {
            var timer = StartTimer(ClockUrl);
            Assert.True(EngineLoop.RunUntil(() => timer.IsInitialized, 5000));

            EngineLoop.Pause(true);
            var paused = timer.Now;
            Thread.Sleep(300);
            EngineLoop.Frame();
            // While paused, a frame leaves Now unchanged even though 300 ms of real time has
            // passed.
            Assert.Equal(paused, timer.Now);
            EngineLoop.Pause(false);

            // On resume, Now must jump by at least the 300 ms spent paused and by no more than one
            // second.
            Assert.InRange((timer.Now - paused).TotalSeconds, 0.3, 1);
        }

        [Fact]
        public void TriesThreeTimesThenFallsBackToTheSavedTime()
        {
            int requests = 0;
            // The listener answers every request with 503 and an empty body, and it counts each
            // request before replying.
            var failing = Serve(503, "", () => Interlocked.Increment(ref requests), out string url);
            try
            {
                var timer = StartTimer(url);
                EngineLoop.RunUntil(() => requests == 3, 5000);
                // The condition here never holds, so this only runs frames for another 50 and
                // gives a fourth request, if there were one, time to arrive before the count is
                // checked.
                EngineLoop.RunUntil(() => false, 50);
                Assert.Equal(3, requests);
                Assert.False(timer.IsInitialized);
                timer.SaveTime();
                // With no time obtained, SaveTime must not write "last_time_play".
                Assert.False(PlayerPrefs.HasKey("last_time_play"));

                // The saved time is written in the round-trip "O" format and saved to the prefs
                // file before Restart. The restarted timer, still facing the failing server, must
                // then report exactly this time.
                var saved = new DateTime(2026, 3, 1, 10, 15, 42, DateTimeKind.Local);
                PlayerPrefs.SetString("last_time_play", saved.ToString("O"));
                PlayerPrefs.Save();
                Restart();
                timer = StartTimer(url);
                Assert.True(EngineLoop.RunUntil(() => timer.IsInitialized, 5000));
                Assert.Equal(saved, timer.Now);
            }
            finally
            {
                failing.Close();
            }
        }

        [Fact]
        public void AReplyItCannotReadFallsBackToTheSavedTime()
        {
            var saved = new DateTime(2026, 3, 1, 10, 15, 42, DateTimeKind.Local);
            PlayerPrefs.SetString("last_time_play", saved.ToString("O"));
            // The reply succeeds with status 200, but its currentDateTime is not a date, so the
            // timer must fall back to the saved time even though it was never written to the file.
            var server = Serve(200, "{\"currentDateTime\":\"soon\"}", () => { }, out string url);
            try
            {
                var timer = StartTimer(url);
                Assert.True(EngineLoop.RunUntil(() => timer.IsInitialized, 5000));
                Assert.Equal(saved, timer.Now);
            }
            finally
            {
                server.Close();
            }
        }

        /// <summary>
        /// Each request is answered with the same status and body. onRequest runs before the reply,
        /// so a counter has already gone up by the time the client sees the response. When a test
        /// closes the listener, GetContext throws, and the empty catch then ends the thread.
        /// </summary>
        static HttpListener Serve(int status, string body, Action onRequest, out string url)
        {
            var server = new HttpListener();
            url = "http://127.0.0.1:" + FreePort() + "/";
            server.Prefixes.Add(url);
            server.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = server.GetContext();
                        onRequest();
                        context.Response.StatusCode = status;
                        var bytes = System.Text.Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return server;
        }
    }

    public class TimedRewardTests : Host
    {
        [Fact]
        public void FirstRunIsClaimableAndAClaimLocksItAcrossARestart()
        {
            var scene = Boot(ClockUrl);
            // On a first run the reward can be claimed and no reward has been taken yet, which
            // LastReward shows as -1. "TimedRewardsTime" holds the first-run time, at most one
            // second before timer.Now.
            Assert.True(scene.Rewards.CanClaim);
            Assert.Equal(-1, scene.Rewards.LastReward);
            var firstRun = DateTime.ParseExact(PlayerPrefs.GetString("TimedRewardsTime"), "O", CultureInfo.InvariantCulture);
            Assert.InRange((scene.Timer.Now - firstRun).TotalSeconds, 0, 1);

            int prize = 0;
            bool? canClaim = null;
            scene.Rewards.onClaimPrize += n => prize = n;
            scene.Rewards.onCanClaim += c => canClaim = c;
            scene.Rewards.ClaimReward(5);
            // Claiming prize 5 must raise onClaimPrize with 5 and onCanClaim with false.
            Assert.Equal((5, false), (prize, canClaim));
            var deadline = DateTime.ParseExact(PlayerPrefs.GetString("TimedRewardsTime"), "O", CultureInfo.InvariantCulture);
            // After the claim, "TimedRewardsTime" holds the deadline, 3600 seconds after the
            // timer's Now.
            Assert.Equal(3600, (deadline - scene.Timer.Now).TotalSeconds, 3);
            EngineLoop.Quit();

            Restart();
            scene = Boot(ClockUrl);
            EngineLoop.Frame();

            // After the restart and one frame, the reward is still locked and still remembers
            // prize 5. The time left lies between 3590 and 3601 seconds, which allows for the time
            // the restart took.
            Assert.False(scene.Rewards.CanClaim);
            Assert.Equal(5, scene.Rewards.LastReward);
            Assert.InRange(scene.Rewards.Timer.TotalSeconds, 3590, 3601);
        }

        [Fact]
        public void EachTickLowersTheTimeLeftUntilItUnlocksAtZero()
        {
            var scene = Boot(ClockUrl);
            Scene.Set(scene.Rewards, "maxTime", 0.2f);
            int ticks = 0;
            scene.Rewards.OnValueChangeTimer += () => ticks++;
            // Turning the object off and on again sends OnDisable and then re-enables the
            // component, so it starts over with the new maxTime set just above.
            scene.Rewards.gameObject.SetActive(false);
            scene.Rewards.gameObject.SetActive(true);
            scene.Rewards.ClaimReward(0);
            var left = scene.Rewards.Timer;

            EngineLoop.Frame();
            // A single frame must already lower the time left.
            Assert.True(scene.Rewards.Timer < left);
            Assert.True(EngineLoop.RunUntil(() => scene.Rewards.CanClaim, 5000));
            // Unlocking must come after more than one OnValueChangeTimer tick, and it must leave
            // the time left at or below zero.
            Assert.True(ticks > 1);
            Assert.True(scene.Rewards.Timer.TotalSeconds <= 0);
        }

        [Fact]
        public void LastRewardOf27OrMoreIsStoredAsMinusOne()
        {
            var scene = Boot(ClockUrl);
            scene.Rewards.LastReward = 26;
            // A value of 26 is stored as it is.
            Assert.Equal(26, PlayerPrefs.GetInt("LastReward"));
            scene.Rewards.LastReward = 27;
            // A value of 27 is read back as -1 and also stored as -1 in PlayerPrefs.
            Assert.Equal(-1, scene.Rewards.LastReward);
            Assert.Equal(-1, PlayerPrefs.GetInt("LastReward"));
        }
    }
}
