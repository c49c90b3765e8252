// Stand-in for the Unity engine (UnityEngine.Collider2D): an axis-aligned box for trigger and collision messages.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size { get { return new Vector2(0, 0); } }

        // World-space box: transform.position + offset, size scaled by the lossy scale.
        internal void Box(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale;
            Vector2 c = (Vector2)transform.position + offset;
            Vector2 half = new Vector2(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y)) / 2;
            min = c - half;
            max = c + half;
        }

        internal bool Overlaps(Collider2D other)
        {
            Box(out Vector2 a0, out Vector2 a1);
            other.Box(out Vector2 b0, out Vector2 b1);
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
        }
    }
}
