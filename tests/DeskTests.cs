/*
 * Plays through the desk's panels as a player would. Each test starts a world with Begin, presses
 * buttons by invoking their onClick, lets game time pass with Game.Wait, and reads shown text
 * through Game.Screen or the panel fields. Tap clicks and steps a frame, and the tests call it
 * after a message appears. ChooseCourses, OpenApp, Show and Rows repeat the common steps. The
 * expected numbers come from each world's settings (prices, counts, starting money) and from
 * action-point costs, and some tests index rows in the order FindObjectsOfType gives them, so
 * changing that data or order changes what the tests expect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The desk, its computer apps, the books and the thesis.
public class DeskTests
{
    [Fact]
    public void DeskOpensWithCourseChoiceAndLeavesOnceCoursesAndMessagesAreDone()
    {
        // Begin leaves the desk panel open, and the test tries to close it straight away. Before
        // any course is chosen the close is refused: a message shows and the desk stays active.
        Begin("01-PipiWorld");
        GameObject desk = InteractiveManager.Instance.MyTablePanel;
        InteractiveManager.Instance.CloseMyTablePanel();
        Game.Wait(1);
        Assert.Contains("先用电脑选好课再做这个。", Game.Screen());
        Assert.True(desk.activeSelf);
        Tap();

        // Once the courses are chosen, unread messages are the next block, so the close is refused
        // a second time.
        ChooseCourses();
        Assert.False(MyComputerPanel.IsSelectCourSystemActive);
        Assert.True(InteractiveManager.Instance.CheckUnreadMessage());
        InteractiveManager.Instance.CloseMyTablePanel();
        Game.Wait(1);
        Assert.Contains("还有未读的消息呢，先一一回复了再做这个。", Game.Screen());
        Assert.True(desk.activeSelf);
        Tap();

        // Marking every message of the day as checked removes the last block. The desk then
        // closes, the player is in 宿舍, and the desk can be opened again.
        InteractiveManager.Instance.MessagesToday.ForEach(m => m.ChatMessageIsCheck = true);
        InteractiveManager.Instance.CloseMyTablePanel();
        Game.Wait(1);
        Assert.False(desk.activeSelf);
        Assert.Equal("宿舍", PlaceManager.Instance.CurrentGameScene.PlaceName);
        InteractiveManager.Instance.OpenMyTablePanel();
        Assert.True(desk.activeSelf);
    }

    // required courses plus exactly 3 electives of this year; twice the same or fewer is refused; a removed one frees its slot
    [Fact]
    public void CourseChoiceNeedsThreeElectives()
    {
        Begin("02-TaldariaWorld");
        SelcectCourseSystem select = Game.Find<SelcectCourseSystem>();
        // World 02 lists three required courses and offers three level-1 electives, and together
        // they make the 6 of the counter.
        Assert.Equal(new[] { "课程：高等数学", "课程：C语言程序设计", "课程：大学英语" }, Rows<MySelectCourse>().Select(r => r.CourseName.text));
        SelectCourseDisplay[] offered = Rows<SelectCourseDisplay>();
        Assert.Equal(3, offered.Length);
        Assert.All(offered, o => Assert.Equal(1, o.course.GetCourseLevel));

        // Pressing the same elective twice adds it once and shows a message, so the count is 3
        // required + 1 = 4 of 6. Confirming with 4 asks for the 2 missing and leaves the choice
        // system open.
        offered[0].ChooseButton.onClick.Invoke();
        offered[0].ChooseButton.onClick.Invoke();
        Assert.Contains("已经选了这门课啦！", Game.Screen());
        Assert.Equal("已选课程4/6", select.SelectCourseText.text);
        select.Comfirm();
        Assert.Contains("课没有够呢，还需要选2门课", Game.Screen());
        Assert.True(MyComputerPanel.IsSelectCourSystemActive);

        // Choosing the second elective makes 5, and removing the last row takes it back to 4. The
        // short wait lets the list rebuild before the rows are counted.
        offered[1].ChooseButton.onClick.Invoke();
        Rows<MySelectCourse>().Last().RemoveButton.onClick.Invoke();
        Game.Wait(0.1f);
        Assert.Equal("已选课程4/6", select.SelectCourseText.text);
        Assert.Equal(4, Rows<MySelectCourse>().Length);

        // With the other two electives the count reaches 6. Confirm succeeds, and the semester's
        // selection equals the offered courses in their row order.
        offered[1].ChooseButton.onClick.Invoke();
        offered[2].ChooseButton.onClick.Invoke();
        select.Comfirm();
        Game.Wait(1);
        Assert.Equal(offered.Select(o => o.course), SubjectManager.Instance.SelectCourseThisSemester);
        Assert.False(MyComputerPanel.IsSelectCourSystemActive);
        Assert.False(select.gameObject.activeSelf);
    }

    [Fact]
    public void InboxShowsMailAndMarksItRead()
    {
        Begin("01-PipiWorld");
        // The mail is sent before the app opens, so the inbox lists it as unread. The mail is
        // built with its last argument true, and the test expects the ads button in the opened
        // mail.
        InteractiveManager.Instance.SendEmail(new OriginEmail("学生会", "招新", "欢迎加入学生会。", "学生会办公室", EmailType.DeleteByDay, true));
        OpenApp("EmailPanel");
        EmailButton mail = Game.Find<EmailButton>();
        // The list row shows the title followed by 。。。 and an unread dot.
        Assert.Equal("招新。。。", mail.Title.text);
        Assert.True(mail.IsCheckPiont.gameObject.activeSelf);
        Assert.True(InteractiveManager.Instance.CheckUnreadMail());

        // Opening the mail shows its body indented by full-width spaces and marks it read, so
        // CheckUnreadMail turns false.
        mail.GetComponent<Button>().onClick.Invoke();
        EmailTextBox box = Game.Find<EmailTextBox>();
        Assert.Equal("　　欢迎加入学生会。", box.Content.text);
        Assert.Equal("学生会办公室", box.From.text);
        Assert.True(box.AdsButton.gameObject.activeSelf);
        Assert.False(InteractiveManager.Instance.CheckUnreadMail());

        // Closing destroys the panel rather than hiding it, so Find returns null a second later.
        Game.Find<EmailPanel>().ClosePanel();
        Game.Wait(1);
        Assert.Null(Game.Find<EmailPanel>());
    }

    [Fact]
    public void ShopSellsOnlyForEnoughMoney()
    {
        Begin("01-PipiWorld");
        OpenApp("TaoBaoPanel");
        // World 01's shop lists 7 commodities.
        Assert.Equal(7, Rows<CommodityDisplay>().Length);
        DetailBox detail = Show("护眼台灯");
        Assert.Equal("惊爆价：129", detail.Price.text);
        Assert.Equal("效果：找到好书概率+10%", detail.Effect.text);

        // The first press is refused, so starting money is below 129. After GainMoney(100) a
        // purchase leaves 71, so the player started with 100 (100 + 100 - 129 = 71).
        detail.BuyButton.onClick.Invoke();
        Assert.Contains("没有那么多钱啦！", Game.Screen());
        Assert.False(InteractiveManager.Instance.IsCommodityOwn("护眼台灯"));

        Player.Instance.GainMoney(100);
        int rate = InteractiveManager.Instance.FindGoodBookRate;
        // The lamp's effect adds 10 to FindGoodBookRate at once, and the buy button becomes a
        // disabled 已拥有 label.
        detail.BuyButton.onClick.Invoke();
        Assert.True(InteractiveManager.Instance.IsCommodityOwn("护眼台灯"));
        Assert.Equal(71, Player.Instance.GetMoney);
        Assert.Equal(rate + 10, InteractiveManager.Instance.FindGoodBookRate);
        Assert.Equal("已拥有", detail.BuyButton.GetComponentInChildren<Text>().text);
        Assert.False(detail.BuyButton.interactable);
    }

    // ad items need 3 completed ads (the stand-in never completes one); the e-bike needs a redeemed key, which no server here grants
    [Fact]
    public void AdAndKeyItemsAreGrantedOnlyWhenEarned()
    {
        Begin("01-PipiWorld");
        OpenApp("TaoBaoPanel");
        DetailBox detail = Show("轮滑鞋");
        // Ad items show 看广告 on the buy button. A press without TestCompleteNext set leaves the
        // counter at 0/3 and grants nothing.
        Assert.Equal("看广告", detail.BuyButton.GetComponentInChildren<Text>().text);
        detail.BuyButton.onClick.Invoke();
        Game.Wait(1);
        Assert.Equal("0/3次解锁", detail.Price.text);
        Assert.False(InteractiveManager.Instance.IsCommodityOwn("轮滑鞋"));

        // Each press with TestCompleteNext set counts one finished ad. The third press grants the
        // item and stores 1 in PlayerPrefs for it.
        for (int i = 0; i < 3; i++)
        {
            AdUnion.AdUnionVideo.TestCompleteNext = true;
            detail.BuyButton.onClick.Invoke();
            Game.Wait(1);
        }
        Assert.True(InteractiveManager.Instance.IsCommodityOwn("轮滑鞋"));
        Assert.Equal(1, PlayerPrefs.GetInt("看广告兑换成功轮滑鞋"));

        // The e-bike opens the key exchange panel instead of being bought. CheckGift then grants
        // neither the e-bike nor 多肉植物.
        Show("爱尼玛电动车").BuyButton.onClick.Invoke();
        Game.Wait(1);
        Assert.True(Game.Find<ExchangeKeySystem>().gameObject.activeInHierarchy);

        InteractiveManager.Instance.CheckGift();
        Assert.False(InteractiveManager.Instance.IsCommodityOwn("爱尼玛电动车"));
        Assert.False(InteractiveManager.Instance.IsCommodityOwn("多肉植物"));
    }

    [Fact]
    public void LolClientPlaysCasualRankedAndTheDaySixCup()
    {
        Begin("01-PipiWorld");
        OpenApp("LOLLancher");
        // World 01 starts 5 days before the online cup, which SetDay = 6 reaches later. Entering
        // early only shows a message.
        Assert.Contains("距线上赛还有5天", Game.Screen());
        int ap = Timer.Instance.GetActionPoint;
        Game.Find<LOLLancher>().线上赛();
        Game.Wait(1);
        Assert.Contains("现在还没到线上赛的时间了，再等5天吧。", Game.Screen());
        Tap();

        // A ranked match costs 50 action points, shows health 97 and closes the launcher. Two taps
        // then clear what it shows.
        Game.Find<LOLLancher>().排位比赛();
        Game.Wait(3);
        Assert.Equal(ap - 50, Timer.Instance.GetActionPoint);
        Assert.Contains("健康 97", Game.Screen());
        Assert.Null(Game.Find<LOLLancher>());
        Tap();
        Tap();
        // 最强王者 comes with the 王者 rank, not with the first promotion
        bool promoted = false;
        // Each WinPiontGain of 100 points may promote. The loop stops at 王者 or after 13 wins, and
        // after every step the achievement popup must be present exactly when the rank has reached
        // 王者.
        for (int i = 0; i < 13 && InteractiveManager.Instance.lolRank < LOLRank.王者; i++)
        {
            InteractiveManager.Instance.WinPiontGain(100, ref promoted);
            Game.Wait(0.1f);
            Assert.Equal(InteractiveManager.Instance.lolRank >= LOLRank.王者, Game.Find<ShowAchivement>() != null);
        }
        Assert.True(promoted);
        Game.Wait(3);

        // On day 6 the cup pays the rank's enum value times 150. For example, a rank of value 7
        // would pay 7 × 150 = 1050.
        Timer.Instance.SetDay = 6;
        int money = Player.Instance.GetMoney;
        OpenApp("LOLLancher");
        Game.Find<LOLLancher>().线上赛();
        Game.Wait(3);
        Assert.Equal(money + (int)InteractiveManager.Instance.lolRank * 150, Player.Instance.GetMoney);
        Tap();
        Tap();
        // A second entry on the same day is refused.
        OpenApp("LOLLancher");
        Game.Find<LOLLancher>().线上赛();
        Game.Wait(1);
        Assert.Contains("今天的线上赛已经结束了，下次再来吧。", Game.Screen());
    }

    [Fact]
    public void BooksShowMasteryExpectationAndTranscript()
    {
        Begin("01-PipiWorld");
        ChooseCourses();
        InteractiveManager.Instance.OpenMyBookPanel();
        Game.Wait(1);
        // Before any study the first subject shows 0% mastery and 4 credits, and the first row of
        // the semester table is 高等数学. The total grade point is 0, and no year's first grade line
        // is shown.
        SubjectDisplay first = Game.Find<CurrentSemesterPage>().SubjectDisplayList[0];
        Assert.Equal("学科掌握度：0%", first.MasterLevel.text);
        Assert.Equal("4学分", first.Credit.text);
        Assert.Equal("高等数学", Game.Find<ThisSemesterSubjectTable>().ThisSemesterSubjectList[0].GetComponent<Text>().text);
        Assert.Equal("0%", Game.Find<ThisSemesterSubjectTable>().ThisSemesterSubjectList[0].SubjectHandle.text);
        Assert.Equal("各学期总绩点0", Game.Find<SubjectTable>().TotalGradePoint.text);
        Assert.All(Game.Find<SubjectTable>().GetComponentsInChildren<YearGradeDisplay>(true), y => Assert.False(y.TextList[0].gameObject.activeSelf));
    }

    [Fact]
    public void ZCodeProjectFromPractiseToIncome()
    {
        Begin("02-TaldariaWorld");
        NewProjectPanel start = Game.Find<NewProjectPanel>();
        // 编写插件 stays locked while the coding skill is under 100. 练习编程 has no lock and raises the
        // skill to 15.
        start.ShowAction(NewProjectType.编写插件);
        Assert.False(start.NewProjectBtn.interactable);
        Assert.Equal("编程>100时解锁", start.EffectionText.text);
        start.ShowAction(NewProjectType.练习编程);
        start.NewProjectBtn.onClick.Invoke();
        Game.Wait(2);
        Assert.Equal(15, Player.Instance.playerPropertise.GetCodeSkill);
        Tap();
        Tap();

        // 编写脚本 creates the single project in ProjectList. At low completion it can't be published,
        // and coding is refused while the design score is too low.
        start.ShowAction(NewProjectType.编写脚本);
        start.NewProjectBtn.onClick.Invoke();
        Game.Wait(1);
        ZCodeProject project = InteractiveManager.Instance.ProjectList.Single();
        Unpubnishment work = Game.Find<Unpubnishment>();
        Assert.Equal("完成度低，不可发布", work.ProgramStat.text);
        work.CodeBtnClick();
        Game.Wait(1);
        Assert.Contains("设计分太低了，现在写代码也没啥用。", Game.Screen());
        Tap();
        Tap();
        // A second script project is refused while this one is unpublished.
        start.DoAction(NewProjectType.编写脚本);
        Game.Wait(1);
        Assert.Contains("还有尚未完成发布的项目呢", Game.Screen());
        Tap();

        int ap = Timer.Instance.GetActionPoint;
        // Five design clicks keep only 4 actions in ActionList. DoProcess then spends 80 points,
        // 20 per action, and the design score becomes 4 times the project's efficiency.
        for (int i = 0; i < 5; i++)
        {
            work.DesignBtnClick();
        }
        Assert.Equal(4, work.ActionList.Count);
        work.DoProcess();
        Game.Wait(2);
        Assert.Equal(ap - 80, Timer.Instance.GetActionPoint);
        Assert.Equal(4 * project.GetDesignPointIncreaseEfficiency, (int)project.GetDesignPoint);
        Tap();
        Tap();

        // 100 design actions through DoProgramAction bypass the panel, and SetThis refreshes it so
        // the publish button shows. One Step lets the publish take effect before the state is
        // read.
        InteractiveManager.Instance.DoProgramAction(project, Enumerable.Repeat(ProgramAction.设计, 100).ToList());
        work.SetThis(project);
        Assert.True(work.PublishBtn.gameObject.activeSelf);
        work.Publish();
        EngineHost.Step();
        Assert.Equal(ZCodeProjectStat.Pulishment, project.GetZCodeProjectStat);
        Assert.True(Game.Find<Afterpubnishment>() != null);
        Assert.Equal("状态：已发布", Game.Find<SingleProject>().ProjectStat.text);

        // Each SentProjectIncomeMessage counts one day of downloads, which equal the day's total
        // for this single project, and adds a 数据助手 message. Ten more calls bring the project to
        // day 11 after publishing.
        InteractiveManager.Instance.SentProjectIncomeMessage();
        Assert.True(project.GetTotalDownload > 0);
        Assert.Equal(project.GetTotalDownload, InteractiveManager.Instance.GetTodayTotalDownload);
        Assert.Equal("数据助手", ((System.Xml.XmlElement)InteractiveManager.Instance.MessagesToday.Last().ChattingXmlText).GetAttribute("CharacterName"));
        // the daily share falls day by day after the publishing
        int first = project.GetLastDayDownload;
        for (int i = 0; i < 10; i++)
        {
            InteractiveManager.Instance.SentProjectIncomeMessage();
        }
        Assert.Equal(11, project.GetDayAfterPublish);
        Assert.True(project.GetLastDayDownload < first);
    }

    // year 4: a thesis topic instead of courses, then its three steps once a day
    [Fact]
    public void ThesisTopicThenThesisSteps()
    {
        Begin("03-FeifeiWorld");
        ChooseCourses();
        // NextSchoolYear runs three times to reach year 4, with courses chosen in years 2 and 3.
        // In year 4 the choice system opens again, this time for a thesis topic.
        for (int year = 2; year <= 4; year++)
        {
            GameManager.Instance.NextSchoolYear();
            Game.Wait(1);
            Tap();
            Tap();
            if (year < 4)
            {
                ChooseCourses();
            }
        }
        Assert.True(MyComputerPanel.IsSelectCourSystemActive);
        InteractiveManager.Instance.OpenThesisPanel();
        Game.Wait(1);
        // The thesis panel is refused until a topic is confirmed.
        Assert.Contains("论文还没选呢，先选论文吧。", Game.Screen());
        Tap();

        ThesisButton[] topics = Rows<ThesisButton>();
        Assert.Equal(new[] { "高校学生会组织管理研究", "大学生志愿服务现状调查" }, topics.Select(t => t.ThesisTitle.text));
        // Picking the second of the two topics shows its keywords. Confirming closes the topic
        // panel and the choice system.
        topics[1].btn.onClick.Invoke();
        LunWenDetailPanel detail = Game.Find<LunWenDetailPanel>();
        Assert.Equal("关键词：志愿服务；调查", detail.Keywords.text);
        detail.OpenDeterminThesisPanel();
        detail.Comfirm();
        Game.Wait(1);
        Assert.Null(Game.Find<XuanLunWenPanel>());
        Assert.False(MyComputerPanel.IsSelectCourSystemActive);

        InteractiveManager.Instance.OpenThesisPanel();
        Game.Wait(0.1f);
        Assert.Equal("大学生志愿服务现状调查", Game.Find<ThesisInfo>().ThesisTitle.text);
        // The steps are found as siblings under the plan's parent. Arranging step 0 twice and step
        // 1 once gives 3/6. Removing entry 1, the second step 0, leaves one of each at 20 points,
        // 40 in all, so both collected info and analysis rise and the panel closes.
        ThesisProcess[] steps = Game.Find<CurrentArrangeThesisAction>().transform.parent.GetComponentsInChildren<ThesisProcess>();
        steps[0].ArrangeThisAction();
        steps[0].ArrangeThisAction();
        steps[1].ArrangeThisAction();
        CurrentArrangeThesisAction plan = Game.Find<CurrentArrangeThesisAction>();
        Assert.Equal("今日已安排：3/6", plan.DisplayText.text);
        plan.ArrangeThesisActionList[1].ReMoveThis();
        Assert.Equal("行动力消耗：40", plan.ActionPointConsum.text);
        int ap = Timer.Instance.GetActionPoint;
        plan.StudyBeggin();
        Game.Wait(2);
        Assert.Equal(ap - 40, Timer.Instance.GetActionPoint);
        Assert.True(SubjectManager.Instance.selectedThesis.GetCollectInfo > 0);
        Assert.True(SubjectManager.Instance.selectedThesis.GetAnalysis > 0);
        Assert.False(InteractiveManager.Instance.ThesisPanel.activeSelf);
    }

    [Fact]
    public void LibraryRecordShowsBooksRead()
    {
        Begin("01-PipiWorld");
        // Five 科普读物 books count in both the total and the popular-science count and earn the 小有所学
        // title. With a 0% good-book rate, all 20 FindBooks calls give 一般.
        for (int i = 0; i < 5; i++)
        {
            InteractiveManager.Instance.ReadABook(BookType.科普读物);
        }
        OpenApp("LibrarySystem");
        LibrarySystem library = Game.Find<LibrarySystem>();
        Assert.Equal("总阅读图书数量：5", library.TotalBorrowBookNum.text);
        Assert.Equal("科普类图书阅读数量：5", library.PopularScienceBookNum.text);
        Assert.Equal("小有所学", library.Achivement.text);
        Assert.Contains("当前找到好书的概率：0%", Game.Screen());
        Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(BookLevel.一般, InteractiveManager.Instance.FindBooks()));
        library.ClosePanel();
        Game.Wait(1);
        Assert.Null(Game.Find<LibrarySystem>());
    }

    // up to 6 sessions of 20 AP; mastery rises; once a day; blocked before the courses are chosen
    [Fact]
    public void StudyPlanRunsOnceADay()
    {
        Begin("01-PipiWorld");
        InteractiveManager.Instance.OpenMyBookPanel();
        Game.Wait(1);
        // Studying is refused before courses are chosen, and the book panel stays closed.
        Assert.Contains("课还没选好呢，怎么学习啊。", Game.Screen());
        Assert.False(InteractiveManager.Instance.MyBookPanel.activeSelf);
        Tap();
        ChooseCourses();

        InteractiveManager.Instance.OpenMyBookPanel();
        Game.Wait(1);
        ArrangeSubject[] rows = Rows<ArrangeSubject>();
        Assert.Equal(6, rows.Length);
        CurrentArrangeSubjects plan = Game.Find<MyBooks>().currentArrangeSubjects;
        // Seven presses cycle over the 6 rows. The seventh press, on rows[0] again, is refused
        // because the day is full, and with 6 entries the burden shows 很重.
        for (int i = 0; i < 7; i++)
        {
            rows[i % 6].ArrangeThisSubjectButton.onClick.Invoke();
        }
        Assert.Contains("今天的安排已经满啦。", Game.Screen());
        Assert.Equal("学习负担：很重", plan.StudyBurdenText.text);
        // Removing the first entry twice leaves 4 sessions, 4 × 20 = 80 action points. The asserts
        // show the removed entries were those of rows[0] and rows[1]: rows[2]'s subject gains
        // mastery while rows[0]'s stays at 0.
        plan.ArrangeSubjectDisplayList[0].RemoveThis();
        plan.ArrangeSubjectDisplayList[0].RemoveThis();
        Assert.Equal("今日已安排：4/6", plan.DisplayText.text);
        Assert.Equal("行动力消耗：80", plan.ActionPointConsum.text);

        int ap = Timer.Instance.GetActionPoint;
        Subject maths = rows[2].ThisSubject;
        plan.StudyBeggin();
        Game.Wait(2);
        Assert.Equal(ap - 80, Timer.Instance.GetActionPoint);
        Assert.True(maths.GetMasteryLevel > 0);
        Assert.Equal(0, rows[0].ThisSubject.GetMasteryLevel);
        Assert.False(InteractiveManager.Instance.MyBookPanel.activeSelf);
        // A second after the panel closes, the burden comment for 4 sessions appears.
        Game.Wait(1);
        Assert.Contains("今天的学习量刚刚好。", Game.Screen());
        Tap();
        Tap();

        // Reopening the same day, arranging and starting again is refused, and no action points
        // are spent.
        InteractiveManager.Instance.OpenMyBookPanel();
        Game.Wait(1);
        Rows<ArrangeSubject>()[0].ArrangeThisSubjectButton.onClick.Invoke();
        Game.Find<MyBooks>().currentArrangeSubjects.StudyBeggin();
        Assert.Contains("今天的安排已经完成了，先去做点其它的事情吧~", Game.Screen());
        Assert.Equal(ap - 80, Timer.Instance.GetActionPoint);
    }

    /// <summary>
    /// Starts the world, lets 3 s of game time pass and taps once, so every test begins after the
    /// same opening steps.
    /// </summary>
    static void Begin(string scene)
    {
        Game.Start(scene);
        Game.Wait(3);
        Tap();
    }

    /// <summary>
    /// Clicks the origin, steps one frame so the click is handled, then lets 1 s pass.
    /// </summary>
    static void Tap()
    {
        Input.Click(Vector3.zero);
        EngineHost.Step();
        Game.Wait(1);
    }

    /// <summary>
    /// Opens an app by name through the computer panel and waits 1 s for it to show.
    /// </summary>
    static void OpenApp(string app)
    {
        Game.Find<MyComputerPanel>().OpenApp(app);
        Game.Wait(1);
    }

    /// <summary>
    /// The tests index this array by position, so they depend on the order FindObjectsOfType
    /// returns.
    /// </summary>
    static T[] Rows<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    /// <summary>
    /// Presses every offered course's choose button, confirms and waits a second. In the worlds
    /// used this makes enough courses for confirm to succeed.
    /// </summary>
    static void ChooseCourses()
    {
        foreach (SelectCourseDisplay offered in Rows<SelectCourseDisplay>())
        {
            offered.ChooseButton.onClick.Invoke();
        }
        Game.Find<SelcectCourseSystem>().Comfirm();
        Game.Wait(1);
    }

    /// <summary>
    /// Single throws unless exactly one row carries that name. Pressing the row's button opens the
    /// DetailBox that is returned.
    /// </summary>
    static DetailBox Show(string commodity)
    {
        Rows<CommodityDisplay>().Single(c => c.CommodityName.text == commodity).button.onClick.Invoke();
        return Game.Find<DetailBox>();
    }
}
