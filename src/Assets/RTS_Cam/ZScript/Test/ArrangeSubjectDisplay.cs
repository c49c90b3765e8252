/*
 * Shows one subject in the arranged list. When RemoveThis is called, it asks the linked
 * CurrentArrangeSubjects to drop the subject that SetSubject stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrangeSubjectDisplay : MonoBehaviour {
    
    private Subject thisSubject;
    [SerializeField]
    private CurrentArrangeSubjects currentArrangeSubjects;

    public Text SubjectName;
    
    public void SetSubject(Subject subject) {
        thisSubject = subject;
        SubjectName.text = subject.GetSubjectName;
    }
    public void RemoveThis() {
        currentArrangeSubjects.RemoveSubject(thisSubject);
    }
}
