// Stand-in for the Unity engine (UnityEngine.Physics2D): box overlap tests; OnTrigger/OnCollision messages sent from EngineHost.Step.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Live())
            {
                c.Box(out Vector2 min, out Vector2 max);
                if (point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y)
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        private static List<Collider2D> Live()
        {
            List<Collider2D> live = new List<Collider2D>();
            foreach (GameObject go in EngineHost.objects)
            {
                foreach (Component c in go.components)
                {
                    if (c is Collider2D col && col.isActiveAndEnabled)
                    {
                        live.Add(col);
                    }
                }
            }
            return live;
        }

        // Compares this frame's overlapping pairs with the last frame's and sends Enter/Exit messages.
        internal static void Simulate()
        {
            // Only Enter2D and Exit2D messages are sent. Unity also sends OnTriggerStay2D or
            // OnCollisionStay2D on each physics step while a pair keeps touching.
            List<Collider2D> live = Live();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i];
                    Collider2D b = live[j];
                    bool body = a.GetComponentInParent<Rigidbody2D>() != null || b.GetComponentInParent<Rigidbody2D>() != null;
                    if (a.gameObject != b.gameObject && body && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Tell(a, b, "Enter2D");
                        }
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!now.Contains((a, b)))
                {
                    Tell(a, b, "Exit2D");
                }
            }
            touching = now;
        }

        private static void Tell(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Send(a.gameObject, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger ? (object)b : new Collision2D(b));
            Send(b.gameObject, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger ? (object)a : new Collision2D(a));
        }

        private static void Send(GameObject go, string message, object arg)
        {
            if (!go.destroyed)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour m)
                    {
                        Messages.Send(m, message, arg);
                    }
                }
            }
        }

        internal static void Clear()
        {
            touching.Clear();
        }
    }
}
