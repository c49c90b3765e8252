/*
 * Rebuilds the exam result grid whenever the panel is enabled: old rows are destroyed, then a row
 * is added for each semester subject and each course chosen this semester, and the panel height is
 * recomputed after every row.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExamResultPanel : MonoBehaviour
{
    public ExamResultDisplay ExamResultDisplayPrefabs;
    private GridLayoutGroup gridLayoutGroup;

    private void Awake()
    {
        gridLayoutGroup = GetComponent<GridLayoutGroup>();
    }

    private void OnEnable()
    {
        SetResultPanel();
    }

    private void SetResultPanel()
    {
        foreach (var Display in GetComponentsInChildren<ExamResultDisplay>())
        {
            // Immediate destruction keeps the old rows out of childCount when AdjustHeight runs.
            DestroyImmediate(Display.gameObject);
        }
        foreach (var Subject in SubjectManager.Instance.SemesterSubjectList)
        {
            AddExamResultDisplay(Subject);
        }
        foreach (var Course in SubjectManager.Instance.SelectCourseThisSemester)
        {
            AddExamResultDisplay(Course);
        }
    }

    private void AddExamResultDisplay(Subject subject)
    {
        var ExamResult = Instantiate(ExamResultDisplayPrefabs, transform);
        ExamResult.SetResultDisplay(subject);
        AdjustHeight();
    }

    private void AdjustHeight()
    {
        float Height = 0;
        // Three columns per row: with 7 children, lastRow is 6/3 = 2, so the height covers 3 cell
        // rows and 2 spacing gaps.
        int lastRow = (transform.childCount - 1) / 3;
        Height = (lastRow + 1) * gridLayoutGroup.cellSize.y + gridLayoutGroup.padding.top * 2 + gridLayoutGroup.spacing.y * lastRow;
        GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, Height);
    }
}
