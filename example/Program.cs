// The start: builds the start scene, runs frames until the game is up, says what a player would
// see, then quits as Unity does. Usage: Example [WORLD_CLOCK_URL] [SAVE_FOLDER]
using System;
using EasyMobile;
using JALLEVIO.StickmanArcher.Manager;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The first argument, when given, replaces this local clock address, and Build hands
            // it to the scene's ManagerTimer.
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/api/json/est/now";
            // Start must come before Build: it destroys every existing object and reloads the
            // prefs. The second argument picks the prefs folder, and null falls back to
            // Application.defaultDataPath.
            EngineLoop.Start(args.Length > 1 ? args[1] : null);
            var scene = Scene.Build(url);
            // Exactly two ad requests and initialised rewards count as ready. The condition is
            // checked before each of up to 5000 frames, and each frame is followed by a 1 ms
            // sleep.
            bool up = EngineLoop.RunUntil(() => Advertising.Requested.Count == 2 && scene.Rewards.IsInitalized, 5000);
            if (!up)
            {
                Console.Error.WriteLine(!scene.Timer.IsInitialized
                    ? "the clock was not set: no answer from " + url + " and no saved time"
                    : "the game did not reach its start screen");
                return 1;
            }
            // One more frame lets any coroutine that yielded during the last frame resume before
            // the state is printed.
            EngineLoop.Frame();

            Console.WriteLine("Start screen shown: " + scene.StartScreen.gameObject.activeSelf);
            Console.WriteLine("Language: " + I2.Loc.LocalizationManager.CurrentLanguage);
            Console.WriteLine("Loaded: " + DataManager.ListBaseHeroes.Count + " heroes, " + DataManager.ListBaseNpc.Count + " NPCs, "
                + DataManager.ListAllSkillParties.Count + " party skills");
            Console.WriteLine("Ads requested: " + string.Join(", ", Advertising.Requested));
            Console.WriteLine("Clock: " + scene.Timer.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Console.WriteLine(scene.Rewards.CanClaim
                ? "Timed reward: can be claimed"
                : "Timed reward: claimable in " + scene.Rewards.Timer.ToString(@"hh\:mm\:ss"));
            // OnApplicationQuit goes to every active component before all objects are destroyed.
            EngineLoop.Quit();
            return 0;
        }
    }
}
