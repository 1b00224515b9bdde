// Stand-in for Unity's player loop: the host's frame (Awake, Start, Update, coroutines, pause and quit messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the components that the host adds: Awake when a component first becomes active and
    /// OnEnable each time it does, Start before its first Update, Update each frame on active
    /// components, and coroutines resumed (null: next frame; WaitForEndOfFrame: at the frame's end;
    /// a yielded IEnumerator runs to its end first, a yielded Coroutine is waited for). An
    /// exception in a message or coroutine is logged and ends only that message or coroutine, as
    /// in Unity.
    /// </summary>
    public static class EngineLoop
    {
        class Routine
        {
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public MonoBehaviour owner;
            public object wait;
        }

        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly List<Component> components = new List<Component>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static double lastFrame;

        public static int frameCount { get; private set; }

        /// <summary>
        /// Starts the engine afresh, as a new run of the program: no objects, the clock at zero,
        /// prefs read back from the file under persistentDataPath.
        /// </summary>
        public static void Start(string persistentDataPath = null)
        {
            Shutdown();
            Application.persistentDataPath = persistentDataPath ?? Application.defaultDataPath;
            PlayerPrefs.Reload();
            clock.Restart();
            lastFrame = 0;
            frameCount = 0;
        }

        /// <summary>One frame; deltaTime is the real time since the last one, at most a third of a second as in Unity.</summary>
        public static void Frame()
        {
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = (float)Math.Min(now - lastFrame, 1 / 3.0);
            lastFrame = now;
            frameCount++;
            foreach (var c in Live()) if (started.Add(c)) Send(c, "Start");
            foreach (var c in Live()) if (started.Contains(c)) Send(c, "Update");
            Resume(r => !(r.wait is WaitForEndOfFrame));
            Resume(r => r.wait is WaitForEndOfFrame);
        }

        /// <summary>Runs frames until done() holds or maxFrames have run; tells whether done() holds.</summary>
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Frame();
                System.Threading.Thread.Sleep(1);
            }
            return done();
        }

        public static void Pause(bool pause)
        {
            foreach (var c in Live()) Send(c, "OnApplicationPause", pause);
        }

        /// <summary>Unity's quit: OnApplicationQuit to every active component, then every object destroyed.</summary>
        public static void Quit()
        {
            foreach (var c in Live()) Send(c, "OnApplicationQuit");
            Shutdown();
        }

        /// <summary>Destroys every object and stops every coroutine.</summary>
        public static void Shutdown()
        {
            foreach (var c in components.ToArray()) Destroy(c.gameObject);
            routines.Clear();
        }

        static Component[] Live()
        {
            return components.Where(c => awoken.Contains(c) && c.gameObject.activeSelf).ToArray();
        }

        internal static void Register(Component component)
        {
            components.Add(component);
            if (component.gameObject.activeSelf) Enable(component);
        }

        internal static void Enable(Component component)
        {
            if (awoken.Add(component)) Send(component, "Awake");
            Send(component, "OnEnable");
        }

        internal static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            if (go.destroyed) return;
            go.destroyed = true;
            foreach (var c in go.components)
            {
                if (awoken.Contains(c))
                {
                    if (go.activeSelf) Send(c, "OnDisable");
                    Send(c, "OnDestroy");
                }
                c.destroyed = true;
                components.Remove(c);
                awoken.Remove(c);
                started.Remove(c);
            }
            routines.RemoveAll(r => r.owner != null && r.owner.gameObject == go);
        }

        internal static void Send(Component component, string message, params object[] args)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(message + " of " + component.GetType().Name + ": " + e.InnerException);
            }
        }

        internal static Coroutine Run(IEnumerator routine, MonoBehaviour owner)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        static void Resume(Func<Routine, bool> ready)
        {
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r) || !ready(r) || (r.wait is Coroutine c && !c.done)) continue;
                if (r.owner != null && !r.owner.gameObject.activeSelf) routines.Remove(r);
                else Step(r);
            }
        }

        static void Step(Routine r)
        {
            r.wait = null;
            try
            {
                while (r.stack.Count > 0)
                {
                    var top = r.stack.Peek();
                    if (!top.MoveNext())
                    {
                        r.stack.Pop();
                        continue;
                    }
                    if (top.Current is IEnumerator nested) r.stack.Push(nested);
                    else if (!(top.Current is Coroutine c && c.done))
                    {
                        r.wait = top.Current;
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("coroutine: " + e);
            }
            r.handle.done = true;
            routines.Remove(r);
        }
    }
}
