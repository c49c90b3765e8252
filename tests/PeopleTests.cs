/*
 * Exercises talking to characters, items and passers-by in the world scenes: meeting them at a
 * place, reading their lines, and choosing options that cost action points, money or patience or
 * need conditions, then checking favour, stats and messages. NewRun starts a scene; Meet makes a
 * character appear at a place, travels there if needed and clicks its label; Read taps until no
 * dialogue, subject, event panel or cover remains; Options, Name and Choose find and fire option
 * buttons inside the option box. Facts chain these helpers in order, since options exist only
 * after Meet and Read have shown the box.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PeopleTests
{
    // A new run in that world, past the opening lines.
    static void NewRun(string scene = "01-PipiWorld")
    {
        // Defaults to the first world; Read then clears the opening lines.
        Game.Start(scene);
        Game.Wait(3);
        Read();
    }

    // Travels to the place (the character, if any, is there today) and taps its label.
    static NpcLabel Meet(string place, string name)
    {
        Character c = CharacterManager.Instance.GetCharacter(name);
        if (c != null)
        {
            // Forces the character to appear today at the given place, so the label is there when
            // the place loads.
            c.CharacterMainPlace.IsAppearToday = true;
            c.CharacterMainPlace.CurrentAppearPlace = new AppearPlace(place, 1);
        }
        // A label matches by character or item name, so items and passers-by work without a
        // Character.
        NpcLabel label = Object.FindObjectsOfType<NpcLabel>().FirstOrDefault(l => l.CharacterName == name || l.ItemName == name);
        // Travels only when no label is found or the current place differs; the re-search uses
        // First, which throws if the label still is missing.
        if (label == null || PlaceManager.Instance.CurrentGameScene.PlaceName != place)
        {
            PlaceManager.Instance.GoPlace(place, 0);
            Game.Wait(2);
            label = Object.FindObjectsOfType<NpcLabel>().First(l => l.CharacterName == name || l.ItemName == name);
        }
        label.IsClick();
        return label;
    }

    static void Tap()
    {
        Input.Click(Vector3.zero);
        // Steps one engine frame so the click is handled before the next check.
        EngineHost.Step();
    }

    // Taps through the words and pop-ups on screen; returns all that was shown.
    static string Read()
    {
        // At most 30 rounds of a 1.5 s wait; each round adds the screen to the result, and a
        // one-line greeting ends after two rounds.
        string seen = "";
        for (int i = 0; i < 30; i++)
        {
            Game.Wait(1.5f);
            seen += Game.Screen() + "\n";
            // Stops once none of the four blocking kinds is on screen; after 30 rounds it returns
            // what it collected.
            if (Game.Find<CharacterWord>() == null && Game.Find<IfFinishSubject>() == null && Game.Find<EventPanel>() == null && Game.Find<BlackCover>() == null)
            {
                return seen;
            }
            Tap();
        }
        return seen;
    }

    static Option[] Options()
    {
        // Only options inside a NewOptionBox count, so menu options in the dialogue panel are left
        // out.
        return Object.FindObjectsOfType<Option>().Where(o => o.GetComponentInParent<NewOptionBox>() != null).ToArray();
    }

    static string Name(Option option)
    {
        // true includes inactive texts, so the name is read even when its label is hidden.
        return option.GetComponentsInChildren<Text>(true).First(t => t.name == "OptionNameText").text;
    }

    // A tap on the option: every click handler on it fires, as in Unity.
    static void Choose(string name)
    {
        // Last takes the newest box when earlier boxes with the same option are still present.
        Option option = Options().Last(o => Name(o) == name);
        foreach (Button button in option.GetComponentsInChildren<Button>())
        {
            // Fires only interactable buttons on the option object itself, so a locked option runs
            // nothing.
            if (button.gameObject == option.gameObject && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
        EngineHost.Step();
    }

    // The canteen lady's menu, which 打饭 opens in the dialogue panel.
    static Option[] CanteenMenu()
    {
        // Choosing the meal line opens the menu after a wait and one tap; the menu is read from
        // the dialogue box's parent.
        Meet("食堂", "大阿姨");
        Read();
        Choose("打饭");
        Game.Wait(1.5f);
        Tap();
        Game.Wait(1);
        return Game.Find<DialogueBox>().transform.parent.GetComponentsInChildren<Option>();
    }

    static Character Npc(string name)
    {
        return CharacterManager.Instance.GetCharacter(name);
    }

    [Fact]
    public void TalkingToAnNpcShowsItsOptionsAndChoosingOneRunsItsActivity()
    {
        NewRun();
        Meet("湖边", "小伟");
        string seen = Read();
        Assert.Contains("小伟", seen);
        // The options are exact and in order.
        Assert.Equal(new[] { "聊天", "聊摄影" }, Options().Select(Name));
        int actionPoint = Timer.Instance.GetActionPoint;
        Choose("聊摄影");
        Assert.Empty(Options());
        seen = Read();
        Assert.Contains("你向小伟学了几手拍人的诀窍", seen);
        // The photography chat costs 20 action points, sets favour to 20 and charm to 3.
        Assert.Equal(actionPoint - 20, Timer.Instance.GetActionPoint);
        Assert.Equal(20, Npc("小伟").relationshipAndFavorite.GetFavoriteDegree);
        Assert.Equal(3, Player.Instance.playerPropertise.GetCharm);
    }

    [Fact]
    public void OptionsAreRefusedWhenCostsOrConditionsAreNotMet()
    {
        NewRun();
        // a locked option shows its condition and cannot be chosen
        Meet("湖边", "菲菲");
        Read();
        Option drink = Options().First(o => Name(o) == "请喝饮料");
        // The drink option is locked while charm is at or below 10, and its unlock condition is
        // shown.
        Assert.False(drink.IsActive);
        Assert.Contains("魅力>10解锁", Game.Screen());
        Choose("请喝饮料");
        // Choosing it charges nothing and leaves favour at 10.
        Assert.Equal(100, Player.Instance.GetMoney);
        Assert.Equal(10, Npc("菲菲").relationshipAndFavorite.GetFavoriteDegree);
        // a skill condition opens at that skill; an event condition stays locked
        Player.Instance.playerPropertise.GainCodeSkill(20);
        // The same option object is reused through SetOption: a code skill of 20 meets the minimum
        // of 10.
        drink.SetOption(new OptionInfo { OptionName = "写代码", optionConditionType = OptionConditionType.OnePropertise, PropertiseOne = PlayerPropertiseName.Skills, propertiseOneMinValue = 10 });
        Assert.True(drink.IsActive);
        // A special-event condition stays locked here and shows its label.
        drink.SetOption(new OptionInfo { OptionName = "特殊", optionConditionType = OptionConditionType.SpecialEvent });
        Assert.False(drink.IsActive);
        Assert.Contains("特殊事件解锁", Game.Screen());
        // not enough action points: nothing is charged, nothing runs
        Timer.Instance.SetActionPoint = 10;
        Meet("湖边", "小伟");
        Read();
        Choose("聊摄影");
        Assert.Contains("行动力不足啦。", Game.Screen());
        Read();
        // The refused chat leaves the 10 action points and the favour untouched.
        Assert.Equal(10, Timer.Instance.GetActionPoint);
        Assert.Equal(10, Npc("小伟").relationshipAndFavorite.GetFavoriteDegree);
        // not enough money
        Timer.Instance.SetActionPoint = 100;
        // Spending 95 of the starting 100 leaves 5, too little for the coffee.
        Player.Instance.SpendMoney(95);
        Meet("咖啡厅", "springfield");
        Read();
        Choose("买杯咖啡");
        Assert.Contains("没有那么多钱啦！", Game.Screen());
        Read();
        Assert.Equal(5, Player.Instance.GetMoney);
        // each chat costs patience; at none left the NPC is too busy to talk
        for (int i = 0; i < Character.MaxPatience; i++)
        {
            Meet("湖边", "菲菲");
            Read();
            Choose("聊天");
            Read();
        }
        Assert.Equal(0, Npc("菲菲").GetPatience);
        int boxes = Object.FindObjectsOfType<NewOptionBox>().Length;
        Meet("湖边", "菲菲");
        Assert.Contains("我在忙呢，等会儿哦。", Read());
        // The busy reply opens no new option box.
        Assert.Equal(boxes, Object.FindObjectsOfType<NewOptionBox>().Length);
        // the next day patience is back
        Timer.Instance.DayPass();
        Assert.Equal(Character.MaxPatience, Npc("菲菲").GetPatience);
    }

    [Fact]
    public void ItemsAndPassersBySpeakTheirLinesAndOfferTheirOptions()
    {
        NewRun();
        Meet("图书馆", "书架");
        Assert.Contains("书架上摆满了各种书。", Read());
        Assert.Empty(Options());
        Meet("教学楼", "自动售货机");
        Assert.Contains("自动售货机，里面的饮料看起来很诱人。", Read());
        Choose("买可乐");
        Assert.Contains("自动售货机", Read());
        // The cola takes money from 100 to 97 and health to 99.
        Assert.Equal(97, Player.Instance.GetMoney);
        Assert.Equal(99, Player.Instance.playerPropertise.GetHealth);
    }

    [Fact]
    public void ChattingUpToFriendshipShowsThePopUpAndAppliesTheBond()
    {
        NewRun();
        int winRate = InteractiveManager.Instance.WinRate;
        Meet("网吧", "阿宅");
        Read();
        Choose("聊天");
        // The first chat does not reach friendship; the second one does.
        Assert.DoesNotContain("太棒啦！", Read());
        Meet("网吧", "阿宅");
        Read();
        Choose("聊天");
        string seen = Read();
        Assert.Contains("太棒啦！", seen);
        Assert.Contains("你和阿宅成为了朋友！", seen);
        Assert.Contains("羁绊：开黑搭档（排位胜率+3）", seen);
        Assert.Equal(Relationship.Friend, Npc("阿宅").relationshipAndFavorite.GetRelationship);
        Assert.Equal(winRate + 3, InteractiveManager.Instance.WinRate);
        Assert.Contains(Npc("阿宅"), InteractiveManager.Instance.MailList);
        // The friendship pop-up empties BecomeFriendStack once shown.
        Assert.Empty(CharacterManager.Instance.BecomeFriendStack);

        // the bond and favour survive a save and a resumed run
        Timer.Instance.DayPass();
        Game.Start("01-PipiWorld", keep: true);
        Game.Wait(3);
        // After the day change and a resume on the kept save, favour 28 and the bond text are
        // restored.
        Assert.Equal(28, Npc("阿宅").relationshipAndFavorite.GetFavoriteDegree);
        Assert.Equal("开黑搭档（排位胜率+3）", CharacterManager.Instance.GetEfficentStr(Npc("阿宅")));
    }

    [Fact]
    public void MealsAndDrinksRestoreOncePerDay()
    {
        NewRun();
        Timer.Instance.SetActionPoint = 50;
        Meet("食堂", "小阿姨");
        Read();
        Choose("两荤两素");
        Assert.Contains("行动点+50", Read());
        // The meal adds 50 action points, 50 to 100, and costs 20 money.
        Assert.Equal(100, Timer.Instance.GetActionPoint);
        Assert.Equal(80, Player.Instance.GetMoney);
        Meet("食堂", "小阿姨");
        Read();
        Choose("一荤一素");
        // A second meal the same day is refused without charge.
        Assert.Contains("今天你都吃过了", Read());
        Assert.Equal(100, Timer.Instance.GetActionPoint);
        Assert.Equal(80, Player.Instance.GetMoney);
        Meet("食堂", "小阿姨");
        Read();
        Choose("买绿豆沙");
        Assert.Contains("小阿姨", Read());
        // A drink sets the one-day memory that blocks further drinks.
        Assert.True(GlobalMemery.OneDayMemeryContains("喝过了"));
        Meet("食堂", "小阿姨");
        Read();
        Choose("买可乐");
        Assert.Contains("你不渴买什么饮料啊", Read());
        // The refused cola leaves money at 75, the 80 less only the first drink.
        Assert.Equal(75, Player.Instance.GetMoney);
        // coffee is a drink too: refused, and its price handed back
        Meet("咖啡厅", "springfield");
        Read();
        Choose("买杯咖啡");
        // Coffee checks the same memory; its price is returned, so money stays 75.
        Assert.Contains("今天已经喝过了其它饮料", Read());
        Assert.Equal(75, Player.Instance.GetMoney);
        Timer.Instance.DayPass();
        // The day change clears the one-day memory.
        Assert.False(GlobalMemery.OneDayMemeryContains("吃过了"));
        // the canteen lady's own menu, in the dialogue panel
        Timer.Instance.SetActionPoint = 50;
        Option[] menu = CanteenMenu();
        Assert.Equal(new[] { "一荤一素", "两荤两素", "不用了" }, menu.Select(Name));
        // menu[1] is the bigger meal: action points go from 50 to 100 and money from 75 to 55.
        menu[1].OnClick();
        Game.Wait(1.5f);
        Assert.Contains("两荤两素，吃饱饱。", Game.Screen());
        Assert.Equal(100, Timer.Instance.GetActionPoint);
        Assert.Equal(55, Player.Instance.GetMoney);
        // the closed panel opens again for the next talk in it
        Tap();
        Game.Wait(1);
        Assert.Null(Game.Find<DialogueBox>());
        Meet("宿舍", "王大可");
        Read();
        Choose("打招呼");
        Game.Wait(1.5f);
        Assert.Equal("哟，新来的？", Game.Find<DialogueBox>().Content.text);
        // a best friend is served the bigger meal too
        Tap();
        Game.Wait(1);
        // Favour is raised by 70 without display before the meal is ordered at 0 action points.
        Npc("大阿姨").relationshipAndFavorite.FavoriteDegreeIncreaseAndNoDisplay(70);
        Read();
        Timer.Instance.SetActionPoint = 0;
        CanteenMenu()[1].OnClick();
        Game.Wait(1.5f);
        Assert.Contains("吃这么多，阿姨看着就高兴。", Game.Screen());
        // Action points end at 100 after the meal.
        Assert.Equal(100, Timer.Instance.GetActionPoint);
    }

    [Fact]
    public void DessertsAtTheCafeAreOnePerDay()
    {
        NewRun("02-TaldariaWorld");
        Timer.Instance.SetActionPoint = 10;
        Meet("咖啡厅", "小芸");
        Read();
        Choose("提拉米苏");
        Assert.Contains("行动点+80", Read());
        // The dessert adds 80 action points, 10 to 90.
        Assert.Equal(90, Timer.Instance.GetActionPoint);
        Meet("咖啡厅", "小芸");
        Read();
        Choose("草莓泡芙");
        Assert.Contains("每人限购一份甜点啦", Read());
        // A second dessert is refused; money stays 75 after the first.
        Assert.Equal(75, Player.Instance.GetMoney);
    }

    [Fact]
    public void HobbySessionsNeedTheirConditions()
    {
        NewRun();
        Meet("操场", "海佑");
        Read();
        Choose("学棒球");
        Read();
        Assert.Equal(20, Npc("海佑").relationshipAndFavorite.GetFavoriteDegree);
        // The session sets favour to 20 and leaves 130 action points.
        Assert.Equal(130, Timer.Instance.GetActionPoint);
        // too unhealthy: refused with the points handed back
        Player.Instance.playerPropertise.HealthLose(30);
        Meet("操场", "海佑");
        Read();
        Choose("学棒球");
        // With health cut by 30, the session is refused and its points are handed back.
        Assert.Contains("等你健康大于八十五", Read());
        Assert.Equal(130, Timer.Instance.GetActionPoint);
        // a run needs favour 25
        Meet("操场", "冰冰");
        Read();
        Choose("约跑");
        // Below favour 25 the run is refused, with no points charged.
        Assert.Contains("我们并没有那么熟吧", Read());
        Assert.Equal(130, Timer.Instance.GetActionPoint);
        Meet("湖边", "阿华");
        Read();
        Choose("欣赏画作");
        Read();
        // Viewing the paintings brings favour to 13.
        Assert.Equal(13, Npc("阿华").relationshipAndFavorite.GetFavoriteDegree);
    }

    [Fact]
    public void StudyHelpRaisesWisdom()
    {
        NewRun();
        Meet("教学楼", "聪聪");
        Read();
        Choose("请教难题");
        Assert.Contains("阿聪给你讲了讲解题思路", Read());
        // The study help sets wisdom to 100 and favour to 18.
        Assert.Equal(100, Player.Instance.playerPropertise.GetWisdom);
        Assert.Equal(18, Npc("聪聪").relationshipAndFavorite.GetFavoriteDegree);
    }

    [Fact]
    public void LolWithFriendsWinsPointsAndDuoNeedsDiamond()
    {
        NewRun();
        int winPoint = InteractiveManager.Instance.WinPoint;
        Meet("网吧", "阿宅");
        Read();
        Choose("开黑双排");
        Read();
        // Duo play adds 60 win points; the partner is a friend by then.
        Assert.Equal(winPoint + 60, InteractiveManager.Instance.WinPoint);
        Assert.Equal(Relationship.Friend, Npc("阿宅").relationshipAndFavorite.GetRelationship);
        Meet("网吧", "寒川");
        Read();
        Choose("邀请双排");
        Assert.Contains("我不喜欢输", Read());
        // The refused duo request charges no money and no action points.
        Assert.Equal(100, Player.Instance.GetMoney);
        Assert.Equal(120, Timer.Instance.GetActionPoint);
    }

    [Fact]
    public void CourtshipGiftsDependOnCharm()
    {
        NewRun();
        Player.Instance.playerPropertise.GainCharm(20);
        Meet("操场", "菲菲");
        Read();
        Choose("请喝饮料");
        Assert.Contains("我们不熟", Read());
        // With charm 20 the reply is cool, yet the drink costs 5 and favour goes from 10 to 15.
        Assert.Equal(95, Player.Instance.GetMoney);
        Assert.Equal(15, Npc("菲菲").relationshipAndFavorite.GetFavoriteDegree);

        NewRun("02-TaldariaWorld");
        Meet("酒吧", "美女姐姐");
        Read();
        Choose("请喝酒");
        Assert.Contains("请魅力大于100后再来", Read());
        // Below 100 charm the offer is refused at no cost; after gaining 100 it costs 50.
        Assert.Equal(100, Player.Instance.GetMoney);
        Player.Instance.playerPropertise.GainCharm(100);
        Meet("酒吧", "美女姐姐");
        Read();
        Choose("请喝酒");
        Assert.Contains("小小年纪也懂的搭讪了呀", Read());
        Assert.Equal(50, Player.Instance.GetMoney);
    }

    [Fact]
    public void PlaceEventsSendTheirEmailAndShowTheirPeople()
    {
        NewRun();
        PlaceManager.Instance.GoPlace("操场", 0);
        Game.Wait(2);
        // Before the event starts, no players' label is at the field.
        Assert.DoesNotContain(Object.FindObjectsOfType<NpcLabel>(), l => l.ItemName == "篮球队员");
        Timer.Instance.DayPass();
        Timer.Instance.DayPass();
        // Two days later the event's email has arrived and the event is running.
        Assert.Contains(InteractiveManager.Instance.MyEmailList, e => e.email.Title == "篮球友谊赛");
        Assert.True(EventManager.Instance.IsPlaceEventHappenning("篮球友谊赛"));
        PlaceManager.Instance.GoPlace("操场", 0);
        Game.Wait(2);
        Meet("操场", "篮球队员");
        Assert.Contains("篮球队员", Read());
        Timer.Instance.DayPass();
        // The next day the email is gone, and the label is gone from the map.
        Assert.DoesNotContain(InteractiveManager.Instance.MyEmailList, e => e.email.Title == "篮球友谊赛");
        PlaceManager.Instance.GoPlace("食堂", 0);
        Game.Wait(2);
        Assert.DoesNotContain(Object.FindObjectsOfType<NpcLabel>(), l => l.ItemName == "篮球队员");
        // an event panel kept for the next event waits for its click each time
        EventPanel panel = Object.Instantiate((GameObject)Game.Get(MessageManager.Instance, "EventPanelPrefabs"), MessageManager.Instance.transform).GetComponentInChildren<EventPanel>();
        // On each of two runs the reactivated panel stays open until the tap, then deactivates.
        for (int i = 0; i < 2; i++)
        {
            panel.gameObject.SetActive(true);
            MessageManager.Instance.StartCoroutine(panel.DoContentButDontClose("篮球友谊赛", ""));
            Game.Wait(2);
            Assert.True(panel.gameObject.activeSelf);
            Tap();
            Game.Wait(1);
            Assert.False(panel.gameObject.activeSelf);
        }
    }
}
