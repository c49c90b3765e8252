using UnityEngine;

public class BlackBroad : MonoBehaviour {

    public BlackBroadType blackBroadType;
    public string BuildingName;

    private void Start()
    {
        
        switch (blackBroadType) {
            case BlackBroadType.Academy:
                foreach (Academy d in SubjectManager.Instance.AcademyList) {
                    if (d.AcademyName == this.BuildingName) {
                        if (d.IsTodayHaveLesson)
                        {
                            GetComponent<TextMesh>().text =  "今日课程："+'\n'+ '\n' + d.TodayLesson.LessonName;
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
