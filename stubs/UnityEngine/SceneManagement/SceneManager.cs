// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager): scenes are built by host-registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<KeyValuePair<string, AsyncOperation>> pending = new List<KeyValuePair<string, AsyncOperation>>();

        // Host side: the builder creates the scene's objects (new GameObject, AddComponent, EngineHost.NewPrefab...).
        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        // Loads at once (used by the host to enter the first scene).
        public static void LoadScene(string sceneName)
        {
            if (Known(sceneName))
            {
                Load(sceneName);
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Known(sceneName))
            {
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }

        private static bool Known(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return false;
            }
            return true;
        }

        // Once a frame: pending loads reach 0.9 and, when allowed to activate, replace the scene.
        internal static void ProcessLoads()
        {
            foreach (KeyValuePair<string, AsyncOperation> p in pending.ToArray())
            {
                if (p.Value.progress < 0.9f)
                {
                    p.Value.progress = 0.9f;
                }
                else if (p.Value.allowSceneActivation)
                {
                    pending.Remove(p);
                    Load(p.Key);
                    p.Value.progress = 1f;
                    p.Value.isDone = true;
                }
            }
        }

        // Ends the current scene's objects, runs the builder with Awake held back, wires fields, then wakes the scene.
        private static void Load(string sceneName)
        {
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.IsLive && go.transform.parent == null)
                {
                    EngineHost.DestroyNow(go);
                }
            }
            EngineHost.suspend++;
            EngineHost.builtPrefabs.Clear();
            try
            {
                builders[sceneName]();
                SceneWiring.WireAll(EngineHost.builtPrefabs);
            }
            finally
            {
                EngineHost.suspend--;
            }
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.IsLive && go.transform.parent == null)
                {
                    go.RefreshTree();
                }
            }
        }

        internal static void Clear()
        {
            builders.Clear();
            pending.Clear();
        }
    }
}
