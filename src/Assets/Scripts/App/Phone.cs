/*
 * Tracks one open phone app. OpenMapApp scales the Map in and records it. HomeButton scales that
 * app out, or closes the phone panel when none is open.
 */
using UnityEngine;

public class Phone : MonoBehaviour
{
    public UIAnimation Map;

    [HideInInspector] public UIAnimation CurrentApp;

    public void OpenMapApp()
    {
        StartCoroutine(Map.ScaleIn(0.2f));

        CurrentApp = Map;
    }

    public void HomeButton()
    {
        if (CurrentApp != null)
        {
            StartCoroutine(CurrentApp.ScaleOut(0.2f));

            CurrentApp = null;
        }
        else
        {
            InteractiveManager.Instance.ClosePhoePanel();
        }
    }

}
