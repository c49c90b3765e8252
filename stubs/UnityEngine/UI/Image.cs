// Stand-in for the Unity engine (UnityEngine.UI.Image): holds its sprite, nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }
}
