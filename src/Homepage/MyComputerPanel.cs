/*
 * Computer desktop panel: opens app prefabs by name as its children, and opens course selection,
 * which in the final school year is a fresh thesis panel instead of the scene's course system. A
 * static flag, shared by every instance, marks selection as open. Update clears it once
 * SubjectManager reports a chosen thesis, and destroying the panel clears it too.
 */
using System.Collections.Generic;
using UnityEngine;

//电脑：选课（第四学年为选论文）未完成时，其它行动被禁止
public class MyComputerPanel : MonoBehaviour
{
    public static bool IsSelectCourSystemActive;

    public SelcectCourseSystem selcectCourseSystem;
    public XuanLunWenPanel XuanLunWenPanelPrefabs;
    public List<GameObject> AppPrefabs = new List<GameObject>();

    //桌面图标：打开应用（应用关闭时销毁自己）
    public void OpenApp(string appName)
    {
        SoundManager.Instance.PlayGameClickSound();
        // An unmatched name makes Find return null, and Instantiate then throws.
        Instantiate(AppPrefabs.Find(a => a.name == appName), transform);
    }

    public void SelectCourseSystemSetActive()
    {
        IsSelectCourSystemActive = true;
        if (GameManager.Instance.CurrentSchoolYear == GameManager.LastYear)
        {
            Instantiate(XuanLunWenPanelPrefabs, transform);
            return;
        }
        selcectCourseSystem.transform.localScale = Vector3.one;
        selcectCourseSystem.gameObject.SetActive(true);
    }

    public void SelectCourseSystemSetFalse()
    {
        IsSelectCourSystemActive = false;
    }

    private void Update()
    {
        if (IsSelectCourSystemActive && SubjectManager.Instance.selectedThesis.GetThesis != null)
        {
            SelectCourseSystemSetFalse();
        }
    }

    private void OnDestroy()
    {
        IsSelectCourSystemActive = false;
    }
}
