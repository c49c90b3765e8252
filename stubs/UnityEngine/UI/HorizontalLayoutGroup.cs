// Stand-in for the Unity engine (UnityEngine.UI.HorizontalLayoutGroup): state only.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
