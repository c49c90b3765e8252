// Stand-in for the Unity engine (UnityEngine.Resources): text files from <app dir>/Resources, blank art named after the path,
// and objects the host registered (Resources.Register is host-side, not Unity API).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        // Host side: Resources.Load(path) returns this object (e.g. a prefab from EngineHost.NewPrefab).
        public static void Register(string path, Object obj)
        {
            registered[path] = obj;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        private static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out Object obj) && type.IsInstanceOfType(obj))
            {
                return obj;
            }
            if (loaded.TryGetValue((path, type), out obj))
            {
                return obj;
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string dir = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
                string file = null;
                if (Directory.Exists(dir))
                {
                    file = Array.Find(Directory.GetFiles(dir), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
                }
                if (file != null)
                {
                    obj = new TextAsset { content = File.ReadAllText(file) };
                }
            }
            else if (!type.IsAbstract && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                // Any other concrete type that is not a component or GameObject is made blank even
                // when no such asset exists. Unity's Resources.Load returns null for a missing
                // path.
                obj = (Object)Activator.CreateInstance(type, true);
            }
            if (obj != null)
            {
                obj.name = Path.GetFileName(path);
                loaded[(path, type)] = obj;
            }
            return obj;
        }

        internal static void Clear()
        {
            registered.Clear();
            loaded.Clear();
        }
    }
}
