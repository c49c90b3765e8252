// Stand-in for the Unity engine (UnityEngine.AsyncOperation): progress of a scene load; a coroutine waiting on it resumes when isDone.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}
