// Stand-in for the Unity engine (UnityEngine.AnimationEvent): a method called by name at a time in a clip.
namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }
}
