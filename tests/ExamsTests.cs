/*
 * Plays whole runs through the game's own managers and UI to check the end of each school year and
 * the end of a run. LastNight ends the final day; SitExam then taps through the dialogue until the
 * exam shows its outcome. Defence plays three years, writes a thesis and answers the defence, and
 * Certificate and Ending carry on from the defence it returns. Each helper taps at most 20 times,
 * so a stalled screen fails the next assertion instead of hanging. Runs made with keep reuse the
 * save data earlier runs left in Game.DataDir, so their order inside a test matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Exam day, thesis defence, graduation certificate, career ending, achievements.
public class ExamsTests
{
    [Fact]
    public void ExamDayGivesScoresScholarshipAndHoliday()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        foreach (Subject subject in SubjectManager.Instance.SemesterSubjectList)
        {
            bool done = false;
            while (!done)
            {
                // Study reports through the ref flag, so each subject is studied again until it
                // says it is finished; that is what makes all three scores 100.
                subject.Study(ref done);
            }
        }
        // Money is read before the exam so the scholarship can be checked as a difference of
        // exactly 500.
        int money = Player.Instance.GetMoney;
        ExamPanel exam = SitExam();
        Assert.Contains("考试结束了，下面是你的成绩。", Game.Screen());
        // The shown text joins the score and the rank with one space.
        Assert.All(exam.GetComponentsInChildren<ExamResultDisplay>(), d => Assert.Equal("100 优", d.SubjectScore.text + " " + d.SubjecRank.text));
        Assert.Equal(3, exam.GetComponentsInChildren<ExamResultDisplay>().Length);
        // the results shown again list each course once
        GameObject results = exam.GetComponentInChildren<ExamResultPanel>().gameObject;
        // Turning the result panel off and on runs its enable path again; the count must still be
        // 3, so showing it twice must not add duplicate rows.
        results.SetActive(false);
        results.SetActive(true);
        Assert.Equal(3, exam.GetComponentsInChildren<ExamResultDisplay>().Length);
        Assert.Contains("获得了校奖学金", Game.Screen());
        Assert.Equal(money + 500, Player.Instance.GetMoney);
        Assert.True(exam.NextYearButton.gameObject.activeSelf);
        Assert.False(exam.GameOverPanel.gameObject.activeSelf);

        exam.NextYearButton.onClick.Invoke();
        // The wait and tap let the year change and its first dialogue finish before the year and
        // the day are read.
        Game.Wait(1);
        Tap();
        Assert.Equal(SchoolYear.第二学年, GameManager.Instance.CurrentSchoolYear);
        Assert.Equal(1, Timer.Instance.GetDay);
        Assert.False(exam.gameObject.activeSelf);

        // a semester with no course at all is ranked without a score
        SubjectManager.Instance.SemesterSubjectList.Clear();
        // Both the semester list and the selected-course list are emptied, so ExamBeggin sees no
        // subject at all; the expected average for that case is 0.
        SubjectManager.Instance.SelectCourseThisSemester.Clear();
        SubjectManager.Instance.ExamBeggin();
        Assert.Equal(0, SubjectManager.Instance.LastExamResult.AverageScore);
    }

    // more than three failed courses (counted over the years) end the run; three do not
    [Fact]
    public void TooManyFailedCoursesEndTheRun()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        // Nothing was studied, so all three courses fail; three failures still leave the next-year
        // button and not the game over.
        ExamPanel exam = SitExam();
        Assert.Equal(3, SubjectManager.Instance.SubjectThatNoPass.Count);
        Assert.Contains("没有获得奖学金", Game.Screen());
        Assert.True(exam.NextYearButton.gameObject.activeSelf);
        Assert.False(exam.GameOverPanel.gameObject.activeSelf);

        // The year is advanced directly rather than by the button; the failed courses carry over,
        // so a second failing exam pushes the total past three.
        GameManager.Instance.NextSchoolYear();
        Game.Wait(1);
        Tap();
        SitExam();
        Assert.True(exam.GameOverPanel.gameObject.activeSelf);
        Assert.False(exam.NextYearButton.gameObject.activeSelf);
        // Leaving by the game-over button goes back to the menu and clears the save flag, so that
        // run cannot be continued.
        exam.GameOverPanel.GetComponentInChildren<Button>().onClick.Invoke();
        Game.Wait(3);
        Assert.NotNull(Game.Find<LoadGame>());
        Assert.Equal(0, PlayerPrefs.GetInt("有存档3.0"));
    }

    [Fact]
    public void ThesisDefenceAddsTenPercentPerRightAnswer()
    {
        ThesisDefense defense = Defence(MainCharacterName.Pipi, 3, 100);
        Assert.Equal(3, GlobalMemery.ThesisDenfenseRightTimes);
        Assert.Contains("“恭喜你毕业了。”", Game.Screen());
        Assert.True(defense.GraduateButton.gameObject.activeSelf);
        int thesis = SubjectManager.Instance.selectedThesis.GetThesisPoint;
        Certificate(defense);
        // Three right answers give a factor of 1.3, and the cast truncates: a thesis worth 200
        // points shows as +260Pt, and one worth 155 shows as +201Pt rather than 201.5.
        Assert.Contains("+" + (int)(thesis * 1.3f) + "Pt", Game.Screen());
        Assert.Contains("姓名：皮皮 专业：土木工程", Game.Screen());
    }

    [Fact]
    public void CertificateShowsTotalScoreAndNewRecord()
    {
        // This is the first graduation in fresh data, so any positive total is a new record and
        // the seal shows.
        GraduateCertificate certificate = Certificate(Defence(MainCharacterName.Pipi, 4, 100));
        int total = GlobalMemery.GraduationPoint;
        Assert.True(total > 0);
        Assert.Equal(total + "Pt", certificate.totalGrade.TotalGradeText.text);
        Assert.True(certificate.totalGrade.NewRecordImg.gameObject.activeSelf);
        Assert.True(certificate.totalGrade.Seal.gameObject.activeSelf);
        Assert.Equal(total, AchivementSystem.Instance.HightestScore);
    }

    // each hero's best score has its own slot: 小胡's goes to HightestScoreTaldaria, 菲菲's to PlayerPrefs; a lower score is no record
    [Fact]
    public void BestScoresAreKeptPerHero()
    {
        // The first Taldaria run is carried to its ending so that its score is saved before the
        // second run starts on the same data.
        Ending(Certificate(Defence(MainCharacterName.Taldaria, 4, 100)));
        int taldaria = GlobalMemery.GraduationPoint;
        // The second run, with no right answers and little material, scores lower, so the record
        // image stays hidden and the best score is unchanged.
        GraduateCertificate lower = Certificate(Defence(MainCharacterName.Taldaria, 0, 10, true));
        Assert.False(lower.totalGrade.NewRecordImg.gameObject.activeSelf);
        Assert.Equal(taldaria, AchivementSystem.Instance.HightestScore);

        Ending(Certificate(Defence(MainCharacterName.Feifei, 0, 10, true)));
        Assert.Equal(GlobalMemery.GraduationPoint, PlayerPrefs.GetInt("菲菲最高分"));
        Game.Start("00-Menu", true);
        Game.Find<LoadGame>().OpenAchivementPanel();
        Game.Wait(1);
        EnddingSystem gallery = Game.Find<EnddingSystem>();
        Assert.Equal(taldaria, gallery.HightestScoreTaldaria);
        // No Pipi run has graduated in this data, so Pipi's slot still reads 0 while Taldaria's
        // slot holds her score.
        Assert.Equal(0, gallery.HightestScore);
    }

    [Fact]
    public void CareerEndingIsRecordedInTheGalleryAndUnlocksHeroes()
    {
        // With four right answers and 1300 collections the score is high enough for the career
        // ending rather than the plain one.
        AfterGraduate after = Ending(Certificate(Defence(MainCharacterName.Pipi, 4, 1300)));
        Assert.Equal("地产大亨结局", after.EnddingTitle.text);
        Assert.Contains("你从工地做起，一步步开起了自己的地产公司。", Game.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("小胡已解锁"));
        Assert.Equal(1, PlayerPrefs.GetInt("菲菲已解锁"));

        after.ReturnToMainMenuButton.GetComponent<Button>().onClick.Invoke();
        Game.Wait(3);
        Assert.Equal(0, PlayerPrefs.GetInt("有存档3.0"));
        Game.Find<LoadGame>().OpenAchivementPanel();
        Game.Wait(1);
        EnddingSystem gallery = Game.Find<EnddingSystem>();
        Assert.Contains(gallery.EndingList, e => e.EnddingName == "地产大亨" && e.IsEnddingAchived);
        // Exactly one ending is marked achieved: the one this run reached.
        Assert.DoesNotContain(gallery.EndingList, e => e.EnddingName != "地产大亨" && e.IsEnddingAchived);
    }

    // a low score with no other merit gives each hero's plain ending, 单身 text
    [Fact]
    public void PlainEndingWhenNothingStandsOut()
    {
        Assert.Equal("施工员结局", Ending(Certificate(Defence(MainCharacterName.Pipi, 0, 10))).EnddingTitle.text);
        Assert.Contains("你去了工地当施工员，风吹日晒，但也踏实。", Game.Screen());
        // A plain ending unlocks no other hero, so the later runs here have to unlock theirs
        // through ads in Defence.
        Assert.Equal(0, PlayerPrefs.GetInt("小胡已解锁"));
        Assert.Equal("底层码农结局", Ending(Certificate(Defence(MainCharacterName.Taldaria, 0, 10, true))).EnddingTitle.text);
        Assert.Equal("公司人事结局", Ending(Certificate(Defence(MainCharacterName.Feifei, 0, 10, true))).EnddingTitle.text);
    }

    [Fact]
    public void AchievementToastShowsOnceForItsHero()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        // Gaining wisdom alone brings up no toast.
        Player.Instance.playerPropertise.GainWisdom(1);
        Game.Wait(0.1f);
        Assert.Null(Game.Find<ShowAchivement>());
        InteractiveManager.Instance.CommodityList[0].GetThis();
        Game.Wait(0.1f);
        ShowAchivement toast = Game.Find<ShowAchivement>();
        Assert.Equal("购物狂", toast.AchivementName.text);
        Assert.Equal("在商城买下一件商品", toast.AchivementDescript.text);
        // After three seconds the toast is gone, and a second purchase shows no toast because the
        // achievement is already earned.
        Game.Wait(3);
        Assert.Null(Game.Find<ShowAchivement>());
        InteractiveManager.Instance.CommodityList[1].GetThis();
        Game.Wait(0.1f);
        Assert.Null(Game.Find<ShowAchivement>());

        Game.Start("00-Menu", true);
        Game.Find<LoadGame>().OpenAchivementPanel();
        Game.Wait(1);
        EnddingSystem gallery = Game.Find<EnddingSystem>();
        Assert.Contains(gallery.AchivementList, a => a.AchivementName == "购物狂" && a.AchivementActiveself);
        Assert.DoesNotContain(gallery.AchivementList, a => a.AchivementName == "天才" && a.AchivementActiveself);
    }

    static void Tap()
    {
        // The click at the screen origin needs one engine step before the game sees it; the 1.5
        // seconds let the dialogue move on.
        Input.Click(Vector3.zero);
        EngineHost.Step();
        Game.Wait(1.5f);
    }

    // the nights pass as the bed's EndDay passes them; the tenth day opens the exam (years 1-3) or the defence (year 4)
    static void LastNight()
    {
        // DayPass only moves the counter; the bed's EndDay does the real change to the tenth day.
        while (Timer.Instance.GetDay < 9)
        {
            Timer.Instance.DayPass();
        }
        InteractiveManager.Instance.EndDay();
        Game.Wait(1);
        Tap();
    }

    static ExamPanel SitExam()
    {
        LastNight();
        // Taps until a choice panel appears, and its first button starts the exam.
        for (int i = 0; i < 20 && Game.Find<ButtonPanel>() == null; i++)
        {
            Tap();
        }
        Game.Find<ButtonPanel>().ButtonList[0].onClick.Invoke();
        ExamPanel exam = Game.Find<ExamPanel>();
        // Stops at whichever outcome the exam shows: the next-year button or the game-over panel.
        for (int i = 0; i < 20 && !exam.NextYearButton.gameObject.activeSelf && !exam.GameOverPanel.gameObject.activeSelf; i++)
        {
            Tap();
        }
        return exam;
    }

    /// <summary>
    /// A button counts as right when its text ends with "、" followed by one of these entries.
    /// </summary>
    static readonly string[] RightAnswers = { "七级", "坚硬程度", "土的含水率", "2米", "正负2^31", "静态链表", "37", "2倍", "生物圈", "分解者", "枯草细菌", "绿藻" };

    // a run of the hero that has written its thesis (collecting material that many times) and answers the defence
    static ThesisDefense Defence(MainCharacterName hero, int right, int collects, bool keep = false)
    {
        if (keep)
        {
            // another new game from the menu, on the data the runs before left
            Game.Start("00-Menu", true);
            LoadGame menu = Game.Find<LoadGame>();
            menu.OpenSelectCharacterPanel();
            Game.Wait(1.5f);
            if (hero != MainCharacterName.Pipi)
            {
                Game.UnlockByAds(hero);
            }
            // Both this array and the scene array below are indexed by the hero's enum value, so
            // their order must follow the enum: Pipi, Taldaria, Feifei.
            new[] { menu.SelectPipiButton, menu.SelectTaldaRiaButton, menu.SelectFeifeiButton }[(int)hero].onClick.Invoke();
            menu.NewGame();
            Game.Wait(2);
        }
        else
        {
            Game.Start(new[] { "01-PipiWorld", "02-TaldariaWorld", "03-FeifeiWorld" }[(int)hero]);
        }
        Game.Wait(3);
        // Three year changes reach the fourth year, whose last night opens the defence instead of
        // an exam.
        for (int i = 0; i < 3; i++)
        {
            GameManager.Instance.NextSchoolYear();
            Game.Wait(1);
            Tap();
        }
        SubjectManager.Instance.DetermineThesis(SubjectManager.Instance.ThesisList[0]);
        SubjectManager.Instance.DoThesisAction(Enumerable.Repeat(ThesisAction.收集资料, collects).ToList());
        LastNight();
        ThesisDefense defense = Game.Find<ThesisDefense>();
        ThesisDefenseOptions asked = null;
        for (int q = 0; q < defense.QuestionTimes; q++)
        {
            // Taps until a new options panel replaces the one already answered, so the same
            // question is never answered twice.
            for (int i = 0; i < 20 && (Game.Find<ThesisDefenseOptions>() == null || Game.Find<ThesisDefenseOptions>() == asked); i++)
            {
                Tap();
            }
            asked = Game.Find<ThesisDefenseOptions>();
            Assert.StartsWith("A、", asked.ButtonList[0].GetComponentInChildren<Text>().text);
            // The first right questions get a right answer and the rest get a wrong one; with
            // right 3, questions 0 to 2 are right. First throws if no button fits.
            asked.ButtonList.First(b => RightAnswers.Any(a => b.GetComponentInChildren<Text>().text.EndsWith("、" + a)) == q < right).onClick.Invoke();
        }
        for (int i = 0; i < 20 && !defense.GraduateButton.gameObject.activeSelf; i++)
        {
            Tap();
        }
        return defense;
    }

    static GraduateCertificate Certificate(ThesisDefense defense)
    {
        defense.Graduation();
        for (int i = 0; i < 20 && !defense.GetGraduationCertific.gameObject.activeSelf; i++)
        {
            Tap();
        }
        defense.GetCertificate();
        // The long wait lets the certificate finish its timed display before its fields are read.
        Game.Wait(15);
        return defense.graduateCertificate;
    }

    static AfterGraduate Ending(GraduateCertificate certificate)
    {
        // The certificate sits under the defence in the hierarchy, so the defence is found from
        // it.
        ThesisDefense defense = certificate.GetComponentInParent<ThesisDefense>();
        defense.AfterGradution();
        for (int i = 0; i < 20 && !defense.afterGraduate.ReturnToMainMenuButton.gameObject.activeSelf; i++)
        {
            Tap();
        }
        return defense.afterGraduate;
    }
}
