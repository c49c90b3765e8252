// Stand-in for the Unity engine (UnityEngine.UI.MaskableGraphic): state only, nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
