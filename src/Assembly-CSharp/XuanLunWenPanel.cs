/*
 * Lists every thesis from SubjectManager as a button that opens the detail panel for that thesis,
 * scales itself in when enabled, and destroys its own object after the close animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XuanLunWenPanel : MonoBehaviour
{
    public ThesisButton ThesisButtonPrefabs;

    public MyCourseTaskBar Content;

    public LunWenDetailPanel lunWenDetailPanel;

    private void OnEnable()
    {
        SetXuanLunwenPanel();
        ShowPanel();

    }

    public void ShowPanel()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleIn(0.2f));
    }

    private void SetXuanLunwenPanel()
    {
        foreach (Thesis thesis in SubjectManager.Instance.ThesisList)
        {
            ThesisButton thesisButton = Instantiate(ThesisButtonPrefabs);
            // Each callback captures its own thesis, since foreach gives a fresh variable per
            // iteration.
            thesisButton.SetThesisButton(thesis, delegate { lunWenDetailPanel.SetThesis(thesis); }); 
            Content.AddItem(thesisButton.transform);
        }
    }

    public void DetermineThesis(Thesis thesis)
    {
        SubjectManager.Instance.DetermineThesis(thesis);
    }

    public void ClosePanel()
    {
        StartCoroutine(DoClosePanel());
    }

    IEnumerator DoClosePanel()
    {
        StartCoroutine(GetComponent<UIAnimation>().ScaleOut(0.2f));
        // The object is destroyed after 0.18 s, just before the 0.2 s scale-out ends.
        yield return new WaitForSeconds(0.18f);
        Destroy(gameObject);
    }
}
