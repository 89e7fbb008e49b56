// Stand-in for Unity's player loop and Time (engine not available): EngineLoop runs frames (Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, end of frame, Destroy) over simulated time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal interface IFixedStep
    {
        void FixedStep(float dt);
    }

    internal interface IFrameStep
    {
        void FrameStep(float dt);
    }

    public static class Time
    {
        public static float time => (float)(EngineLoop.inFixed ? EngineLoop.fixedNow : EngineLoop.now);
        public static float deltaTime => EngineLoop.inFixed ? fixedDeltaTime : EngineLoop.delta;
        /// <summary>
        /// This is always the fixed 1/30 s frame length, while Unity measures the real time the
        /// frame took.
        /// </summary>
        public static float unscaledDeltaTime => EngineLoop.FrameSeconds;
        /// <summary>
        /// This counts simulated frames of 1/30 s, not wall-clock time as in Unity, so it only
        /// moves when RunFrame is called.
        /// </summary>
        public static float realtimeSinceStartup => (float)EngineLoop.unscaledNow;
        public static float fixedTime => (float)EngineLoop.fixedNow;
        public static float timeSinceLevelLoad => (float)(EngineLoop.now - EngineLoop.levelLoaded);
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class EngineLoop
    {
        internal const float FrameSeconds = 1f / 30f;
        internal static double now, unscaledNow, fixedNow, levelLoaded;
        internal static float delta = FrameSeconds;
        internal static bool inFixed, quitRequested;
        internal static int tick;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> live = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        internal static readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        public static string DataPath { get; set; } = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_DATA_DIR"))
            ? Path.Combine(Path.GetTempPath(), "game-data") : Environment.GetEnvironmentVariable("GAME_DATA_DIR");

        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static List<string> SceneNames { get; set; } = new List<string>();

        internal static Scene scene = SceneManager.Make(0);

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                RunFrame();
        }

        public static void RunFrame()
        {
            Time.frameCount++;
            // Every frame advances scaled time by exactly 1/30 s times timeScale, while Unity uses
            // the measured frame time, capped by Time.maximumDeltaTime.
            delta = FrameSeconds * Time.timeScale;
            now += delta;
            unscaledNow += FrameSeconds;
            Action[] queued = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in queued)
                a();
            foreach (Component c in live.ToArray())
                if (c is MonoBehaviour mb && mb.live && !mb.started)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            // The catch-up loop has no limit on fixed steps per frame, unlike Unity's cap through
            // Time.maximumDeltaTime. With timeScale 2, a frame of 1/15 s from time 0 runs three
            // steps of 0.02 s, reaching 0.06, and the remaining 0.0067 s carries over to the next
            // frame.
            while (Time.fixedDeltaTime > 0 && fixedNow + Time.fixedDeltaTime <= now + 1e-6)
            {
                fixedNow += Time.fixedDeltaTime;
                inFixed = true;
                Each("FixedUpdate", c => (c as IFixedStep)?.FixedStep(Time.fixedDeltaTime));
                Resume(Coroutine.Phase.Fixed);
                inFixed = false;
            }
            Each("Update", null);
            foreach (Invocation i in invokes.ToArray())
                if (i.due <= now + 1e-6 && invokes.Remove(i) && !i.owner.destroyed)
                    Call(i.owner, FindMessage(i.owner.GetType(), i.method, 0), null);
            Resume(Coroutine.Phase.Normal);
            Each(null, c => (c as IFrameStep)?.FrameStep(delta));
            Each("LateUpdate", null);
            Resume(Coroutine.Phase.EndOfFrame);
            foreach (var d in doomed.ToArray())
                if (d.due <= now + 1e-6 && doomed.Remove(d))
                    DestroyNow(d.obj);
            live.RemoveAll(c => c.destroyed);
            objects.RemoveAll(g => g.destroyed);
            routines.RemoveAll(r => r.done);
        }

        public static void Reset()
        {
            for (int pass = 0; pass < 3; pass++)
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null)
                        DestroyNow(go);
            foreach (GameObject go in objects)
                go.destroyed = true;
            foreach (Component c in live)
                c.destroyed = true;
            objects.Clear();
            live.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            nextFrame.Clear();
            assets.Clear();
            now = unscaledNow = fixedNow = levelLoaded = 0;
            delta = FrameSeconds;
            tick = 0;
            inFixed = quitRequested = false;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            scene = SceneManager.Make(0);
            SceneManager.ClearEvents();
            PlayerPrefs.Unload();
        }

        static void Each(string message, Action<Component> hook)
        {
            foreach (Component c in live.ToArray())
            {
                if (c.destroyed || !c.go.activeInHierarchy || c is Behaviour b && !b.isEnabled)
                    continue;
                if (message != null && c is MonoBehaviour mb && mb.live && mb.started)
                    Send(mb, message);
                if (hook != null)
                {
                    try
                    {
                        hook(c);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        static void Resume(Coroutine.Phase phase)
        {
            tick++;
            for (bool again = true; again;)
            {
                again = false;
                foreach (Coroutine co in routines.ToArray())
                    if (!co.done && co.Ready(phase))
                    {
                        co.Advance();
                        again |= co.done;
                    }
            }
        }

        internal static IEnumerable<Component> Live() => live.Where(c => !c.destroyed && c.go.activeInHierarchy);

        internal static MethodInfo FindMessage(Type type, string name, int args)
        {
            if (messages.TryGetValue((type, name, args), out MethodInfo found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return messages[(type, name, args)] = found;
        }

        internal static void Send(MonoBehaviour mb, string name, params object[] args) => Call(mb, FindMessage(mb.GetType(), name, args.Length), args);

        static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                m?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
            live.AddRange(go.components);
            foreach (Transform child in go.transform.children)
                AddToScene(child.gameObject);
        }

        internal static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.destroyed || !c.go.inScene)
                return;
            if (!mb.awoken && c.go.activeInHierarchy)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (!c.go.activeInHierarchy)
                mb.StopAllCoroutines();
            bool on = mb.awoken && mb.isEnabled && c.go.activeInHierarchy && !mb.destroyed;
            if (on == mb.live)
                return;
            mb.live = on;
            Send(mb, on ? "OnEnable" : "OnDisable");
        }

        internal static void RefreshTree(GameObject go)
        {
            if (!go.inScene || go.destroyed)
                return;
            foreach (Component c in go.components.ToArray())
                Refresh(c);
            foreach (Transform child in go.transform.children.ToArray())
                RefreshTree(child.gameObject);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj)
                doomed.Add((obj, now + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject go)
            {
                go.transform.parent?.children.Remove(go.transform);
                Kill(go);
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
            else if (obj is Component c)
            {
                KillComponent(c);
                c.go.components.Remove(c);
            }
            else
                obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                KillComponent(c);
            foreach (Transform child in go.transform.children.ToArray())
                Kill(child.gameObject);
            go.destroyed = true;
        }

        static void KillComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.live)
                {
                    mb.live = false;
                    Send(mb, "OnDisable");
                }
                if (mb.awoken)
                    Send(mb, "OnDestroy");
                mb.StopAllCoroutines();
                mb.CancelInvoke();
            }
            c.destroyed = true;
        }
    }
}
