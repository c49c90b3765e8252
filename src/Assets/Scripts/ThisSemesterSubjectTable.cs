/*
 * On each enable, fills row i with the i-th subject of SubjectManager's semester list. The name
 * goes into the row's own Text and the mastery level is truncated to an int, so there must be at
 * least as many rows as subjects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ThisSemesterSubjectTable : MonoBehaviour
{
    public List<ThisSemesterSubject> ThisSemesterSubjectList = new List<ThisSemesterSubject>();

    private void OnEnable()
    {
        var i = 0;

        foreach (var Subject in SubjectManager.Instance.SemesterSubjectList)
        {
            ThisSemesterSubjectList[i].GetComponent<Text>().text =
                Subject.GetSubjectName;
            ThisSemesterSubjectList[i].SetSemesterSubject((int) Subject.GetMasteryLevel,
                Subject.GetDifficulty, Subject.GetCredit);
            i++;
        }
    }
}
