// Stand-in for the Unity engine (UnityEngine.EventSystems.PointerEventData): carries nothing.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }
    }
}
