/*
 * Base class for every test class. Its constructor calls Restart, which starts the engine on a
 * per-instance temporary save folder, resets each static singleton field and clears recorded ad
 * requests. Dispose shuts the engine down, resets the singletons and the language again, and
 * deletes the folder. One local world clock server is shared by every test, started on first use
 * on a free port. The assembly attribute turns off parallel runs because these statics are shared
 * process-wide.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using EasyMobile;
using Example;
using JALLEVIO.StickmanArcher.Manager;
using UnityEngine;
using WorldClockService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test runs the engine stand-in afresh with its own save folder, and leaves no objects,
    /// singletons or saved files behind.
    /// </summary>
    public abstract class Host : IDisposable
    {
        /// <summary>
        /// Lazy starts the clock server only once, the first time ClockUrl is read, and every later
        /// test reuses the same port.
        /// </summary>
        static readonly Lazy<int> clockPort = new Lazy<int>(() =>
        {
            int port = FreePort();
            WorldClockServer.Start(port);
            return port;
        });

        /// <summary>
        /// A fresh GUID per test instance keeps saved prefs from leaking between tests.
        /// </summary>
        protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        protected static string ClockUrl { get { return "http://127.0.0.1:" + clockPort.Value + "/api/json/est/now"; } }

        /// <summary>Nothing listens on port 1, so every request is refused.</summary>
        protected const string RefusedUrl = "http://127.0.0.1:1/api/json/est/now";

        protected static int FreePort()
        {
            // Port 0 lets the operating system pick a free port, which is read back and released
            // so the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        protected Host()
        {
            Restart();
        }

        /// <summary>A new run of the program: the engine restarted, the prefs read back from the file.</summary>
        protected void Restart()
        {
            // The engine starts before the singletons are cleared, and the prefs are read back
            // from SaveFolder, so a test can simulate a second launch by calling Restart.
            EngineLoop.Start(SaveFolder);
            ClearSingletons();
            Advertising.Requested.Clear();
        }

        protected static Scene Boot(string clockUrl)
        {
            var scene = Scene.Build(clockUrl);
            // Boot counts as done once both ad types have been requested and rewards are
            // initialized; the assertion fails if that takes more than 5000 frames.
            Assert.True(EngineLoop.RunUntil(() => Advertising.Requested.Count == 2 && scene.Rewards.IsInitalized, 5000));
            return scene;
        }

        /// <summary>Runs DataManager.InitData as GameManager does; tells whether its callback ran.</summary>
        protected static bool LoadData(DataManager data)
        {
            bool done = false;
            // The coroutine gets at most 50 frames; if the load stops before its callback, done
            // stays false.
            data.StartCoroutine(data.InitData(() => done = true));
            EngineLoop.RunUntil(() => done, 50);
            return done;
        }

        protected static T Asset<T>(string json) where T : ScriptableObject, new()
        {
            var asset = ScriptableObject.CreateInstance<T>();
            // The JSON overwrites the fields of a fresh instance, so fields missing from the JSON
            // keep their defaults.
            JsonUtility.FromJsonOverwrite(json, asset);
            return asset;
        }

        static void ClearSingletons()
        {
            foreach (var type in typeof(GameManager).Assembly.GetTypes())
            {
                foreach (var field in type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
                {
                    // Any non-public static field whose type is its own declaring type is treated
                    // as a singleton and set back to null.
                    if (field.FieldType == type) field.SetValue(null, null);
                }
            }
        }

        public void Dispose()
        {
            EngineLoop.Shutdown();
            ClearSingletons();
            // Some tests switch the language, so it is set back to English for the next test.
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
            if (Directory.Exists(SaveFolder)) Directory.Delete(SaveFolder, true);
        }
    }
}
