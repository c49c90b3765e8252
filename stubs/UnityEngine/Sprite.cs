// Stand-in for the Unity engine (UnityEngine.Sprite): a blank, named placeholder image.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
