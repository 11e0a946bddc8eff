// Stand-in for Unity's UnityEngine.SceneManagement and AsyncOperation: the host registers a builder per scene name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal string sceneName;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        private static string active = "", pending;

        /// <summary>The stand-in's own: the host says how a scene is built.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>As in Unity, the scene is switched at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            // An unknown scene throws here; Unity logs an error instead and loads nothing.
            if (!builders.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            pending = sceneName;
        }

        /// <summary>Loaded the next frame (progress 0.9), activated on a frame once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!builders.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            AsyncOperation op = new AsyncOperation { sceneName = sceneName };
            loads.Add(op);
            return op;
        }

        internal static void Advance()
        {
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Open(name);
            }
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    Open(op.sceneName);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        private static void Open(string name)
        {
            Engine.DestroyScene();
            active = name;
            Engine.loading++;
            try { builders[name](); }
            finally { Engine.EndLoad(); }
        }

        internal static void Clear()
        {
            loads.Clear();
            pending = null;
            active = "";
        }
    }
}
