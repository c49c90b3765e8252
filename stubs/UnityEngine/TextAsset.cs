// Stand-in for the Unity engine (UnityEngine.TextAsset): the text of a file under Resources.
namespace UnityEngine
{
    public sealed class TextAsset : Object
    {
        internal string content = "";

        public string text { get { return content; } }
    }
}
