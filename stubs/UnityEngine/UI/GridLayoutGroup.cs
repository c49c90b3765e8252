// Stand-in for the Unity engine (UnityEngine.UI.GridLayoutGroup): state only.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing;
    }
}
