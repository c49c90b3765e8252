/*
 * Drives the student union office of one world scene end to end through Game, Input and the game's
 * managers, checking panels, screen text and stats after each step. Each fact starts a fresh run
 * with Start or Begin, moves time on with Timer.Instance.DayPass or the end-of-day flow, and calls
 * Game.Wait so coroutines and animations settle before Game.Screen is read. Shared helpers read
 * the office's StudentInformation through GameManager, open a named task's paper, list the class
 * teacher's messages for the day, read achievements from a private saver field, and tap or press
 * UI. Order matters: a panel must be opened and waited on before its text or objects are queried.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class OfficeTests
{
    /// <summary>
    /// Info is re-read through GameManager on every access, so after each Game.Start it follows the
    /// new run's office state instead of holding the old one.
    /// </summary>
    static StudentInformation Info => GameManager.Instance.officeManager.studentInformation;

    [Fact]
    public void TheOfficeDoorOpensTheTableWithRankContributionAndTodaysTasks()
    {
        InteractiveManager ui = Begin();
        ui.OpenMap();
        Game.Wait(1);
        // Clicking the office icon selects it on the map; GoToPlace then travels to the selected
        // place.
        Object.FindObjectsOfType<PlaceIcon>().First(p => p.PlaceName == "学生会").OnPointerClick(null);
        Game.Find<MapApp>().GoToPlace();
        Game.Wait(2);
        Assert.Equal("学生会", PlaceManager.Instance.CurrentGameScene.PlaceName);
        // A first tap at x 2 after arriving leaves the panel closed, as the next assert shows;
        // only the second tap opens the table.
        Tap(2);
        Game.Wait(3);
        Assert.False(ui.StudentUnionPanel.activeSelf);
        Tap(2);
        Game.Wait(1);
        Assert.True(ui.StudentUnionPanel.activeSelf);
        string screen = Game.Screen();
        // On day one the table shows the lowest rank, zero contribution, contacts and tasks, and
        // the first-day hint.
        foreach (string line in new[] { "级别：普通部员", "贡献值：0", "人脉：0", "今日剩余工作：0", "剩余紧急工作：0", "第一天来学生会办公室呢，和大家打个招呼吧。。" })
        {
            Assert.Contains(line, screen);
        }
        // The dialogue area holds two portraits on the first day, the people to greet.
        Assert.Equal(2, Portraits().Length);
        // Ending the day and tapping at x 0 confirms it; the panel closes and the timer reaches
        // day 2.
        ui.EndDay();
        Game.Wait(1);
        Tap(0);
        Game.Wait(2);
        Assert.False(ui.StudentUnionPanel.activeSelf);
        Assert.Equal(2, Timer.Instance.GetDay);
    }

    [Fact]
    public void TodaysTasksAreTheDaysFixedOnesAndOneRandom()
    {
        Start();
        // On the first day after the start, today's list holds only one random task.
        Timer.Instance.DayPass();
        Assert.Single(Info.TodayTaskList);
        Assert.Equal(TaskType.Random, Info.TodayTaskList[0].task.GetTaskType);
        // One more day brings the day's fixed task first, plus a random one, and flags an urgent
        // task.
        Timer.Instance.DayPass();
        Assert.Equal(2, Info.TodayTaskList.Count);
        Assert.Equal("校运动会即将开始", Info.TodayTaskList[0].task.GetTaskName);
        Assert.True(Info.TodayHasURgent);
        InteractiveManager.Instance.OpenStudentUnionPanel();
        Game.Wait(1);
        Assert.Contains("今日剩余工作：2", Game.Screen());
        Assert.Contains("看看工作榜上有什么能够帮上忙的工作吧。", Game.Screen());
        InteractiveManager.Instance.ClosenStudentUnionPanel();

        // the urgent task left undone: the teacher writes, and a promotion waits a day; contacts add to contribution daily
        Info.GainContribution(200);
        Info.GainPeopleRelationship(3);
        Timer.Instance.DayPass();
        // 200 gained plus 3 contacts converted at the day change gives 203.
        Assert.Equal(203, Info.Contribution);
        Assert.True(Info.YestodayUrgentNoFinish);
        // The contribution is past the first threshold, yet the rank stays because the urgent task
        // was left undone.
        Assert.Equal(StudentUnionClass.普通部员, Info.UnionClass);
        // Either message is accepted, since the new day may or may not carry another urgent task.
        Assert.Contains(TeacherMessages(), m => m == "普通未完成紧急事件" || m == "未完成紧急事件后有紧急事件");
        Timer.Instance.DayPass();
        // The held-back promotion lands the next day only if the unfinished-urgent flag has
        // cleared.
        Assert.Equal(Info.YestodayUrgentNoFinish ? StudentUnionClass.普通部员 : StudentUnionClass.干事, Info.UnionClass);
    }

    [Fact]
    public void TheClassTeacherWritesOnWeChatOnDayOne()
    {
        Start();
        // A fresh start holds exactly one message from the class teacher, the start-of-term one.
        Assert.Equal(new[] { "刚开学" }, TeacherMessages());
        Character teacher = CharacterManager.Instance.GetCharacter("班主任");
        int favour = teacher.relationshipAndFavorite.GetFavoriteDegree;
        InteractiveManager.Instance.OpenWeChat();
        Game.Wait(1);
        InteractiveManager.Instance.phonePanel.OpenWeChatThoughIcon();
        Game.Wait(1);
        Object.FindObjectsOfType<WeChatConversation>().First(c => c.CharacterName.text == "班主任").btn.onClick.Invoke();
        Game.Wait(3);
        Assert.Contains("有工作会发布在办公室的工作板上，记得常去看看。", Game.Screen());
        // The first button in the input area brings up the reply options; the second option is
        // then chosen.
        Game.Find<WeChatInputArea>().GetComponentsInChildren<Button>()[0].onClick.Invoke();
        Game.Wait(1);
        Object.FindObjectsOfType<ResponeOption>()[1].GetComponentInChildren<Button>().onClick.Invoke();
        Game.Wait(3);
        Assert.Contains("心意老师领了，好好工作就行。", Game.Screen());
        // After that reply money is 50 and favour with the teacher has risen by 5.
        Assert.Equal(50, Player.Instance.GetMoney);
        Assert.Equal(favour + 5, teacher.relationshipAndFavorite.GetFavoriteDegree);
    }

    [Fact]
    public void OfficeChatsBranchIntoRewards()
    {
        Start();
        Character acheng = CharacterManager.Instance.GetCharacter("阿成");
        int favour = acheng.relationshipAndFavorite.GetFavoriteDegree;
        InteractiveManager.Instance.OpenStudentUnionPanel();
        Game.Wait(0.1f);
        // Pressing the first portrait starts that person's greeting; taps at x 0 step through its
        // lines until the reply option appears.
        Press(Portraits()[0]);
        Game.Wait(2);
        Assert.Contains("你好，我是体育部的阿成。", Game.Screen());
        Assert.Contains("体育部", Game.Screen());
        Tap(0);
        Game.Wait(1);
        Assert.Contains("以后多多关照！", Game.Screen());
        Tap(0);
        Game.Wait(1);
        OfficeDialogueOption option = Object.FindObjectOfType<OfficeDialogueOption>();
        Assert.Equal("你好，我是菲菲", option.OptionContent.text);
        Press(option);
        Game.Wait(2);
        Assert.Contains("有什么体力活尽管找我。", Game.Screen());
        Tap(0);
        Game.Wait(1);
        Tap(0);
        Game.Wait(1);
        // Once the chat ends, its box is gone, favour has risen by 5, the portrait has left the
        // area and the chat is recorded once for today.
        Assert.Null(Object.FindObjectOfType<OfficeDialogueBox>());
        Assert.Equal(favour + 5, acheng.relationshipAndFavorite.GetFavoriteDegree);
        Assert.Single(Portraits());
        Assert.Single(Info.TodayDialogueList);
    }

    [Fact]
    public void AChatCanAddAWorkThatPaysTheCharactersBonus()
    {
        Start();
        Character acheng = CharacterManager.Instance.GetCharacter("阿成");
        // A rate of 1 makes the character's request chat certain to appear on the next day.
        acheng.SendMessageRate = 1;
        Timer.Instance.DayPass();
        int favour = acheng.relationshipAndFavorite.GetFavoriteDegree;
        InteractiveManager.Instance.OpenStudentUnionPanel();
        Game.Wait(1);
        // A tap at x 0 clears the panel's opening line before the portrait is pressed.
        Tap(0);
        Game.Wait(1);
        Press(Portraits()[0]);
        Game.Wait(2);
        Assert.Contains("菲菲，运动会人手不够，能帮个忙吗？", Game.Screen());
        Tap(0);
        Game.Wait(1);
        Press(Object.FindObjectOfType<OfficeDialogueOption>());
        Game.Wait(2);
        Tap(0);
        Game.Wait(2);
        // Accepting the request adds a work to the board, announced in the chat.
        Assert.Contains("（工作板上新增了一项工作）", Game.Screen());
        Tap(0);
        Game.Wait(1);
        // [^1] reads the list's last entry, where the new work is appended.
        Assert.Equal("运动会场地布置", Info.TodayTaskList[^1].task.GetTaskName);

        DoWork("运动会场地布置");
        Assert.Contains("帮阿成布置运动会场地。", Game.Screen());
        Assert.Contains("行动力：30", Game.Screen());
        int ap = Timer.Instance.GetActionPoint;
        // The paper's button charges the 30 action points at once, before any wait.
        Object.FindObjectOfType<WorkDetail>().Btn.onClick.Invoke();
        Assert.Equal(ap - 30, Timer.Instance.GetActionPoint);
        Game.Wait(3);
        Tap(0);
        Game.Wait(2);
        string screen = Game.Screen();
        // Reward: 40 contribution at a 1x bonus, 50 cash bringing money to 350, and 8 favour for
        // the asking character.
        Assert.Contains("贡献值+40(加成1倍)", screen);
        Assert.Contains("现金+50", screen);
        Assert.Contains("与阿成好感度+8", screen);
        Assert.Contains("实在是太感谢了！多亏有你。", screen);
        Assert.Equal(40, Info.Contribution);
        Assert.Equal(350, Player.Instance.GetMoney);
        Assert.Equal(favour + 8, acheng.relationshipAndFavorite.GetFavoriteDegree);
        Tap(0);
        Game.Wait(1);
        Assert.Null(Object.FindObjectOfType<WorkPanel>());
        // Finished work leaves today's list, and the work panel is closed.
        Assert.DoesNotContain(Info.TodayTaskList, t => t.task.GetTaskName == "运动会场地布置");
    }

    [Fact]
    public void AUnionTaskCostsActionHealthAndMoodAndNeedsEnoughActionPoints()
    {
        Start();
        Timer.Instance.DayPass();
        Timer.Instance.DayPass();
        InteractiveManager.Instance.OpenStudentUnionPanel();
        float health = Player.Instance.playerPropertise.GetHealth;
        // With 120 points spent, the 40-point task is refused and both tasks stay on the list.
        Timer.Instance.ActionPointComsume(120);
        DoWork("校运动会即将开始");
        Assert.Contains("好游快爆诚邀校园大使", Game.Screen());
        Object.FindObjectOfType<WorkDetail>().Btn.onClick.Invoke();
        Game.Wait(0.5f);
        Assert.Contains("行动力不足啦。", Game.Screen());
        Assert.Equal(2, Info.TodayTaskList.Count);

        // After a full recovery the same open WorkDetail button is pressed again and the task
        // runs.
        Timer.Instance.ActionPointRecoverAll();
        int ap = Timer.Instance.GetActionPoint;
        Object.FindObjectOfType<WorkDetail>().Btn.onClick.Invoke();
        Game.Wait(3);
        Assert.Contains("好游快爆真是个好平台，如果以后我也能在里面工作就好啦。", Game.Screen());
        Tap(0);
        Game.Wait(2);
        Assert.Contains("贡献值+50(加成1倍)", Game.Screen());
        // The task costs 40 action points and 1 health.
        Assert.Equal(ap - 40, Timer.Instance.GetActionPoint);
        Assert.Equal(health - 1, Player.Instance.playerPropertise.GetHealth);
        Assert.Equal(50, Info.Contribution);
        Assert.DoesNotContain(Info.TodayTaskList, t => t.task.GetTaskName == "校运动会即将开始");

        // a task's 智商 raises 智商, and its efficiency reads the attribute the task names
        PlayerPropertise stats = Player.Instance.playerPropertise;
        float wisdom = stats.GetWisdom;
        // Each effect string pairs an attribute with its amount, so "智商：3" adds 3 to wisdom.
        GameManager.Instance.DoTaskEffect("智商：3", 角色属性名.智商);
        GameManager.Instance.DoTaskEffect("记忆力：6", 角色属性名.记忆力);
        Assert.Equal(wisdom + 3, stats.GetWisdom);
        // Efficiency is the displayed value to the power 0.55 over 10, compared to 3 decimals; a
        // displayed 100 gives 100^0.55 ≈ 12.59, so about 1.259.
        Assert.Equal(Math.Pow(stats.GetDisplayWisdom, 0.55) / 10, GameManager.Instance.GetPropertiseEfficiency(角色属性名.智商), 3);
        Assert.Equal(Math.Pow(stats.GetDisplayMenmery, 0.55) / 10, GameManager.Instance.GetPropertiseEfficiency(角色属性名.记忆力), 3);
    }

    [Fact]
    public void APromotionShowsTheCongratulationAndTheNextRank()
    {
        Start();
        // 101 contribution is enough to reach the next rank after one day change.
        Info.GainContribution(101);
        Timer.Instance.DayPass();
        Assert.Equal(StudentUnionClass.干事, Info.UnionClass);
        Assert.Contains(TeacherMessages(), m => m == "普通升职" || m == "晋升后紧急事件");
        float charm = Player.Instance.playerPropertise.GetCharm;
        InteractiveManager.Instance.OpenStudentUnionPanel();
        Game.Wait(1);
        Assert.Contains("恭喜你晋升了，你从“普通部员”晋升成为了“干事”", Game.Screen());
        // Charm has risen by 25 when the congratulation shows, and AfterPromoted is cleared by
        // then.
        Assert.Equal(charm + 25, Player.Instance.playerPropertise.GetCharm);
        Assert.False(Info.AfterPromoted);
        Tap(0);
        Game.Wait(1);
        // Tapping past the congratulation leaves no work panel open.
        Assert.Null(Object.FindObjectOfType<WorkPanel>());

        Game.Find<OfficeTable>().OpenStudentInfo();
        Game.Wait(1);
        Assert.Contains("级别：干事", Game.Screen());
        // The info panel names the next rank and its 400 contribution threshold.
        Assert.Contains("2、下一级别:副部长，需要贡献值400", Game.Screen());
        Game.Find<StudentInfoPanel>().ShowOut();
        Game.Wait(1);
        Assert.Null(Object.FindObjectOfType<WorkPanel>());
    }

    [Fact]
    public void TopRanksGiveTheirAchievementsAndTheTopStops()
    {
        Start();
        foreach (string rank in new[] { "干事", "副部长", "部长", "副会长", "会长" })
        {
            // Tops contribution up to one above the next threshold; holding 150 with a threshold
            // of 400 adds 251, leaving 401.
            Info.GainContribution(Info.GetNextClassContribution() + 1 - Info.Contribution);
            // Waits up to five days, stopping once the rank's name matches, so a held-back
            // promotion can land.
            for (int day = 0; day < 5 && Info.UnionClass.ToString() != rank; day++)
            {
                Timer.Instance.DayPass();
            }
            InteractiveManager.Instance.OpenStudentUnionPanel();
            Game.Wait(1);
            Assert.Contains("晋升成为了“" + rank + "”", Game.Screen());
            // The helper achievement is active from vice president up; the president achievement
            // only at president.
            Assert.Equal(rank == "副会长" || rank == "会长", Achieved("得力助手"));
            Assert.Equal(rank == "会长", Achieved("会长你好"));
            Tap(0);
            Game.Wait(1);
            InteractiveManager.Instance.ClosenStudentUnionPanel();
        }
        // At the top rank even 10000 more contribution neither promotes nor sets AfterPromoted.
        Info.GainContribution(10000);
        Timer.Instance.DayPass();
        Timer.Instance.DayPass();
        Assert.Equal(StudentUnionClass.会长, Info.UnionClass);
        Assert.False(Info.AfterPromoted);
        InteractiveManager.Instance.OpenStudentUnionPanel();
        Game.Find<OfficeTable>().OpenStudentInfo();
        Game.Wait(1);
        Assert.Contains("2、你已经是学生会里最高级别。", Game.Screen());
    }

    [Fact]
    public void MakeUpWithOwnedCosmeticsOncePerDay()
    {
        Start();
        InteractiveManager ui = InteractiveManager.Instance;
        Assert.Contains("今日未化妆", Game.Screen());
        ui.OpenCosmeticPanel();
        Game.Wait(1);
        CosmeticPanel panel = Game.Find<CosmeticPanel>();
        Assert.Contains("今天该画个什么妆好呢。。。。", Game.Screen());
        // The lipstick slot shows its +5 charm effect; the eye cream slot is marked as not owned.
        Assert.Equal("效果:魅力+5", panel.口红.CosmeticEffect.text);
        Assert.True(panel.眼霜.DontHave.activeSelf);
        // Starting with nothing selected is refused with a prompt.
        panel.BegginToCosmeta();
        Assert.Contains("请先选择至少一样化妆品！", Game.Screen());
        // Selecting toggles: first press shows a cost of 10, second unselects back to 0, third
        // selects again.
        panel.口红.SelectThisCosmetic();
        Assert.Equal("10", panel.selectCosmeticDisplay.ActionPointConsum.text);
        Assert.Contains("就用这支魅可吧，日常够用了。", Game.Screen());
        panel.口红.SelectThisCosmetic();
        Assert.Equal("0", panel.selectCosmeticDisplay.ActionPointConsum.text);
        Assert.Contains("不用这个化妆品也行，省得麻烦。", Game.Screen());
        panel.口红.SelectThisCosmetic();
        float charm = Player.Instance.playerPropertise.GetCharm;
        panel.BegginToCosmeta();
        Game.Wait(2);
        Assert.False(panel.gameObject.activeSelf);
        // The make-up charges its action points, adds 5 charm and closes the panel; the table then
        // shows it is done today.
        Assert.Equal(140, Timer.Instance.GetActionPoint);
        Assert.Equal(charm + 5, Player.Instance.playerPropertise.GetCharm);
        Assert.Contains("今日已化妆", Game.Screen());

        ui.EndDay();
        Game.Wait(1);
        Tap(0);
        Game.Wait(2);
        Assert.Contains("今日未化妆", Game.Screen());
        // Bought cosmetics fill their slots by type, replacing what the slot showed before.
        ui.BuyCosmetic("雅诗兰黛");
        ui.BuyCosmetic("迪奥");
        ui.OpenCosmeticPanel();
        Game.Wait(1);
        Assert.Equal("迪奥", panel.口红.CosmeticName.text);
        Assert.Equal("雅诗兰黛", panel.眼霜.CosmeticName.text);
        // what was bought is still there after Continue
        ui.EndDay();
        Game.Wait(1);
        Tap(0);
        Game.Wait(2);
        // keep: true reloads the scene on the kept save, so the owned cosmetics, two here, are
        // still listed.
        Game.Start("03-FeifeiWorld", keep: true);
        Game.Wait(3);
        InteractiveManager.Instance.OpenCosmeticPanel();
        Game.Wait(1);
        Assert.Equal("迪奥", Game.Find<CosmeticPanel>().口红.CosmeticName.text);
        Assert.Equal(2, InteractiveManager.Instance.MyCosmetics.Count);
    }

    static void Start()
    {
        // Loads the scene anew and gives it three seconds to start up.
        Game.Start("03-FeifeiWorld");
        Game.Wait(3);
    }

    // A new run at its first morning: courses chosen, the day's messages read, the desk left for the dormitory.
    static InteractiveManager Begin()
    {
        Start();
        SelcectCourseSystem courses = Game.Find<SelcectCourseSystem>();
        // Picks the first three offered courses and confirms them.
        foreach (SelectCourseDisplay course in courses.SelectCoursePanel.Content.GetComponentsInChildren<SelectCourseDisplay>().Take(3))
        {
            course.ChooseButton.onClick.Invoke();
        }
        courses.Comfirm();
        // Every message of the day is marked as checked before the table panel is closed.
        InteractiveManager.Instance.MessagesToday.ForEach(m => m.ChatMessageIsCheck = true);
        InteractiveManager.Instance.CloseMyTablePanel();
        Game.Wait(1);
        return InteractiveManager.Instance;
    }

    // Opens the work board and the named task's paper.
    static void DoWork(string task)
    {
        Game.Find<OfficeTable>().OpenWorkPanel();
        Game.Wait(0.5f);
        // Single throws unless exactly one paper carries the named task.
        WorkPaper paper = Object.FindObjectsOfType<WorkPaper>().Single(p => p.displayTask.task.GetTaskName == task);
        Press(paper);
        Game.Wait(0.5f);
    }

    static string[] TeacherMessages()
    {
        // Casts each message's text to an XML element, keeps those whose CharacterName attribute
        // is the class teacher, and returns their DiaogueName attributes in order.
        return InteractiveManager.Instance.MessagesToday.Select(m => (System.Xml.XmlElement)m.ChattingXmlText)
            .Where(e => e.GetAttribute("CharacterName") == "班主任").Select(e => e.GetAttribute("DiaogueName")).ToArray();
    }

    static bool Achieved(string name)
    {
        // The saver is a private field read through Game.Get; an achievement counts only if it has
        // that name, belongs to MainCharacterName.Feifei and is active.
        AchivementSaver saver = (AchivementSaver)Game.Get(AchivementSystem.Instance, "saver");
        return saver.AchivementList.Exists(a => a.AchivementName == name && a.AchivementBelongTo == MainCharacterName.Feifei && a.AchivementActiveself);
    }

    static CharacterPortrait[] Portraits()
    {
        return Game.Find<DialogueArea>().GetComponentsInChildren<CharacterPortrait>();
    }

    static void Press(Component c)
    {
        // Invokes the component's Button directly, then waits 0.1 s for the click to take effect.
        c.GetComponent<Button>().onClick.Invoke();
        Game.Wait(0.1f);
    }

    static void Tap(float x)
    {
        // Clicks the screen at (x, 0, 0); x picks where the tap lands, and the game responds
        // differently to 0 and 2 here.
        Input.Click(new Vector3(x, 0, 0));
        Game.Wait(0.1f);
    }
}
