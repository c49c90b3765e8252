/*
 * Slides the student card between two fixed local positions. ShowIn activates the student panel,
 * moves the card to FinalPos, then fades in PutBack. ShowOut fades PutBack out first, moves the
 * card back to OriginPos, then deactivates the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StudentCard : MonoBehaviour
{
    [SerializeField]
    private Vector2 OriginPos;
    [SerializeField]
    private Vector2 FinalPos;
    [SerializeField]
    private float Speed;
    [SerializeField]
    private UIAnimation PutBack;
    [SerializeField]
    private GameObject StudentPanel;

    public void ShowIn()
    {
        StudentPanel.gameObject.SetActive(true);
        StartCoroutine(DoShowIn());
    }

    private IEnumerator DoShowIn()
    {
        while (!transform.localPosition.Equals(FinalPos))
        {
            // Moves at most Speed units per frame until the target is reached.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, FinalPos, Speed);
            yield return null;
        }
        yield return StartCoroutine(PutBack.FadeIn(0.1f));
    }

    public void ShowOut()
    {
        StartCoroutine(DoShowOut());
    }

    private IEnumerator DoShowOut()
    {
        yield return StartCoroutine(PutBack.FadeOut(0.1f));
        while (!transform.localPosition.Equals(OriginPos))
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, OriginPos, Speed);
            yield return null;
        }
        StudentPanel.gameObject.SetActive(false);

    }

}
