// Stand-in for the Unity engine (UnityEngine.RectTransform): a Transform with a size; anchors are taken as centred, so rect size = sizeDelta.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        /// <summary>
        /// Internal here, whereas Unity's RectTransform.pivot is public.
        /// </summary>
        internal Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        public Vector2 offsetMin
        {
            get { return new Vector2(localPosition.x - sizeDelta.x * pivot.x, localPosition.y - sizeDelta.y * pivot.y); }
            set
            {
                Vector2 d = value - offsetMin;
                sizeDelta = sizeDelta - d;
                localPosition = localPosition + new Vector3(d.x * (1 - pivot.x), d.y * (1 - pivot.y), 0);
            }
        }

        public Vector2 offsetMax
        {
            get { return new Vector2(localPosition.x + sizeDelta.x * (1 - pivot.x), localPosition.y + sizeDelta.y * (1 - pivot.y)); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta = sizeDelta + d;
                localPosition = localPosition + new Vector3(d.x * pivot.x, d.y * pivot.y, 0);
            }
        }
    }
}
