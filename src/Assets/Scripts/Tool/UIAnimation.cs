/*
 * Coroutines that fade or scale a UI object in and out. Each step changes the value by deltaTime /
 * time per frame, so the change spans about `time` seconds. The fades share a CanvasGroup that is
 * added on first use and block interaction while they run. Out-animations deactivate the object at
 * the end; in-animations activate it first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    private CanvasGroup cg;

    /// <summary>
    /// Alpha is set to 1 only when the CanvasGroup is created here; a group that already exists
    /// fades from its current alpha.
    /// </summary>
    public System.Collections.IEnumerator FadeOut(float time)
    {
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 1;
        }

        cg.interactable = false;

        float t = 0;

        // Stops when the time runs out or alpha reaches 0, then hides the object whatever alpha
        // remains.
        while (t < time && cg.alpha > 0)
        {
            cg.alpha -= Time.deltaTime / time;
            t += Time.deltaTime;
            yield return null;
        }

        gameObject.SetActive(false);
    }

    public System.Collections.IEnumerator FadeIn(float time)
    {
        if (cg == null)
        {
            cg = gameObject.AddComponent<CanvasGroup>();
            cg.alpha = 0;
        }

        cg.interactable = false;
        gameObject.SetActive(true);
        float t = 0;
        while (t < time && cg.alpha < 1)
        {
            cg.alpha += Time.deltaTime / time;
            t += Time.deltaTime;
            yield return null;
        }
        // Interaction comes back only after the fade-in loop ends.
        cg.interactable = true;
    }
    public System.Collections.IEnumerator FadeInAndOut(float time)
    {
        gameObject.SetActive(true);
        // Waiting on each nested coroutine makes the fade-out start only after the fade-in has
        // finished.
        yield return StartCoroutine(FadeIn(time));
        yield return StartCoroutine(FadeOut(time));
    }

    private void SetZero()
    {
        transform.localScale = Vector3.zero;
    }

    public System.Collections.IEnumerator ScaleIn(float time)
    {
        gameObject.SetActive(true);

        SetZero();

        while (transform.localScale.x < 1)
        {
            transform.localScale += Vector3.one * Time.deltaTime / time;
            // Snaps to exactly one so the last frame does not overshoot.
            if (transform.localScale.x >= 1)
                SetOne();
            yield return null;
        }
    }
    private void SetOne()
    {
        transform.localScale = Vector3.one;
    }

    private void SetHalf()
    {
        transform.localScale = 0.3f * Vector3.one;
    }

    public System.Collections.IEnumerator ScaleOut(float time)
    {
        SetOne();
        while (transform.localScale.x > 0)
        {
            transform.localScale -= Vector3.one * Time.deltaTime / time;
            yield return null;
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Grows from 0.3 rather than zero, so it takes 70% of time: 0.14 s when time is 0.2.
    /// </summary>
    public System.Collections.IEnumerator ScaleHalfIn(float time)
    {
        gameObject.SetActive(true);
        SetHalf();

        while (transform.localScale.x < 1)
        {
            transform.localScale += Vector3.one * Time.deltaTime / time;

            yield return null;
        }
        SetOne();
    }

    public System.Collections.IEnumerator ScaleHalfOut(float time)
    {
        SetOne();
        while (transform.localScale.x > 0.3)
        {
            transform.localScale -= Vector3.one * Time.deltaTime / time;
            yield return null;
        }
        gameObject.SetActive(false);
    }

    public void StandarScaleOut()
    {
        StartCoroutine(ScaleOut(0.2f));
    }
}
