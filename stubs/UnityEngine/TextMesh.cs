// Stand-in for the Unity engine (UnityEngine.TextMesh): text state only, nothing is drawn.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text = "";
    }
}
