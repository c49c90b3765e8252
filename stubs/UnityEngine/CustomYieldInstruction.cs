// Stand-in for the Unity engine (UnityEngine.CustomYieldInstruction): a coroutine waiting on it resumes once keepWaiting is false.
namespace UnityEngine
{
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
