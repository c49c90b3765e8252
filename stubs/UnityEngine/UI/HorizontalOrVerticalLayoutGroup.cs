// Stand-in for the Unity engine (UnityEngine.UI.HorizontalOrVerticalLayoutGroup): state only.
namespace UnityEngine.UI
{
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing;
    }
}
