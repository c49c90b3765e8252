// Stand-in for the Unity engine (UnityEngine.Animation): nothing is animated; Play calls the clip's events on time.
namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }

        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            foreach (AnimationEvent e in clip.events)
            {
                foreach (Component c in gameObject.components)
                {
                    if (c is MonoBehaviour m)
                    {
                        m.Invoke(e.functionName, e.time);
                    }
                }
            }
            return true;
        }
    }
}
