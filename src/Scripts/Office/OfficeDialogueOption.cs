/*
 * One option button in the dialogue box. SetOption replaces its click handler and fades it in, and
 * HideOption disables it and fades it out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OfficeDialogueOption : MonoBehaviour
{
    public Text OptionNo;
    public Text OptionContent;

    private Button btn;

    /// <summary>
    /// Caches the Button, which must be on the same GameObject.
    /// </summary>
    void Awake()
    {
        btn = GetComponent<Button>();
    }

    public void SetOption(string No, string OptionContent,Action action)
    {
        OptionNo.text = No.ToString();
        this.OptionContent.text = OptionContent;
        gameObject.SetActive(true);
        // Removing old listeners first stops a previous round's choice from firing again on this
        // button.
        btn.onClick.RemoveAllListeners();
        btn.interactable = true;
        btn.onClick.AddListener(() => { action(); });
        StartCoroutine(GetComponent<UIAnimation>().FadeIn(0.2f));
    }

    public void HideOption()
    {
        if (gameObject.activeSelf)
        {
            // Turning interactable off first stops clicks during the fade-out from repeating the
            // choice.
            btn.interactable = false;
            StartCoroutine(GetComponent<UIAnimation>().FadeOut(0.2f));
        }
    }


}
