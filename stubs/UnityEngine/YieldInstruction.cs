// Stand-in for the Unity engine (UnityEngine.YieldInstruction): base of the things a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
