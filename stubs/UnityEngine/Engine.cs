// Stand-in for Unity's player loop and static services (Time, Screen, Input, PlayerPrefs, Application, Debug).
// Engine is the stand-in's own: what the host (the start or a test) calls to play Unity's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int loading;
        /// <summary>Run each frame after Update, and on a reset (FairyGUI's tweens and timers, Spine).</summary>
        internal static event Action Updating, Resetting;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour target;
            internal readonly string method;
            internal float at;
            internal readonly float repeat;
            internal Invocation(MonoBehaviour target, string method, float at, float repeat) { this.target = target; this.method = method; this.at = at; this.repeat = repeat; }
        }

        /// <summary>Game time that one frame takes: 30 frames a second.</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>The host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (loading == 0 && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        /// <summary>Awake is held back while a recipe or scene builder wires fields, as Unity does after loading.</summary>
        internal static void EndLoad()
        {
            if (--loading > 0) return;
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        internal static void Activated(GameObject go)
        {
            if (loading > 0) return;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy || !IsWithin(mb.transform, go.transform)) continue;
                if (!mb.awoken) Awake(mb);
                else if (mb.enabled) Send(mb, "OnEnable");
            }
        }

        private static bool IsWithin(Transform t, Transform root)
        {
            for (; t != null; t = t.parent) if (t == root) return true;
            return false;
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Send(mb, "Awake");
            if (!mb.destroyed && mb.enabled) Send(mb, "OnEnable");
        }

        /// <summary>Calls a message by name: private ones and those of base classes too.</summary>
        internal static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            Type type = mb.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                messages[(type, name)] = method;
            }
            if (method == null) return;
            try { method.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        private static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        /// <summary>One frame: scene loads, Start, Update, Invoke, coroutines, tweens, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            // Every frame advances by exactly FrameTime and there is no time scale, so scaled and
            // unscaled time stay equal, whereas in Unity deltaTime is the measured frame time and
            // Time.timeScale can change scaled time.
            Time.deltaTime = Time.unscaledDeltaTime = FrameTime;
            Time.time += FrameTime;
            Time.unscaledTime = Time.time;
            SceneManagement.SceneManager.Advance();

            List<MonoBehaviour> starting;
            while ((starting = behaviours.Where(mb => mb.awoken && !mb.started && Live(mb)).ToList()).Count > 0)
                foreach (MonoBehaviour mb in starting)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Live(mb)) Send(mb, "Update");

            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.at > Time.time || !invokes.Contains(inv)) continue;
                if (inv.repeat >= 0) inv.at += inv.repeat; else invokes.Remove(inv);
                if (inv.target.destroyed) invokes.Remove(inv);
                else Send(inv.target, inv.method);
            }
            RunCoroutines(false);
            Updating?.Invoke();
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Live(mb)) Send(mb, "LateUpdate");
            RunCoroutines(true);
            keysDown.Clear();
            behaviours.RemoveAll(mb => mb.destroyed);
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            coroutines.RemoveAll(co => co.done || co.owner.destroyed);
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.done && !co.owner.destroyed && co.Ready(endOfFrame)) co.Step();
        }

        /// <summary>Ends play: every object and scene is destroyed, and time starts again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.DestroyTree();
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            keysDown.Clear();
            loading = 0;
            Time.time = Time.unscaledTime = 0;
            Application.quitRequested = false;
            SceneManagement.SceneManager.Clear();
            AndroidJavaObject.calls.Clear();
            AndroidJavaObject.answers.Clear();
            Resetting?.Invoke();
        }

        /// <summary>The host sends the application's pause, focus and quit messages.</summary>
        public static void SendPause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void SendFocus(bool focused) => Broadcast("OnApplicationFocus", focused);
        public static void SendQuit() => Broadcast("OnApplicationQuit");

        private static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.awoken && Live(mb)) Send(mb, message, args);
        }

        internal static void DestroyScene()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) go.DestroyTree();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>Set by the host (the stand-in's own setters).</summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum KeyCode { None = 0, Escape = 27, Home = 278 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        /// <summary>The last touch's position, y from the bottom.</summary>
        public static Vector3 mousePosition { get; internal set; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the host (the stand-in's own setters).</summary>
        public static string version { get; set; } = "1.0.0";
        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "farm-data");
        public static string streamingAssetsPath { get; set; } = "StreamingAssets";
        /// <summary>
        /// This stays fixed until the host sets it, whereas Unity reports the device's actual
        /// network state.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Unity's default is -1, and here the value changes nothing, because frames run only when
        /// the host calls Engine.Frame.
        /// </summary>
        public static int targetFrameRate { get; set; } = 30;
        /// <summary>Set by Quit; the host reads it and ends the run.</summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;
        /// <summary>
        /// This only logs the address, whereas Unity hands it to the device's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    /// <summary>In memory, for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        /// <summary>
        /// These write to the process console, with errors going to standard error, rather than to
        /// Unity's log, and no stack trace is recorded with them.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
