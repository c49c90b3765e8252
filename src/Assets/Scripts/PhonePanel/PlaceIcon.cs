/*
 * A clickable map marker that passes itself to the scene's MapApp when clicked. It can also label
 * itself with the names of the active events at its PlaceName.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlaceIcon : MonoBehaviour, IPointerClickHandler
{
    public string PlaceName;
    public Vector2 PlacePoint;
    [SerializeField]private EventLabel eventLabel;

    public void OnPointerClick(PointerEventData data)
    {
        // FindObjectOfType searches the loaded scene, so a MapApp must exist there when a marker
        // is clicked.
        FindObjectOfType<MapApp>().ShowPlaceInfo(this);
    }

    private void OnEnable()
    {
        eventLabel.gameObject.SetActive(false);
    }

    void ShowEventLabel()
    {
        eventLabel.gameObject.SetActive(false);
        
        // The label is shown only when the event list is non-null and non-empty. Names are joined
        // with a full-width comma, so events A and B give "A，B".
        if (EventManager.Instance.GetCurrentActiveEventByPlaceName(PlaceName)!=null&&EventManager.Instance.GetCurrentActiveEventByPlaceName(PlaceName).Count!=0)
        {
            eventLabel.gameObject.SetActive(true);
            string eventString = string.Empty;
            
            List<EventInfo> eventInfos = EventManager.Instance.GetCurrentActiveEventByPlaceName(PlaceName);
            for (int i = 0; i < eventInfos.Count; i++)
            {
                if (i != 0)
                {
                    eventString += '，' + eventInfos[i].EventName;
                }
                else
                {
                    eventString += eventInfos[i].EventName;
                }
            }
            
            
            eventLabel.SetEventLabel(eventString);
        }
    }
}
