// Stand-in for the Unity engine (UnityEngine.CanvasGroup): state only.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}
