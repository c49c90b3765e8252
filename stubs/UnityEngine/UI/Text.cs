// Stand-in for the Unity engine (UnityEngine.UI.Text): holds its text, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
    }
}
