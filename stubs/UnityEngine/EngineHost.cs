// Stand-in for the Unity engine's player loop. NOT Unity API: the host-side control of the stand-in (frames, prefabs, reset).
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float due;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static List<GameObject> builtPrefabs = new List<GameObject>();
        internal static int suspend;
        internal static bool atEndOfFrame;

        // Host side: a GameObject outside the scene (a prefab asset). No lifecycle runs on it or on children
        // parented under it; FindObjectOfType skips it; scene loads keep it. Instantiate it to get a live copy.
        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name);
            go.prefab = true;
            builtPrefabs.Add(go);
            return go;
        }

        // Host side: what the scene's and prefabs' objects carrying a component of that type also carry
        // (in place of the prefab files); AddComponent adds them first.
        internal static Dictionary<System.Type, System.Type[]> carried = new Dictionary<System.Type, System.Type[]>();

        public static void Carries(System.Type type, params System.Type[] with)
        {
            carried[type] = with;
        }

        // Host side: one frame of 1/30 s. Order: time, input, scene activation, 2D triggers, Start, Update,
        // Invoke timers, coroutines, end-of-frame coroutines, queued Destroy.
        public static void Step()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            SceneManager.ProcessLoads();
            Physics2D.Simulate();
            // Only Start and Update reach scripts in this frame loop; Unity also sends LateUpdate
            // after Update.
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour m)
                    {
                        if (!m.started && m.isActiveAndEnabled)
                        {
                            m.started = true;
                            Messages.Send(m, "Start");
                        }
                        behaviours.Add(m);
                    }
                }
            }
            foreach (MonoBehaviour m in behaviours)
            {
                if (m.started && m.isActiveAndEnabled)
                {
                    Messages.Send(m, "Update");
                }
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.target.destroyed)
                {
                    invokes.Remove(i);
                }
                else if (Time.time >= i.due)
                {
                    invokes.Remove(i);
                    Messages.Send(i.target, i.method);
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.Ready(false))
                {
                    c.Advance();
                }
            }
            atEndOfFrame = true;
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.Ready(true))
                {
                    c.Advance();
                }
            }
            atEndOfFrame = false;
            // Queued destroys run after end-of-frame coroutines here; Unity finishes them before
            // rendering, so before WaitForEndOfFrame resumes.
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            Input.EndFrame();
        }

        // Host side: runs frames for that many seconds of game time.
        public static void RunSeconds(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds / Time.deltaTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        // Host side: forgets every object, scene, registration and timer; time restarts at 0; PlayerPrefs re-read.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            builtPrefabs.Clear();
            suspend = 0;
            Time.time = 0;
            Time.frameCount = 0;
            Input.BeginFrame();
            Input.EndFrame();
            SceneManager.Clear();
            Resources.Clear();
            PlayerPrefs.Clear();
            Physics2D.Clear();
        }

        internal static void StopCoroutines(MonoBehaviour m)
        {
            coroutines.RemoveAll(c => c.owner == m);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                go.SetActive(false);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components)
                    {
                        if (c is Behaviour b && b.awoken)
                        {
                            Messages.Send(b, "OnDestroy");
                        }
                    }
                }
                go.transform.SetParent(null, false);
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                    }
                }
            }
            else if (obj is Component comp)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                if (comp is Behaviour b)
                {
                    if (b.onEnableCalled)
                    {
                        b.onEnableCalled = false;
                        Messages.Send(b, "OnDisable");
                    }
                    if (b.awoken)
                    {
                        Messages.Send(b, "OnDestroy");
                    }
                    if (b is MonoBehaviour m)
                    {
                        StopCoroutines(m);
                    }
                }
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform t in go.transform.children)
            {
                Collect(t.gameObject, tree);
            }
        }
    }
}
