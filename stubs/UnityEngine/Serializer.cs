// Stand-in for the Unity engine's serializer: which fields Unity serializes, and Instantiate's deep copy of a subtree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serializer
    {
        internal const int MaxDepth = 10;
        private static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        internal static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        // Serialized fields: public or [SerializeField], not static/readonly/const/[NonSerialized], of a serializable type.
        // Engine components keep their whole state, so all their fields count. The engine base classes are skipped.
        internal static List<FieldInfo> Fields(Type type)
        {
            if (!fieldCache.TryGetValue(type, out List<FieldInfo> list))
            {
                list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                    && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || IsEngineType(t))
                            && IsSerializable(f.FieldType))
                        {
                            list.Add(f);
                        }
                    }
                }
                fieldCache[type] = list;
            }
            return list;
        }

        internal static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            Type elem = ElementType(t);
            if (elem != null)
            {
                return ElementType(elem) == null && IsSerializable(elem);
            }
            return IsPlain(t) || (t.IsValueType && IsEngineType(t));
        }

        // A [Serializable] class or struct of the game (not a system type, not a delegate).
        internal static bool IsPlain(Type t)
        {
            return !t.IsAbstract && !t.IsInterface && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        internal static Type ElementType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 ? t.GetElementType() : typeof(void);
            }
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        internal static object New(Type t)
        {
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
        }

        internal static IList EmptyCollection(Type t)
        {
            return t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : (IList)Activator.CreateInstance(t);
        }

        // What Unity's deserializer leaves in place of a null that is not an object reference.
        internal static object Blank(Type t, int depth)
        {
            if (t == typeof(string))
            {
                return "";
            }
            if (ElementType(t) != null)
            {
                return EmptyCollection(t);
            }
            return IsPlain(t) && depth < MaxDepth ? Copy(New(t), t, null, depth) : null;
        }

        internal static object Copy(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth >= MaxDepth)
            {
                return typeof(Object).IsAssignableFrom(type) ? null : Blank(type, depth);
            }
            if (v is Object o)
            {
                return map != null && map.TryGetValue(o, out Object m) ? m : o;
            }
            if (v is string || type.IsPrimitive || type.IsEnum || (type.IsValueType && IsEngineType(type)))
            {
                return v;
            }
            Type elem = ElementType(type);
            if (elem != null)
            {
                IList from = (IList)v;
                IList to = type.IsArray ? Array.CreateInstance(elem, from.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < from.Count; i++)
                {
                    object item = Copy(from[i], elem, map, depth + 1);
                    if (type.IsArray)
                    {
                        to[i] = item;
                    }
                    else
                    {
                        to.Add(item);
                    }
                }
                return to;
            }
            object copy = New(v.GetType());
            foreach (FieldInfo f in Fields(v.GetType()))
            {
                f.SetValue(copy, Copy(f.GetValue(v), f.FieldType, map, depth + 1));
            }
            return copy;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (!source)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            EngineHost.suspend++;
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    foreach (FieldInfo f in Fields(from.GetType()))
                    {
                        f.SetValue(pair.Value, Copy(f.GetValue(from), f.FieldType, map, 1));
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            if (parent == null)
            {
                copy.transform.localPosition = source.transform.position;
                copy.transform.localRotation = source.transform.rotation;
            }
            EngineHost.suspend--;
            copy.transform.SetParent(parent, false);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            RectTransform from = (RectTransform)source.transform;
            RectTransform to = (RectTransform)copy.transform;
            map[from] = to;
            // Only the local position, rotation, scale, sizeDelta and pivot of each RectTransform
            // carry over to the clone here, whereas Unity's Instantiate copies the whole
            // RectTransform, including its anchors.
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            to.pivot = from.pivot;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.owner = copy;
                    copy.components.Add(n);
                    if (c is Behaviour b)
                    {
                        ((Behaviour)n).enabledFlag = b.enabledFlag;
                    }
                    map[c] = n;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(to, false);
            }
            return copy;
        }
    }
}
