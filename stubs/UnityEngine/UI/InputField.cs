// Stand-in for the Unity engine (UnityEngine.UI.InputField): holds the typed text.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public string text = "";
    }
}
