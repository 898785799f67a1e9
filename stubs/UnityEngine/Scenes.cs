// Stand-in for UnityEngine.SceneManagement: scenes are built by the builders the host registers; a load switches
// at the start of the next frame, destroying what DontDestroyOnLoad did not keep.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static Scene active;
        private static string next;
        private static AsyncOperation nextOperation;

        /// <summary>Host side: how the scene of this name is built.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;
        internal static void Reset() { active = new Scene { name = "" }; next = null; nextOperation = null; }

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName)
        {
            var op = LoadSceneAsync(sceneName);
            if (op != null) op.progress = 0.9f;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            next = sceneName;
            Debug.Log("[scene] loading " + sceneName);
            return nextOperation = new AsyncOperation();
        }

        internal static void Progress()
        {
            if (next == null) return;
            // The pending load reaches 0.9 on its first frame and activates on a later one, rather
            // than progressing over Unity's real loading time.
            if (nextOperation.progress < 0.9f) { nextOperation.progress = 0.9f; return; }
            if (!nextOperation.allowSceneActivation) return;
            string sceneName = next;
            var op = nextOperation;
            next = null;
            foreach (var go in Engine.objects.Where(g => g.transform.parent is null && !g.keepOnLoad).ToList()) Engine.DestroyNow(go);
            active = new Scene { name = sceneName };
            Debug.Log("[scene] " + sceneName);
            Engine.Deferred(builders[sceneName]);
            op.progress = 1; op.isDone = true;
        }
    }
}
