// Stand-in for the Unity engine (UnityEngine.EventSystems.IPointerClickHandler).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
