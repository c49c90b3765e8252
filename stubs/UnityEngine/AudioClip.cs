// Stand-in for the Unity engine (UnityEngine.AudioClip): a blank, named placeholder sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }
}
