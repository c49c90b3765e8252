/*
 * Base behaviour for a phone app window. OpenApp scales it in. CloseAppp plays a click, unlocks
 * the panel's icons, shows its pull-back button, then scales the window out and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhoneApp : MonoBehaviour
{


    public Button CloseApp;

    [HideInInspector] public PhonePanel phonePanel;

    public void WhenCloseApp(System.Action action)
    {
        CloseApp.onClick.AddListener(() => action());
    }
    public void CloseAppp()
    {
        SoundManager.Instance.PlayGameClickSound();
        phonePanel.UnlockAllIcon();

        phonePanel.PullBackButton.gameObject.SetActive(true);


        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        Destroy(gameObject, 0.18f);
    }

    public void OpenApp()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.2f));

    }



}
