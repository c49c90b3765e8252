// Stand-in for the Unity engine (UnityEngine.Animation): nothing is animated; Play reports that it started.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public bool Play()
        {
            return true;
        }
    }
}
