/*
 * Drives the map panel. Choosing a place icon finds the icon for the current scene's place, prices
 * the trip from the distance between the two, and shows the name and cost. GoToPlace then travels
 * with that stored cost, so ShowPlaceInfo must run first, since it is what sets targetPlace and
 * cost.
 */
using UnityEngine;
using UnityEngine.UI;

//地图App：点击地点显示路程消耗，前往该地点
public class MapApp : MonoBehaviour
{
    public Text PlaceName;
    public Text ActionPointCost;
    public Button GoButton;

    private PlaceIcon targetPlace;
    private int cost;

    public void ShowPlaceInfo(PlaceIcon placeIcon)
    {
        SoundManager.Instance.PlayGameClickSound();
        PlaceIcon currentPlace = null;
        foreach (PlaceIcon icon in GetComponentsInChildren<PlaceIcon>())
        {
            if (icon.PlaceName == PlaceManager.Instance.CurrentGameScene.PlaceName)
            {
                currentPlace = icon;
            }
        }
        targetPlace = placeIcon;
        // Distance 10 with a factor of 0.5 gives 5; the cast truncates toward zero.
        cost = (int)(PlaceManager.Instance.DistanceBetweenPlaces(currentPlace, placeIcon) * (1f - PlaceManager.Instance.行动力减少系数));
        PlaceName.text = placeIcon.PlaceName;
        ActionPointCost.text = "行动力消耗：" + cost;
        GoButton.interactable = currentPlace != placeIcon;
    }

    public void GoToPlace()
    {
        PlaceManager.Instance.GoPlace(targetPlace.PlaceName, cost);
    }
}
