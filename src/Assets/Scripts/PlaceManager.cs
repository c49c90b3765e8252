/*
 * Swaps the active place scene inside GameZone. The old children are destroyed, the camera and
 * player are reset, the matching prefab from GameScenesList is instantiated and shown, and
 * CurrentGameScene is updated. GoPlace runs this swap inside a callback handed to the Timer's
 * travel cost, then raises OnPlaceChangeEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceManagerSaver
{
    public float 行动力减少系数;
}

public class PlaceManager : MonoBehaviour
{
    [HideInInspector]public float 行动力减少系数;
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static PlaceManager Instance;
    public List<GameScenes> GameScenesList = new List<GameScenes>();
    public GameObject GameZone;
    [HideInInspector]public GameScenes CurrentGameScene;
    public delegate void OnPlaceChange();
    public event OnPlaceChange OnPlaceChangeEvent;

    /// <summary>
    /// Only ever raises the stored value. With 0.2 stored, passing 0.1 leaves 0.2 and passing 0.5
    /// stores 0.5.
    /// </summary>
    public void Set行动力减少系数(float xishu)
    {
        if (行动力减少系数 < xishu)
        {
            行动力减少系数 = xishu;
        }
    }
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void Start()
    {
        // Adopts whichever GameScenes is already in the loaded scene, if any. Timer.Instance must
        // exist by this Start.
        CurrentGameScene = FindObjectOfType<GameScenes>();

        if (CurrentGameScene != null)
        {
            CurrentGameScene.SetAndShowThisPlace();
        }

        OnPlaceChangeEvent += GlobalMemery.ClearCurrentBook;
        Timer.Instance.AfterDayPassEvent += SetDayPlace;
    }

    public GameScenes GetSceneByPlaceName(string placeName)
    {
        foreach (GameScenes scenes in GameScenesList)
        {
            if (scenes.PlaceName == placeName)
            {
                return scenes;
            }
        }

        return null;
    }

    public void LeaveTableBackToDormitory()
    {
        DestroyCurrentScenes();

        GameScenes Targetscenes = null;
        foreach (GameScenes scenes in GameScenesList)
        {
            if (scenes.PlaceName == "宿舍")
            {
                Targetscenes = scenes;
                break;
            }
        }

        AjustCamereAndPlayerLeaveTable();
        // Targetscenes stays null if no entry is named 宿舍, and Instantiate throws on a null
        // original.
        GameScenes CurrentScenes = Instantiate(Targetscenes, GameZone.transform);
        CurrentScenes.SetAndShowThisPlace();

        CurrentGameScene = CurrentScenes;
    }

    public void SetDayPlace()
    {
        Timer.Instance.ChangePlace("宿舍");
    }

    public void GoPlace(string PlaceName, int timespend)
    {
        // Everything below runs only inside the callback handed to the timer with the cost and the
        // 在路上 label. PlaceName must match an entry in GameScenesList.
        Timer.Instance.ActionPointComsumeWhenTravel(timespend, () =>
        {
            Timer.Instance.ChangePlace(PlaceName);
            SoundManager.Instance.PlayTravelSound();
            DestroyCurrentScenes();
            
            GameScenes Targetscenes = null;
            foreach (GameScenes scenes in GameScenesList)
            {
                if (scenes.PlaceName == PlaceName)
                {
                    Targetscenes = scenes;
                    break;
                }
            }

            AjustCamereAndPlayer();
            InteractiveManager.Instance.ClosePhoePanel();
            GameScenes CurrentScenes = Instantiate(Targetscenes, GameZone.transform);
            CurrentScenes.SetAndShowThisPlace();

            CurrentGameScene = CurrentScenes;

            // Raised after CurrentGameScene is updated, so listeners such as
            // GlobalMemery.ClearCurrentBook see the new place.
            if (OnPlaceChangeEvent != null)
            {
                OnPlaceChangeEvent();
            }
        }, "在路上");
    }

    void DestroyCurrentScenes()
    {
        if (GameZone.transform.childCount > 0)
        {
            // Destroy is deferred to the end of the frame, so childCount does not drop inside this
            // loop. The old scene also coexists with the newly instantiated one until then.
            for (int i = GameZone.transform.childCount; i > 0; i--)
            {
                Destroy(GameZone.transform.GetChild(i - 1).gameObject);
            }
        }
    }

    void AjustCamereAndPlayer()
    {
        Camera.main.transform.position = new Vector3(0, 0, -10);

        Vector3 position = Player.Instance.transform.position;
        position.x = 0;
        Player.Instance.transform.position = position;
    }

    void AjustCamereAndPlayerLeaveTable()
    {
        Camera.main.transform.position = new Vector3(0, 0, -10);

        Vector3 position = Player.Instance.transform.position;
        position.x = -1.035f;
        Player.Instance.transform.position = position;
    }

    public int DistanceBetweenPlaces(PlaceIcon place1, PlaceIcon place2)
    {
        float distanceNum = Vector2.Distance(place1.PlacePoint, place2.PlacePoint);
        // Truncates, then adds one, so any pair is at least 1 apart: a distance of 2.7 gives 3,
        // and identical points give 1.
        return (int) distanceNum + 1;
    }
}
