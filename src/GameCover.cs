/*
 * Drives a full-screen cover panel. At game start it fades in each text item in turn and waits for
 * a mouse click between them, then fades the panel out. At game over it fades the panel back in
 * and loads the menu scene in the background. Update and the coroutines share the IsClick and
 * IsReadyToClick flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameCover : MonoBehaviour
{
    private AsyncOperation async;

    [SerializeField]
    private UIAnimation BegginButton;

    [SerializeField]
    private List<UIAnimation> TextList = new List<UIAnimation>();

    [SerializeField]
    private CanvasGroup cg;
    bool IsClick;
    bool IsReadyToClick;
    // Update is called once per frame
    void Update()
    {
        // A click counts only once SetThis has finished fading in the current item, so a click
        // during the fade is ignored.
        if (IsReadyToClick)
        {
            if (Input.GetMouseButtonDown(0))
            {
                IsClick = true;
            }
        }
    }

    IEnumerator SetThis()
    {
        foreach (var item in TextList)
        {
            SoundManager.Instance.PlayTapSound();
            yield return StartCoroutine(item.FadeIn(0.5f));
            IsReadyToClick = true;
            while (!IsClick)
            {
                yield return null;
            }
            IsReadyToClick = false;
            IsClick = false;
        }
    }

    public IEnumerator GameBeggin()
    {
        cg.alpha = 1f;
       
        yield return StartCoroutine(SetThis());
        yield return StartCoroutine(GetComponent<UIAnimation>().FadeOut(0.5f));
    }

    public void Invisibla()
    {
        cg.alpha = 0;
    }

    public IEnumerator GameOver()
    {
        cg.alpha = 0;
        BegginButton.gameObject.SetActive(false);
        yield return StartCoroutine(GetComponent<UIAnimation>().FadeIn(0.5f));
        StartCoroutine(Load());
    }

    public IEnumerator Load()
    {
        async = SceneManager.LoadSceneAsync("00-Menu");
        // With activation held back, Unity stops reporting progress at 0.9 and does not switch
        // scenes. The loop waits for that point and then releases the scene.
        async.allowSceneActivation = false;
        while (async.progress < 0.9f)
        {
            yield return null;
        }
        async.allowSceneActivation = true;
    }
}
