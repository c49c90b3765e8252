/*
 * Tests that drive the phone the way a player does. Each test starts a world scene, opens the
 * phone through InteractiveManager, and presses the app buttons by invoking their onClick
 * handlers. It then checks the on-screen text from Game.Screen together with money, action points
 * and relationships. The helpers depend on the live scene, so OpenPhone (or Game.Start plus
 * opening the phone) must come before OpenChat, Reply or Contact, because those search the objects
 * that are currently loaded. The Game.Wait calls give timed UI and chat bubbles a moment to appear
 * before the next lookup or assertion.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The phone and travel with its map, as a new player uses them.
public class PhoneTests
{
    /// <summary>
    /// The manager is looked up again on every access rather than cached, so each use after
    /// Game.Start searches the world that was just started.
    /// </summary>
    static InteractiveManager Ui => Game.Find<InteractiveManager>();

    /// <summary>
    /// Restarts the run in the given world, so each test that calls this begins with fresh money
    /// and action points. The waits come before the panel is read from Ui.
    /// </summary>
    static PhonePanel OpenPhone(string world)
    {
        Game.Start(world);
        Game.Wait(3);
        Ui.OpenWeChat();
        Game.Wait(1);
        return Ui.phonePanel;
    }

    /// <summary>
    /// Reads a field of the panel by its name through Game.Get. The cast fails if that field holds
    /// anything other than a Button.
    /// </summary>
    static Button Icon(PhonePanel phone, string field)
    {
        return (Button)Game.Get(phone, field);
    }

    static void OpenChat(string character)
    {
        // LINQ First throws if no conversation on screen shows this name. The wait then lets the
        // chat's messages play out before the caller checks the screen.
        Object.FindObjectsOfType<WeChatConversation>().First(c => c.CharacterName.text == character).btn.onClick.Invoke();
        Game.Wait(3);
    }

    static void Reply(int option)
    {
        // The first Button under the input area brings up the reply options. The option index
        // counts into the array that FindObjectsOfType returns, and the three-unit wait lets the
        // answer arrive.
        Game.Find<WeChatInputArea>().GetComponentsInChildren<Button>()[0].onClick.Invoke();
        Game.Wait(1);
        Object.FindObjectsOfType<ResponeOption>()[option].GetComponentInChildren<Button>().onClick.Invoke();
        Game.Wait(3);
    }

    // favour rises as it does in play, tier by tier (a new friend joins the contacts), to 80
    static Character BestFriend(string name)
    {
        // The loop stops at the first favour at or above 80. For example, a favour of 0 reaches 80
        // after eight steps, and a character already at 80 or more is returned unchanged.
        Character character = CharacterManager.Instance.GetCharacter(name);
        while (character.relationshipAndFavorite.GetFavoriteDegree < 80)
        {
            character.relationshipAndFavorite.FavoriteDegreeIncreaseAndNoDisplay(10);
        }
        return character;
    }

    static Contacts Contact(string character)
    {
        // The mail list is rebuilt before searching, so the contact cards reflect any favour or
        // relationship changes made since the app opened.
        Game.Find<WeChatApp>().GenerateMailList();
        Game.Wait(1);
        return Object.FindObjectsOfType<Contacts>().First(c => c.ThisCharacter.GetCharacterName == character);
    }

    [Fact]
    public void PhoneOpensAnAppThroughItsIconAndCloses()
    {
        PhonePanel phone = OpenPhone("01-PipiWorld");
        Assert.True(phone.gameObject.activeSelf);
        phone.OpenWeChatThoughIcon();
        Game.Wait(1);
        Assert.NotNull(Game.Find<WeChatApp>());
        // While an app is open its own icon cannot be clicked. Closing the app must make the icon
        // clickable again and leave the pull-back button showing.
        Assert.False(Icon(phone, "WechatIcon").interactable);
        Game.Find<PhoneApp>().CloseAppp();
        Game.Wait(1);
        Assert.Null(Game.Find<WeChatApp>());
        Assert.True(Icon(phone, "WechatIcon").interactable);
        Assert.True(phone.PullBackButton.gameObject.activeSelf);
        Ui.ClosePhoePanel();
        Game.Wait(1);
        Assert.False(phone.gameObject.activeSelf);
    }

    [Fact]
    public void PhoneIconsFollowTheWorldAndThePackage()
    {
        string[] icons = { "Icon4399", "KuaibaoIcon", "BalaIcon", "TencentVideoBtn" };
        // Reports the visibility of the four icons in the same order as the array, so each
        // expected array below has exactly one true entry.
        bool[] Shown(PhonePanel phone) => icons.Select(i => Icon(phone, i).gameObject.activeSelf).ToArray();
        PhonePanel pipi = OpenPhone("01-PipiWorld");
        Assert.Equal(PackageFor.ForKuaibao, GameManager.Instance.packageFor);
        Assert.Equal(new[] { false, true, false, false }, Shown(pipi));
        Ui.ClosePhoePanel();
        Game.Wait(1);
        // The package is changed on the same panel and the phone is then reopened. The 4399 icon
        // replacing the Kuaibao icon shows that visibility is worked out again each time the phone
        // opens, not just once per world.
        GameManager.Instance.packageFor = PackageFor.For4399;
        Ui.OpenWeChat();
        Game.Wait(1);
        Assert.Equal(new[] { true, false, false, false }, Shown(pipi));
        Assert.Equal(new[] { false, false, true, false }, Shown(OpenPhone("02-TaldariaWorld")));
        Assert.Equal(new[] { false, false, false, true }, Shown(OpenPhone("03-FeifeiWorld")));
    }

    [Fact]
    public void MamasAllowanceChatPaysAndAReplyCosts()
    {
        OpenPhone("01-PipiWorld").OpenWeChatThoughIcon();
        Game.Wait(1);
        OpenChat("妈妈");
        // A fresh run holds 100 (checked in WorldTests), so the 500 paid on opening the chat makes
        // 600.
        Assert.Contains("已收钱500", Game.Screen());
        Assert.Equal(600, Player.Instance.GetMoney);
        Reply(1);
        Assert.Contains("乖，妈妈没白疼你。", Game.Screen());
        // Reply option 1 costs 50 money and 20 action points: 600 falls to 550, and 150 falls to
        // 130. Reading the chat also clears the unread flag.
        Assert.Equal(550, Player.Instance.GetMoney);
        Assert.Equal(130, Timer.Instance.GetActionPoint);
        Assert.False(Ui.CheckUnreadMessage());
    }

    [Fact]
    public void RepliesNeedTheirCostAndReadChatsReplayWithoutPaying()
    {
        OpenPhone("01-PipiWorld").OpenWeChatThoughIcon();
        Game.Wait(1);
        OpenChat("妈妈");
        // Spending 580 of the 600 leaves 20, which is less than option 1's cost of 50.
        Player.Instance.SpendMoney(580);
        // No wait follows these clicks, so the refusal text is checked straight away. The wait
        // after it shows that the mother's answer never arrives and that neither money nor action
        // points changed.
        Game.Find<WeChatInputArea>().GetComponentsInChildren<Button>()[0].onClick.Invoke();
        Object.FindObjectsOfType<ResponeOption>()[1].GetComponentInChildren<Button>().onClick.Invoke();
        Assert.Contains("没有那么多钱啦！", Game.Screen());
        Game.Wait(3);
        Assert.DoesNotContain("乖，妈妈没白疼你。", Game.Screen());
        Assert.Equal(20, Player.Instance.GetMoney);
        Assert.Equal(150, Timer.Instance.GetActionPoint);
        // Option 0 is accepted with only 20 money left, and the money is still 20 afterwards.
        Object.FindObjectsOfType<ResponeOption>()[0].GetComponentInChildren<Button>().onClick.Invoke();
        Game.Wait(3);
        Assert.Contains("钱省着点花，好好学习。", Game.Screen());
        Game.Find<WeChatApp>().SwichToMailList();
        Game.Wait(1);
        // Reopening a chat that has already been read replays its text but does not pay the 500
        // again, so the money stays at 20.
        OpenChat("妈妈");
        Assert.Contains("已收钱500", Game.Screen());
        Assert.Equal(20, Player.Instance.GetMoney);
    }

    [Fact]
    public void ConfessingToABestFriendMakesALover()
    {
        PhonePanel phone = OpenPhone("01-PipiWorld");
        Character jing = BestFriend("静静");
        // Adding 100 charm is enough to clear the displayed requirement of 55.
        Player.Instance.playerPropertise.GainCharm(100);
        phone.OpenWeChatThoughIcon();
        Game.Wait(1);
        Contacts contact = Contact("静静");
        Assert.Equal("需魅力：55", contact.ConfessionRequireText.text);
        contact.ConfessionButton.onClick.Invoke();
        Game.Wait(1);
        Assert.True(Game.Find<WeChatApp>().ConfessionPanel.gameObject.activeSelf);
        Game.Find<WeChatApp>().Comfession();
        Game.Wait(3);
        Assert.Contains("你……是认真的吗？", Game.Screen());
        // Option 0 accepts the confession. After that, the character is the current lover, the
        // relationship is Lover, and the announcement is on screen.
        Reply(0);
        Game.Wait(3);
        Assert.Same(jing, CharacterManager.Instance.CurrentLover);
        Assert.Equal(Relationship.Lover, jing.relationshipAndFavorite.GetRelationship);
        Assert.Contains("你和静静在一起了！", Game.Screen());
        Game.Find<WeChatApp>().SwichToMailList();
        Game.Wait(1);
        // The contact card is fetched again after the list is rebuilt, so it shows the lover
        // state: the label reads 情侣 and the button is no longer interactable.
        contact = Contact("静静");
        Assert.Equal("情侣", contact.ConfessionText.text);
        Assert.False(contact.ConfessionButton.interactable);
        // the lover's button carries the break-up the code wires to it
        contact.ConfessionButton.onClick.Invoke();
        // Invoking onClick runs the listeners even though the button is not interactable, so the
        // player ends up single and the ex-lover is blacklisted.
        Assert.True(CharacterManager.Instance.IsSingle);
        Assert.Null(CharacterManager.Instance.CurrentLover);
        Assert.Equal(Relationship.BlackList, jing.relationshipAndFavorite.GetRelationship);
    }

    [Fact]
    public void ConfessionNeedsCharmAndFeifeiWaitsForTheBoy()
    {
        PhonePanel phone = OpenPhone("01-PipiWorld");
        BestFriend("静静");
        phone.OpenWeChatThoughIcon();
        Game.Wait(1);
        Contact("静静");
        // the contacts refreshed as the list is shown again: one click, one answer
        Game.Find<WeChatApp>().UpdateChild();
        Object.FindObjectsOfType<Contacts>().First(c => c.ThisCharacter.GetCharacterName == "静静").ConfessionButton.onClick.Invoke();
        Game.Wait(2);
        // No charm was gained in this half, so the confession is refused with a message and the
        // confession panel stays closed. Assert.Single requires exactly one bubble carrying that
        // text.
        Assert.Contains("魅力值不够", Game.Screen());
        Assert.Single(Object.FindObjectsOfType<MyWord>(), w => w.GetComponentsInChildren<Text>().Any(t => t.text.Contains("魅力值不够")));
        Assert.False(Game.Find<WeChatApp>().ConfessionPanel.gameObject.activeSelf);

        phone = OpenPhone("03-FeifeiWorld");
        BestFriend("阿成");
        phone.OpenWeChatThoughIcon();
        Game.Wait(1);
        Contacts contact = Contact("阿成");
        // In 03-FeifeiWorld this contact shows an attraction label and level instead of a charm
        // cost. Clicking it gives a refusal, because here the other character has to make the
        // move.
        Assert.Equal("吸引力", contact.ConfessionText.text);
        Assert.Equal("低", contact.ConfessionRequireText.text);
        contact.ConfessionButton.onClick.Invoke();
        Game.Wait(2);
        Assert.Contains("哪有女孩子主动告白", Game.Screen());
        Player.Instance.playerPropertise.GainCharm(100);
        Timer.Instance.DayPass();
        // Once charm has risen and a day has passed, one of today's messages opens with the boy's
        // confession line.
        Assert.Contains(Ui.MessagesToday, m => m.ChattingXmlText.InnerText.StartsWith("菲菲，有件事我想了很久。"));
    }

    [Fact]
    public void GameBoxGameCostsActionPointsAndTrains()
    {
        OpenPhone("01-PipiWorld").OpenKuaibaoThroughIcon();
        Game.Wait(1);
        float wisdom = Player.Instance.playerPropertise.GetWisdom;
        Game.Find<Kuaibao>().玩moba();
        // The game takes its 20 action points at once (150 to 130). The 15 wisdom only shows after
        // the wait, together with two bubbles.
        Assert.Equal(130, Timer.Instance.GetActionPoint);
        Game.Wait(3);
        Assert.Equal(wisdom + 15, Player.Instance.playerPropertise.GetWisdom);
        Assert.Equal(2, Object.FindObjectsOfType<MyWord>().Length);
    }

    [Fact]
    public void BalabalaShowsFourVideosAndWatchingCostsItsType()
    {
        OpenPhone("02-TaldariaWorld").OpenBalaThroughIcon();
        Game.Wait(1);
        // The video site lists four videos, and every title listed appears on screen.
        Assert.Equal(4, Ui.displayVideoList.Count);
        Assert.All(Ui.displayVideoList, v => Assert.Contains(v.video.VideoName, Game.Screen()));
        DisplayVideo first = Ui.displayVideoList[0];
        Game.Find<Bilibili>().BilibiliVideoList[0].GetComponent<Button>().onClick.Invoke();
        // The cost of watching equals the integer value of the video's type enum. For example, a
        // type worth 10 would leave 140 of the starting 150.
        Assert.Equal(150 - (int)first.video.videoType, Timer.Instance.GetActionPoint);
        Assert.True(first.GetIsWatch);
        Game.Wait(1);
        Assert.Contains("看视频", Game.Screen());
        Game.Wait(2);
        Assert.Equal(2, Object.FindObjectsOfType<MyWord>().Length);
    }

    [Fact]
    public void TencentVideoVarietyShowCostsActionPoints()
    {
        OpenPhone("03-FeifeiWorld").OpenTencentVideoThoughIcon();
        Game.Wait(1);
        Game.Find<TencentVideo>().看综艺();
        // The variety show costs 30 (150 to 120) and records 看剧了 in the day's memory before any
        // wait.
        Assert.Equal(120, Timer.Instance.GetActionPoint);
        Assert.True(GlobalMemery.OneDayMemeryContains("看剧了"));
        Game.Wait(3);
        Assert.Equal(2, Object.FindObjectsOfType<MyWord>().Length);
    }

    [Fact]
    public void PhoneAppsRefuseRepeatsAndMissingActionPoints()
    {
        OpenPhone("01-PipiWorld").OpenKuaibaoThroughIcon();
        Game.Wait(1);
        // Consuming 135 of the 150 leaves 15, which is too few for 玩解密. It is refused with a
        // message and the 15 stays untouched.
        Timer.Instance.ActionPointComsume(135);
        Game.Find<Kuaibao>().玩解密();
        Assert.Equal(15, Timer.Instance.GetActionPoint);
        Assert.Contains("行动力不足啦。", Game.Screen());

        OpenPhone("02-TaldariaWorld").OpenBalaThroughIcon();
        Game.Wait(1);
        Button video = Game.Find<Bilibili>().BilibiliVideoList[0].GetComponent<Button>();
        video.onClick.Invoke();
        Game.Wait(3);
        int left = Timer.Instance.GetActionPoint;
        // The same video clicked a second time on the same day costs nothing, and the player is
        // told it was already watched.
        video.onClick.Invoke();
        Game.Wait(2);
        Assert.Equal(left, Timer.Instance.GetActionPoint);
        Assert.Contains("这个视频今天看过了呀", Game.Screen());

        OpenPhone("03-FeifeiWorld").OpenTencentVideoThoughIcon();
        Game.Wait(1);
        Game.Find<TencentVideo>().看综艺();
        Game.Wait(3);
        // After 看综艺 a second show on the same day is refused, so the points stay at 120, the value
        // after the first show.
        Game.Find<TencentVideo>().看韩剧();
        Game.Wait(2);
        Assert.Equal(120, Timer.Instance.GetActionPoint);
        Assert.Contains("今天已经看过这些了", Game.Screen());
    }

    [Fact]
    public void DataAssistantReportsAndPaysTheProjectIncomeOnce()
    {
        Game.Start("02-TaldariaWorld");
        Game.Wait(3);
        Ui.NewProject(ZCodeProjectType.游戏);
        ZCodeProject project = Ui.ProjectList[0];
        // 300 rounds of design and code points give the project something to publish. The income
        // is only known after DayPass.
        for (int i = 0; i < 300; i++)
        {
            project.DesignPointIncrease();
            project.CodePointIncrease();
        }
        project.Publish();
        Timer.Instance.DayPass();
        int income = Ui.GetTodayTotalIncome;
        Assert.True(income > 0);
        int money = Player.Instance.GetMoney;
        // The world is not restarted here as OpenPhone would do, because that would discard the
        // published project.
        Ui.OpenWeChat();
        Game.Wait(1);
        Ui.phonePanel.OpenWeChatThoughIcon();
        Game.Wait(1);
        OpenChat("数据助手");
        Assert.Contains("收入：" + income, Game.Screen());
        Assert.Equal(money + income, Player.Instance.GetMoney);
        Game.Find<WeChatApp>().SwichToMailList();
        Game.Wait(1);
        OpenChat("数据助手");
        // Opening the assistant's chat a second time shows the report again but pays nothing more.
        Assert.Equal(money + income, Player.Instance.GetMoney);
    }

    [Fact]
    public void MapTravelCostsActionPointsByDistance()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        Ui.OpenMap();
        Game.Wait(1);
        Object.FindObjectsOfType<PlaceIcon>().First(p => p.PlaceName == "食堂").OnPointerClick(null);
        // Selecting a place shows its cost before travelling. The canteen costs 8, so arriving
        // leaves 142 of the 150, and the phone panel is closed.
        Assert.Contains("行动力消耗：8", Game.Screen());
        Game.Find<MapApp>().GoToPlace();
        Game.Wait(2);
        Assert.Equal("食堂", PlaceManager.Instance.CurrentGameScene.PlaceName);
        Assert.Equal(142, Timer.Instance.GetActionPoint);
        Assert.False(Ui.phonePanel.gameObject.activeSelf);
    }

    [Fact]
    public void MapCostFollowsTheVehicleAndNeedsActionPoints()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        Ui.OpenMap();
        Game.Wait(1);
        MapApp map = Game.Find<MapApp>();
        PlaceIcon[] icons = Object.FindObjectsOfType<PlaceIcon>();
        icons.First(p => p.PlaceName == "宿舍").OnPointerClick(null);
        // The current place cannot be travelled to, so the go button is disabled for the
        // dormitory.
        Assert.False(map.GoButton.interactable);
        PlaceManager.Instance.Set行动力减少系数(0.5f);
        icons.First(p => p.PlaceName == "食堂").OnPointerClick(null);
        Assert.True(map.GoButton.interactable);
        // A coefficient of 0.5 halves the canteen's cost from 8 to 4.
        Assert.Equal("行动力消耗：4", map.ActionPointCost.text);
        // Consuming 147 leaves 3, which is below 4, so the trip is refused. The player stays in
        // the dormitory with 3 points.
        Timer.Instance.ActionPointComsume(147);
        map.GoToPlace();
        Assert.Contains("行动力不足啦。", Game.Screen());
        Game.Wait(2);
        Assert.Equal("宿舍", PlaceManager.Instance.CurrentGameScene.PlaceName);
        Assert.Equal(3, Timer.Instance.GetActionPoint);
    }
}
