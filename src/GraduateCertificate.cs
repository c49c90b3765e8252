/*
 * Plays the graduation certificate screen. Lines are added one at a time to a list, each with an
 * optional score; then the score is totalled, a new best is recorded, and the grade, confirmation
 * text, seal and continue button are revealed in sequence. DoGraduateCertificate computes points
 * from finished subjects, the thesis, published projects and, in one character's game, union
 * contribution. DoSentense renders each line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GraduateCertificate : MonoBehaviour
{
    public SingleGradeContent singleGradeContentPrefabs;
    public Transform Content;
    [Header("每个对话的间隔")]
    public float TextInterval;
    public TotalGrade totalGrade;
    public UIAnimation AfterGraduatButton;
    public IEnumerator DoGraduateCertificate()
    {
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            yield return DoSentense("姓名：皮皮 专业：土木工程",false,0);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            yield return DoSentense("姓名：小胡 专业：软件工程", false, 0);
        }
        else if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            yield return DoSentense("姓名：菲菲 专业：生命科学", false, 0);
        }

        yield return DoSentense("大学四年，岁月匆匆。在这四年间：", false, 0);

        // TotalGrade sums credits, taken as subject difficulty; 优Grade sums only the credits rated
        // 优.
        int TotalGrade = 0;
        int 优Grade = 0;
        int point = 0;

        int ProgramPoint = 0;
        //初步统计：
        foreach (var item in SubjectManager.Instance.FinishSubjectList)
        {
            TotalGrade += item.GetDifficulty;
            if (item.GetSubjectRate().Equals(SubjectRate.优))
            {
                优Grade += item.GetDifficulty;
            }
            // Points grow with the square of difficulty: difficulty 3 with a rate whose integer
            // value is 2 gives 3 × 3 × 2 × 30 = 540.
            point += item.GetDifficulty * item.GetDifficulty * (int)item.GetSubjectRate()*30;
        }
        yield return DoSentense("你一共修了" +TotalGrade.ToString()+ "的学分，其中" + 优Grade.ToString() + "获得了优秀。", true, point);

        //菲菲、小胡的加分项目：
        //学生：论文答辩的加分项：
        int ThesisDenfenseTime = GlobalMemery.ThesisDenfenseRightTimes;
        int TotalPoint = 0;
        if (SubjectManager.Instance.selectedThesis != null)
        {
            // Each correct defense answer adds 10% to the thesis points, so 500 points with 3
            // right gives 500 × 1.3 = 650. The float cast keeps 3/10 from becoming 0. With no
            // thesis selected, the line still shows, with 0 points.
            TotalPoint = (int)(SubjectManager.Instance.selectedThesis.GetThesisPoint * (1 + (float)ThesisDenfenseTime / 10));
        }
        yield return DoSentense("你的论文答辩，取得了一个不错的成绩。", true, TotalPoint);
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            foreach (var item in InteractiveManager.Instance.ProjectList)
            {
                if(item.GetZCodeProjectStat.Equals(ZCodeProjectStat.Pulishment))
                {
                    ProgramPoint += item.GetTotalDownload;
                }
            }
            yield return DoSentense("你开发的软件，共获得了。"+ ProgramPoint.ToString() +"下载量", true, ProgramPoint);
        } 
        //菲菲的贡献值
        int ContributionPoint = 0;
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            // The cast applies before the multiply, so a contribution of 12.7 gives 12 × 100 =
            // 1200 points, and the text shows 12.
            ContributionPoint = (int)GameManager.Instance.officeManager.studentInformation.Contribution*100;
            yield return DoSentense("你在学生会的贡献值有。" + ((int)GameManager.Instance.officeManager.studentInformation.Contribution).ToString() + "点", true, ContributionPoint);
        }
        GlobalMemery.GraduationPoint = point + TotalPoint+ ProgramPoint+ ContributionPoint;
        // Feifei's best score is kept under its own PlayerPrefs key, while the other characters
        // share AchivementSystem's HightestScore. The true flag marks a new best; an equal score
        // does not count as one.
        if (GlobalMemery.GraduationPoint > AchivementSystem.Instance.HightestScore && !GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            totalGrade.SetTotalGrade(GlobalMemery.GraduationPoint,true);
            AchivementSystem.Instance.HightestScore = GlobalMemery.GraduationPoint;
        }
        else if(GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei) && PlayerPrefs.GetInt("菲菲最高分",0)<GlobalMemery.GraduationPoint)
        {
            totalGrade.SetTotalGrade(GlobalMemery.GraduationPoint, true);
            PlayerPrefs.SetInt("菲菲最高分", GlobalMemery.GraduationPoint);
        }
        else
        {
            totalGrade.SetTotalGrade(GlobalMemery.GraduationPoint, false);
        }
        yield return StartCoroutine(totalGrade.GetComponent<UIAnimation>().FadeIn(0.5f));
        yield return new WaitForSeconds(TextInterval);
        yield return StartCoroutine(totalGrade.ComfirmText.FadeIn(0.5f));
        yield return new WaitForSeconds(TextInterval);
        yield return StartCoroutine(totalGrade.Seal.FadeIn(0.5f));
        yield return new WaitForSeconds(TextInterval);
        yield return StartCoroutine(AfterGraduatButton.FadeIn(0.5f));
    }


    public IEnumerator DoSentense(string sentence,bool ShowGrade,int Grade)
    {
        SoundManager.Instance.PlayTapSound();
        SingleGradeContent gradeContent = Instantiate(singleGradeContentPrefabs, Content);
        gradeContent.SetSingleGradeContent(sentence, ShowGrade, Grade);
        yield return StartCoroutine(gradeContent.GetComponent<UIAnimation>().FadeIn(1));
        yield return new WaitForSeconds(TextInterval);
        // Forces the new row and the list to lay out again after the row has faded in.
        gradeContent.GetComponent<HorizontalLayoutGroup>().SetLayoutHorizontal();
        Content.GetComponent<VerticalLayoutGroup>().SetLayoutVertical();
    }
}
