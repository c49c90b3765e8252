/*
 * Fills the semester page's display slots with the current semester's subjects, in order, each
 * time the page is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CurrentSemesterPage : MonoBehaviour
{

    public List<SubjectDisplay> SubjectDisplayList = new List<SubjectDisplay>();
    private void OnEnable()
    {
        int count = 0;
        // Expects at least as many SubjectDisplayList slots as semester subjects. Extra slots keep
        // whatever they showed before.
        foreach (Subject item in SubjectManager.Instance.SemesterSubjectList)
        {
            SubjectDisplayList[count].ShowSubject(item);
            count += 1;
        }
    }
}
