// Stand-in for the Unity engine's scene loading: fills the null serialized fields the scene files would have set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SceneWiring
    {
        private const int PlainDepth = 7;
        private static HashSet<GameObject> placed = new HashSet<GameObject>();

        // Wires every game component of the live scene and of the prefabs the scene builder made.
        internal static void WireAll(List<GameObject> prefabs)
        {
            Queue<Component> work = new Queue<Component>();
            placed = new HashSet<GameObject>(EngineHost.objects);
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.IsLive || prefabs.Contains(go.transform.root.gameObject))
                {
                    foreach (Component c in go.components)
                    {
                        if (!Serializer.IsEngineType(c.GetType()))
                        {
                            work.Enqueue(c);
                        }
                    }
                }
            }
            while (work.Count > 0)
            {
                Component c = work.Dequeue();
                Wire(c, c, c.GetType(), 0, work);
            }
        }

        private static void Wire(Component owner, object target, Type type, int depth, Queue<Component> work)
        {
            foreach (FieldInfo f in Serializer.Fields(type))
            {
                object v = f.GetValue(target);
                if (v == null && typeof(Object).IsAssignableFrom(f.FieldType) && f.IsDefined(typeof(HideInInspector), false))
                {
                    // a reference hidden from the inspector can't have been set in the scene file: it stays empty
                }
                else if (v == null)
                {
                    v = Fill(owner, f.FieldType, f.Name, depth, work);
                    if (v != null)
                    {
                        f.SetValue(target, v);
                    }
                }
                else if (depth < PlainDepth && Serializer.IsPlain(v.GetType()) && !v.GetType().IsValueType)
                {
                    Wire(owner, v, v.GetType(), depth + 1, work);
                }
                else if (depth < PlainDepth && v is IList list && !(v is string))
                {
                    foreach (object item in list)
                    {
                        if (item != null && Serializer.IsPlain(item.GetType()) && !item.GetType().IsValueType)
                        {
                            Wire(owner, item, item.GetType(), depth + 1, work);
                        }
                    }
                }
            }
        }

        private static object Fill(Component owner, Type t, string name, int depth, Queue<Component> work)
        {
            if (t == typeof(GameObject))
            {
                return NewChild(owner, name);
            }
            if (typeof(Transform).IsAssignableFrom(t))
            {
                return NewChild(owner, name).transform;
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                Component found = Serializer.IsEngineType(t) ? null : Existing(owner, t);
                if (found != null || t.IsAbstract)
                {
                    return found;
                }
                Component c = NewChild(owner, name).AddComponent(t);
                if (c is UI.Selectable)
                {
                    // as Unity's UI button template: an Image and a Text label
                    c.gameObject.AddComponent<UI.Image>();
                    NewChild(c, "Text").AddComponent<UI.Text>();
                }
                if (!Serializer.IsEngineType(t))
                {
                    work.Enqueue(c);
                }
                return c;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (t.IsAbstract)
                {
                    return null;
                }
                Object asset = (Object)Activator.CreateInstance(t, true);
                asset.name = name;
                return asset;
            }
            if (Serializer.IsPlain(t) && !t.IsValueType)
            {
                if (depth >= PlainDepth)
                {
                    return null;
                }
                object plain = Serializer.New(t);
                Wire(owner, plain, t, depth + 1, work);
                return plain;
            }
            return Serializer.Blank(t, depth);
        }

        // The one component of that type that the scene builder placed (inactive ones too), or for a prefab in the prefab's own subtree.
        private static Component Existing(Component owner, Type t)
        {
            for (Transform up = owner.transform; up != null; up = up.parent)
            {
                // a field of an object that wiring made points back up its own chain, not to a new copy
                Component mine = up.gameObject.GetComponent(t);
                if (mine != null && mine != owner)
                {
                    return mine;
                }
            }
            Transform root = owner.transform.root;
            List<Component> found = new List<Component>();
            foreach (GameObject go in EngineHost.objects)
            {
                bool inScope = root.gameObject.prefab ? go.transform.root == root : go.IsLive;
                if (inScope && placed.Contains(go))
                {
                    found.AddRange(go.components.FindAll(c => c != owner && t.IsInstanceOfType(c)));
                }
            }
            // only the scene's one object of that type is meant; with several, the field gets its own
            return found.Count == 1 ? found[0] : null;
        }

        private static GameObject NewChild(Component owner, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go;
        }
    }
}
