// Stand-in for the Unity engine (UnityEngine.UI.VerticalLayoutGroup): state only.
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
