/*
 * Writes today's lesson onto a board's TextMesh at Start. An academy board finds the academy whose
 * name equals BuildingName and shows its lesson name or a no-lesson notice. A teaching-building
 * board reads the first teaching building's subject instead.
 */
using UnityEngine;

public class BlackBroad : MonoBehaviour {

    public BlackBroadType blackBroadType;
    public string BuildingName;

    private void Start()
    {
        
        // Because this runs only at Start, later lesson changes are not shown until the object
        // starts again.
        switch (blackBroadType) {
            case BlackBroadType.Academy:
                foreach (Academy academy in SubjectManager.Instance.AcademyList) {
                    // The first matching academy wins. If none matches, the text is left
                    // unchanged.
                    if (academy.AcademyName == this.BuildingName) {
                        if (academy.IsTodayHaveLesson)
                        {
                            GetComponent<TextMesh>().text =  "今日课程："+'\n'+ '\n' + academy.TodayLesson.LessonName;
                        }
                        else
                        {
                            GetComponent<TextMesh>().text = "今日无课";
                        }
                        break;
                    }
                }
                break;
            case BlackBroadType.TeachingBuilding:
                if (SubjectManager.Instance.TheFirstTeachingBuilding.IsTodayHaveLesson)
                {
                    GetComponent<TextMesh>().text = "今日课程：" + '\n' + '\n' + SubjectManager.Instance.TheFirstTeachingBuilding.TodaySubject.GetSubjectName;
                }
                else
                {
                    GetComponent<TextMesh>().text = "今日无课";
                }
                break;
            default:
                break;
        }       
    }
    
}
