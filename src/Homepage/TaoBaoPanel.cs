/*
 * Scales the panel in whenever it is enabled. Closing plays the click sound, scales it out and
 * destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TaoBaoPanel : MonoBehaviour
{

    public void ShowPanel()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.20f));

    }

    void OnEnable()
    {
        ShowPanel();
    }

    public void ClosePanel()
    {
        SoundManager.Instance.PlayGameClickSound();
        StartCoroutine(DoClosePanel());
    }

    IEnumerator DoClosePanel()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        // The object is destroyed 0.18 s in, just before the 0.2 s scale-out ends.
        yield return new WaitForSeconds(0.18f);
        Destroy(gameObject);
    }

}
