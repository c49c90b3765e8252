/*
 * Rebuilds the project list from InteractiveManager's ProjectList when the panel is enabled, after
 * a project is created and after one is published. It then shows one project in the detail panel
 * that matches its publish state. Each row's click shows that row's own project.
 */
using UnityEngine;

//小胡电脑上的ZCODE：项目列表、新建项目、发布项目
public class Zcode : MonoBehaviour
{
    public MyCourseTaskBar ProjectContent;
    public SingleProject SingleProjectPrefabs;
    public Unpubnishment unpubnishment;
    public Afterpubnishment afterpubnishment;

    private void OnEnable()
    {
        UpdateProjectList();
    }

    public void NewProject(ZCodeProjectType zCodeProjectType)
    {
        InteractiveManager.Instance.NewProject(zCodeProjectType);
        UpdateProjectList();
        // Relies on NewProject appending the new project at the end of ProjectList.
        ShowProject(InteractiveManager.Instance.ProjectList[InteractiveManager.Instance.ProjectList.Count - 1]);
    }

    public void ProjectPublish(ZCodeProject zCodeProject)
    {
        zCodeProject.Publish();
        UpdateProjectList();
        ShowProject(zCodeProject);
    }

    void UpdateProjectList()
    {
        ProjectContent.ClearItem();
        foreach (ZCodeProject project in InteractiveManager.Instance.ProjectList)
        {
            SingleProject singleProject = Instantiate(SingleProjectPrefabs);
            // Since C# 5 each foreach iteration has its own project variable, so every row's
            // lambda keeps its own project.
            singleProject.SetSingleProject(project, () => ShowProject(project));
            ProjectContent.AddItem(singleProject.transform);
        }
    }

    void ShowProject(ZCodeProject zCodeProject)
    {
        // Exactly one of the two panels is active afterwards, and only that one is filled.
        bool isPublished = zCodeProject.GetZCodeProjectStat == ZCodeProjectStat.Pulishment;
        unpubnishment.gameObject.SetActive(!isPublished);
        afterpubnishment.gameObject.SetActive(isPublished);
        if (isPublished)
        {
            afterpubnishment.SetThis(zCodeProject);
        }
        else
        {
            unpubnishment.SetThis(zCodeProject);
        }
    }
}
