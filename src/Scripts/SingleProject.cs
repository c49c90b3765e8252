/*
 * Builds one project entry. It picks the icon sprite by project type, shows the name and a green
 * published or red unpublished status, and forwards button clicks to the given action.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

public class SingleProject : MonoBehaviour
{

    public Image ProjectImage;
    public Text ProjectName;
    public Text ProjectStat;
    [HideInInspector]public ZCodeProject project;
    public Button btn;

    public Sprite 脚本;
    public Sprite 插件;
    public Sprite 应用;
    public Sprite 游戏;

    public void SetSingleProject(ZCodeProject zCodeProject,Action action)
    {
        project = zCodeProject;
        // A type not listed here leaves the image's sprite unchanged.
        switch (project.GetZCodeProjectType)
        {
            case ZCodeProjectType.应用:
                ProjectImage.sprite = 应用;
                break;
            case ZCodeProjectType.插件:
                ProjectImage.sprite = 插件;
                break;
            case ZCodeProjectType.游戏:
                ProjectImage.sprite = 游戏;
                break;
            case ZCodeProjectType.脚本:
                ProjectImage.sprite = 脚本;
                break;
        }
        ProjectName.text = project.GetProjectName;
        switch (project.GetZCodeProjectStat)
        {
            case ZCodeProjectStat.Pulishment:
                ProjectStat.text = "状态：已发布";
                ProjectStat.color = Color.green;
                break;
            case ZCodeProjectStat.Unpulishment:
                ProjectStat.text = "状态：未发布";
                ProjectStat.color = Color.red;
                break;
        }
        // Listeners are added and never removed here, so calling this twice on one entry makes a
        // single click run both actions.
        btn.onClick.AddListener(()=> 
        {
            action.Invoke();
        });
    }
}
