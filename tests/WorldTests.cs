/*
 * Tests of a whole run's day cycle: the first morning of each world, saving at the end of a day
 * and resuming from that save, and walking by tapping. They also cover the desk's exit rules,
 * sleeping, the exam or defence day, morning growth, a new school year, leaving to the menu, the
 * HUD, sound settings and the action-point ad. Most tests start through Begin, which chooses
 * courses, marks the day's messages read and closes the desk panel. The desk refuses to close
 * until both of those are done, so that order is required. Tap clicks at a world x position, and
 * Sleep ends the day and taps away the day card. Because tests read money and action points as
 * exact numbers, they rely on a fresh run holding 100 money and 150 action points on day 1, as the
 * first test checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class WorldTests
{
    /// <summary>
    /// World x positions in the dormitory where tapping reaches the bed and the desk.
    /// </summary>
    const float Bed = 2.5f;
    const float Desk = -1f;

    [Theory]
    [InlineData("01-PipiWorld", "先用电脑选课吧")]
    [InlineData("02-TaldariaWorld", "大学第一天，全都是新东西")]
    [InlineData("03-FeifeiWorld", "画个淡妆然后到处看看有啥新玩意吧")]
    public void FreshRunSetsUpTheHeroAndSaysTheFirstLine(string scene, string firstLine)
    {
        Game.Start(scene);
        Game.Wait(3);
        Assert.Contains(firstLine, Game.Screen());
        // Every world starts with 100 money, 150 action points, day 1, a mother character and this
        // semester's subjects. Only 03-FeifeiWorld has an office manager. A save flag of 0 means
        // there is no run to continue yet.
        Assert.Equal(100, Player.Instance.GetMoney);
        Assert.Equal(150, Timer.Instance.GetActionPoint);
        Assert.Equal(1, Timer.Instance.GetDay);
        Assert.NotNull(CharacterManager.Instance.GetCharacter("妈妈"));
        Assert.NotEmpty(SubjectManager.Instance.SemesterSubjectList);
        Assert.Equal(scene == "03-FeifeiWorld", GameManager.Instance.officeManager != null);
        Assert.Equal(0, PlayerPrefs.GetInt("有存档3.0"));
    }

    [Theory]
    [InlineData("01-PipiWorld")]
    [InlineData("02-TaldariaWorld")]
    [InlineData("03-FeifeiWorld")]
    public void ANewRunResumesFromTheEndOfDaySave(string scene)
    {
        Begin(scene);
        Player.Instance.SpendMoney(30);
        RelationshipAndFavorite mama = CharacterManager.Instance.GetCharacter("妈妈").relationshipAndFavorite;
        mama.FavoriteDegreeIncreaseAndNoDisplay(7);
        int favour = mama.GetFavoriteDegree;
        InteractiveManager.Instance.FindGoodBookRateIncrease(10);
        InteractiveManager.Instance.ReadABook(BookType.科普读物);
        // Sleeping is what writes the save, so Game.Start with keep set reloads from it. The run
        // resumes on day 2 with 100 - 30 = 70 money.
        Sleep();
        Game.Start(scene, keep: true);
        Game.Wait(2);
        Assert.Contains("好像做了一个梦", Game.Screen());
        Assert.Equal(2, Timer.Instance.GetDay);
        Assert.Equal(70, Player.Instance.GetMoney);
        // ChooseCourses picks three courses, so three are restored, along with the mother contact,
        // her raised favour, the book rate of 10 and one popular-science borrowing.
        Assert.Equal(3, SubjectManager.Instance.SelectCourseThisSemester.Count);
        Assert.Contains(InteractiveManager.Instance.MailList, c => c.GetCharacterName == "妈妈");
        Assert.Equal(favour, CharacterManager.Instance.GetCharacter("妈妈").relationshipAndFavorite.GetFavoriteDegree);
        Assert.Equal(10, InteractiveManager.Instance.FindGoodBookRate);
        Assert.Equal(1, InteractiveManager.Instance.borrowHistory.PopularScienceBorrowNum);
    }

    [Fact]
    public void TappingTheWorldWalksThereThenOpensWhatIsTapped()
    {
        InteractiveManager ui = Begin("01-PipiWorld");
        // The first tap only walks there, so the bed panel is still shut. A second tap once the
        // player stands within 0.1 of the bed opens it.
        Tap(Bed);
        Assert.False(ui.Mbp.gameObject.activeSelf);
        Game.Wait(3);
        Assert.InRange(Player.Instance.transform.position.x, Bed - 0.1f, Bed + 0.1f);
        Tap(Bed);
        Assert.True(ui.Mbp.gameObject.activeSelf);
        ui.CloseMyBedPanel();
        Tap(Desk);
        Game.Wait(3);
        Tap(Desk);
        Assert.True(ui.MyTablePanel.activeSelf);
        LeaveDesk();
        ui.OpenMap();
        Game.Wait(1);
        // The travel is made directly through PlaceManager. The vending machine's label is then
        // looked up, and the same walk-then-tap pattern is used at its x.
        PlaceManager.Instance.GoPlace("教学楼", 10);
        Game.Wait(3);
        Assert.DoesNotContain("在路上", Game.Screen());
        float machine = Object.FindObjectsOfType<NpcLabel>().First(l => l.ItemName == "自动售货机").transform.position.x;
        Tap(machine);
        Game.Wait(3);
        Tap(machine);
        Game.Wait(2);
        Assert.Contains("自动售货机，", Game.Screen());

        ui = Begin("03-FeifeiWorld");
        ui.OpenMap();
        Game.Wait(1);
        PlaceManager.Instance.GoPlace("学生会", 10);
        Game.Wait(3);
        // In the student union, walking to x = 2 and tapping again opens the union's panel.
        Tap(2f);
        Game.Wait(3);
        Tap(2f);
        Assert.True(ui.StudentUnionPanel.activeSelf);
    }

    [Fact]
    public void TheDeskIsLeftOnlyWithCoursesChosenAndMessagesRead()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        InteractiveManager ui = InteractiveManager.Instance;
        float start = Player.Instance.transform.position.x;
        Tap(Bed);
        Game.Wait(2);
        // The desk panel is open at the start of the run, so the tap does not move the player.
        Assert.Equal(start, Player.Instance.transform.position.x);
        ui.CloseMyTablePanel();
        Game.Wait(1);
        // Closing the desk is refused first for the missing course choice, then for the unread
        // messages. The panel stays open until both are dealt with.
        Assert.Contains("先用电脑选好课再做这个", Game.Screen());
        ChooseCourses();
        ui.CloseMyTablePanel();
        Game.Wait(1);
        Assert.Contains("还有未读的消息呢", Game.Screen());
        Assert.True(ui.MyTablePanel.activeSelf);
        ReadMessages();
        ui.CloseMyTablePanel();
        Assert.False(ui.MyTablePanel.activeSelf);
        Tap(-10f);
        // A far tap at -10 walks as far left as the room allows. The player stops between -4 and
        // -3 in the ToLeftEnd state, and the longer wait covers that walk.
        Game.Wait(6);
        Assert.InRange(Player.Instance.transform.position.x, -4f, -3f);
        Assert.Equal(WalkingStat.ToLeftEnd, Player.Instance.walkingStat);
    }

    [Fact]
    public void SleepingEndsTheDayAtTheDeskAndSavesIt()
    {
        InteractiveManager ui = Begin("01-PipiWorld");
        // Spending 40 shows that the morning restores action points to the full maximum.
        Timer.Instance.ActionPointComsume(40);
        ui.OpenMyBedPanel();
        // The first Button in the bed panel ends the day. The day card showing day 2 is then
        // dismissed with a tap, which returns the player to the desk.
        ui.Mbp.GetComponentInChildren<Button>().onClick.Invoke();
        Game.Wait(1);
        Assert.False(ui.Mbp.gameObject.activeSelf);
        Assert.Contains("本学年第2天", Game.Screen());
        Tap(0);
        Game.Wait(2);
        Assert.Equal(2, Timer.Instance.GetDay);
        Assert.Equal(Timer.Instance.GetMaxActionPoint, Timer.Instance.GetActionPoint);
        Assert.True(ui.MyTablePanel.activeSelf);
        // Ending the day sets the save flag to 1 and writes these five .save files to the data
        // folder.
        Assert.Equal(1, PlayerPrefs.GetInt("有存档3.0"));
        foreach (string save in new[] { "gamesave", "player", "character", "subject", "intera" })
        {
            Assert.True(File.Exists(Path.Combine(Game.DataDir, save + ".save")), save);
        }
        Assert.Contains("Day2", Game.Screen());
    }

    [Theory]
    [InlineData(SchoolYear.第一学年, "考试日")]
    [InlineData(SchoolYear.第四学年, "答辩日")]
    public void TheTenthDayIsTheExamOrTheDefence(SchoolYear year, string title)
    {
        InteractiveManager ui = Begin("01-PipiWorld");
        // Each new school year shows a card that has to be tapped away before the next year
        // begins.
        while (GameManager.Instance.CurrentSchoolYear < year)
        {
            GameManager.Instance.NextSchoolYear();
            Game.Wait(2);
            Tap(0);
            Game.Wait(2);
        }
        if (year == SchoolYear.第四学年)
        {
            // The fourth year needs a thesis chosen before its defence can take place.
            Game.Find<XuanLunWenPanel>().DetermineThesis(SubjectManager.Instance.ThesisList[0]);
        }
        // DayPass runs once per day until day 9. For example, from day 1 that is eight calls.
        for (int day = Timer.Instance.GetDay; day < 9; day++)
        {
            Timer.Instance.DayPass();
        }
        ReadMessages();
        Game.Wait(0.1f);
        ui.OpenMyBedPanel();
        Assert.True(ui.Mbp.gameObject.activeSelf);
        // Messages must be read first, then ending day 9 brings up the exam or defence title.
        // After the tap the matching panel appears, and the day still reads 9.
        ui.EndDay();
        Game.Wait(1);
        Assert.Contains(title, Game.Screen());
        Tap(0);
        Game.Wait(2);
        if (year == SchoolYear.第四学年)
        {
            Assert.NotNull(MessageManager.Instance.GetComponentInChildren<ThesisDefense>());
        }
        else
        {
            Assert.True(ui.ExamPanel.activeSelf);
        }
        Assert.Equal(9, Timer.Instance.GetDay);
    }

    [Fact]
    public void MorningConditionAndDailyGrowthFollowTheStats()
    {
        Begin("01-PipiWorld");
        PlayerPropertise stats = Player.Instance.playerPropertise;
        stats.WisdomGainEverydayIncreasAndTalk(5);
        float wisdom = stats.GetWisdom;
        stats.CharmGainEverydayIncreasAndTalk(2);
        float charm = stats.GetCharm;
        stats.CodeSkillGainEverydayIncreaseAndTalk(3);
        float code = stats.GetCodeSkill;
        GlobalMemery.HealthBuffDic.Add("肌肉拉伤", 2);
        GlobalMemery.OneDayMemeryStr.Add("今日已学习");
        Timer.Instance.DayPass();
        // DayPass adds each daily gain once (5 wisdom, 2 charm, 3 code skill), refills action
        // points, counts the buff down from 2 to 1 and clears that day's memory. The long waits
        // let the morning messages finish.
        Assert.Equal(wisdom + 5, stats.GetWisdom);
        Assert.Equal(charm + 2, stats.GetCharm);
        Assert.Equal(code + 3, stats.GetCodeSkill);
        Assert.Equal(Timer.Instance.GetMaxActionPoint, Timer.Instance.GetActionPoint);
        Assert.Equal(1, GlobalMemery.HealthBuffDic["肌肉拉伤"]);
        Assert.False(GlobalMemery.OneDayMemeryContains("今日已学习"));
        Game.Wait(8);

        stats.HappinessLoseWithTime(100, 1);
        Timer.Instance.DayPass();
        // Low happiness takes 30 off the morning's action points. The buff, which was down to 1,
        // is removed on this second morning.
        Assert.Equal(Timer.Instance.GetMaxActionPoint - 30, Timer.Instance.GetActionPoint);
        Assert.False(GlobalMemery.HealthBuffDicContainKey("肌肉拉伤"));
        Game.Wait(8);

        stats.HappinessRecover(100);
        stats.HealthLose(100);
        Timer.Instance.DayPass();
        // With happiness restored but health at 0, the next morning caps action points at 100 and
        // gives only 50. The player is also told of feeling unwell.
        Assert.Equal(100, Timer.Instance.GetMaxActionPoint);
        Assert.Equal(50, Timer.Instance.GetActionPoint);
        Game.Wait(2);
        Tap(0);
        Game.Wait(2);
        Assert.Contains("你感到身体不舒服", Game.Screen());
    }

    // an academy's lesson of the day is drawn by priority: lessons of equal priority each get their turn
    [Fact]
    public void AcademyDrawsTodaysLessonByPriority()
    {
        Academy academy = new Academy();
        academy.LessonsList.Add(new Lessons { LessonName = "甲", priority = 1 });
        academy.LessonsList.Add(new Lessons { LessonName = "乙", priority = 1 });
        HashSet<string> drawn = new HashSet<string>();
        for (int i = 0; i < 100; i++)
        {
            academy.ArrangeTodayLesson();
            drawn.Add(academy.TodayLesson.LessonName);
        }
        // The set counts distinct names, so a count of 2 means each lesson was drawn at least once
        // in 100 draws.
        Assert.Equal(2, drawn.Count);
    }

    [Fact]
    public void ANewSchoolYearReopensCourseSelection()
    {
        InteractiveManager ui = Begin("02-TaldariaWorld");
        // The ad counter is set to 0 so the assertion below shows that the new year sets it to 3.
        GameManager.Instance.AdsHasShow = 0;
        Timer.Instance.DayPass();
        GameManager.Instance.NextSchoolYear();
        Game.Wait(1);
        Assert.Contains("新学年第1天", Game.Screen());
        Tap(0);
        Game.Wait(2);
        Assert.Equal(SchoolYear.第二学年, GameManager.Instance.CurrentSchoolYear);
        Assert.Equal(1, Timer.Instance.GetDay);
        Assert.Equal(3, GameManager.Instance.AdsHasShow);
        Assert.True(ui.MyTablePanel.activeSelf);
        Assert.Contains("新的学年，新的课程", Game.Screen());
        // A new year starts at day 1 with the desk open and course selection showing again.
        Assert.True(Game.Find<SelcectCourseSystem>().gameObject.activeInHierarchy);
    }

    [Fact]
    public void LosingReturnsToTheMenuAndTheRunIsNoLongerContinuable()
    {
        Begin("01-PipiWorld");
        Sleep();
        Assert.Equal(1, PlayerPrefs.GetInt("有存档3.0"));
        // Losing clears the save flag and hides the menu's continue button. Returning to the menu,
        // as the next test shows, keeps the flag at 1.
        GameManager.Instance.GameLose();
        Game.Wait(2);
        LoadGame menu = Game.Find<LoadGame>();
        Assert.NotNull(menu);
        Assert.Equal(0, PlayerPrefs.GetInt("有存档3.0"));
        Assert.False(((GameObject)Game.Get(menu, "ContinueGameButton")).activeSelf);
    }

    [Fact]
    public void ReturningToTheMenuKeepsTheRunContinuable()
    {
        Begin("01-PipiWorld");
        Sleep();
        GameManager.Instance.ReturnToMain();
        Game.Wait(2);
        Assert.NotNull(Game.Find<LoadGame>());
        Assert.Equal(1, PlayerPrefs.GetInt("有存档3.0"));
    }

    [Fact]
    public void TheHudFollowsThePlayersState()
    {
        InteractiveManager ui = Begin("01-PipiWorld");
        Timer.Instance.ActionPointComsume(40);
        Player.Instance.playerPropertise.HealthLose(45);
        Player.Instance.GainMoney(23);
        Game.Wait(0.1f);
        string screen = Game.Screen();
        // 150 - 40 = 110 action points, 100 - 45 = 55 health (low enough to show 身体欠佳), 100 + 23 =
        // 123 money, and nine days left before the exam on day 1.
        Assert.Contains("行动力 110", screen);
        Assert.Contains("健康 55", screen);
        Assert.Contains("身体欠佳", screen);
        Assert.Contains("123", screen);
        Assert.Contains("距离考试还有9天", screen);
        // a skill's line: its name, and its value in the line's child text
        Text skill = new GameObject("Skill").AddComponent<Text>();
        new GameObject("Value").AddComponent<Text>().transform.SetParent(skill.transform);
        ui.StudentCardPanel.GetComponentInChildren<SkillsDisplay>(true).SkillDisplayList.Add(skill);
        Player.Instance.SkillList.Add(new Skill { SkillName = SkillType.编程, SkillValue = 3 });
        ui.OpenStudentCardPanel();
        Game.Wait(1);
        Assert.Contains("本科一年级", Game.Screen());
        Assert.Equal("编程", skill.text);
        Assert.Equal("3", skill.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(Vector3.zero, ui.StudentCardPanel.transform.localPosition);
        ui.CloseStudentCardPanel();
        Game.Wait(1);
        Assert.DoesNotContain("本科一年级", Game.Screen());
        // the attribute panel's button, clicked again mid-slide, slides it back
        PropertiseDisplayOutdoor outdoor = new GameObject("PropertiseDisplayOutdoor").AddComponent<PropertiseDisplayOutdoor>();
        Transform box = new GameObject("DisplayBox").transform;
        Game.Set(outdoor, "DisplayBox", box);
        Game.Set(outdoor, "Speed", 10f);
        Game.Set(outdoor, "ButtonText", new GameObject("ButtonText").AddComponent<Text>());
        Game.Wait(0.1f);
        outdoor.ButtonClick();
        Game.Wait(0.1f);
        outdoor.ButtonClick();
        Game.Wait(1);
        Assert.Equal(Vector3.zero, box.localPosition);
    }

    [Fact]
    public void TurningTheSoundOffIsKeptForTheNextRun()
    {
        InteractiveManager ui = Begin("01-PipiWorld");
        ui.OpenSettingPanel();
        Game.Wait(1);
        SettingPanel settings = ui.settingPanel.GetComponent<SettingPanel>();
        Assert.True(settings.sound_toggle.isOn);
        Assert.Contains("作者QQ群", Game.Screen());
        // Turning the toggle off stores 0 under 音效. A run started with keep set then mutes the
        // background music.
        settings.sound_toggle.isOn = false;
        Game.Wait(0.1f);
        ui.CloseSettingPanel();
        Game.Wait(1);
        Assert.False(ui.settingPanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("音效"));
        Game.Start("01-PipiWorld", keep: true);
        Game.Wait(1);
        AudioSource music = (AudioSource)Game.Get(SoundManager.Instance, "bg_music");
        Assert.True(music.mute);
    }

    [Fact]
    public void TheActionPointAdFailsWithoutAnAdAndPaysOnceADay()
    {
        InteractiveManager ui = Begin("01-PipiWorld");
        // Consuming 120 of the 150 leaves 30. Without a ready ad the video fails and the 30 stays.
        Timer.Instance.ActionPointComsume(120);
        Game.Find<DisplayBar>().ShowAdsPanel();
        Game.Wait(1);
        Assert.Contains("恢复100行动力", Game.Screen());
        GameManager.Instance.ShowVideo();
        Game.Wait(0.1f);
        Assert.Contains("广告没准备好", Game.Screen());
        Assert.Equal(30, Timer.Instance.GetActionPoint);

        // Setting the flag makes the next video complete, which adds 100 (30 to 130) and moves the
        // counter to 2.
        AdUnion.AdUnionVideo.TestCompleteNext = true;
        GameManager.Instance.ShowVideo();
        Assert.Equal(130, Timer.Instance.GetActionPoint);
        Assert.Equal(2, GameManager.Instance.AdsHasShow);
        AdUnion.AdUnionVideo.TestCompleteNext = true;
        GameManager.Instance.ShowVideo();
        Game.Wait(0.1f);
        // A second reward on the same day is refused, and the flag is left set, showing that no
        // video was played.
        Assert.Contains("今日已经获得过体力辣", Game.Screen());
        Assert.True(AdUnion.AdUnionVideo.TestCompleteNext);
        Timer.Instance.DayPass();
        GameManager.Instance.ShowVideo();
        // After a new day the video plays again and uses up the flag, and the counter reads 1.
        Assert.False(AdUnion.AdUnionVideo.TestCompleteNext);
        Assert.Equal(1, GameManager.Instance.AdsHasShow);
        ui.CloseAdsPanel();
        Game.Wait(1);
        Assert.False(ui.AdsPanel.activeSelf);
    }

    // A new run at its first morning: courses chosen, the day's messages read, the desk left for the dormitory.
    static InteractiveManager Begin(string scene)
    {
        Game.Start(scene);
        Game.Wait(3);
        LeaveDesk();
        return InteractiveManager.Instance;
    }

    static void LeaveDesk()
    {
        // Both steps must come before closing, because the desk refuses to close without them.
        ChooseCourses();
        ReadMessages();
        InteractiveManager.Instance.CloseMyTablePanel();
        Game.Wait(1);
    }

    static void ChooseCourses()
    {
        SelcectCourseSystem courses = Game.Find<SelcectCourseSystem>();
        // The first three courses listed are chosen and then confirmed, so the resume test's count
        // of 3 follows from this.
        foreach (SelectCourseDisplay course in courses.SelectCoursePanel.Content.GetComponentsInChildren<SelectCourseDisplay>().Take(3))
        {
            course.ChooseButton.onClick.Invoke();
        }
        courses.Comfirm();
    }

    // What reading each chat in the WeChat app does to it (WeChatApp.DoSwichToChatting).
    static void ReadMessages()
    {
        InteractiveManager.Instance.MessagesToday.ForEach(m => m.ChatMessageIsCheck = true);
    }

    static void Tap(float x)
    {
        // The click is sent at y = 0 and z = 0, so only the x position chooses the target. The
        // short wait lets the click register.
        Input.Click(new Vector3(x, 0, 0));
        Game.Wait(0.1f);
    }

    static void Sleep()
    {
        // After EndDay, the tap dismisses the next day's card. The wait after it lets the new
        // morning settle, and the day's end writes the save.
        InteractiveManager.Instance.OpenMyBedPanel();
        InteractiveManager.Instance.EndDay();
        Game.Wait(1);
        Tap(0);
        Game.Wait(2);
    }
}
