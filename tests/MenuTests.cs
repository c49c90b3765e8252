/*
 * Checks the menu scene through its own methods: the intro and the continue button, hero selection
 * with ad and code unlocks, the gallery, hero level perks, the extra menu actions, and the line
 * runner. Private fields are read through Game.Get, and PlayerPrefs keys are read directly. Tests
 * that restart with keep check what a first boot left in the shared data folder. Code checks go
 * out as real requests, so WaitForReply waits in wall-clock time as well as game time.
 */
using System.Threading;
using AdUnion;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BootPlaysTheIntroAndHidesContinueWithoutASave()
    {
        // With this flag cleared the intro video plays at boot; after five seconds it and the
        // black cover are hidden.
        GlobalMemery.isShowkuaibao = false;
        Game.Start();
        LoadGame menu = Game.Find<LoadGame>();
        Assert.True(menu.KuaibaoVideoPlayer.activeSelf);
        Game.Wait(5);
        Assert.False(menu.KuaibaoVideoPlayer.activeSelf);
        Assert.False(((Image)Game.Get(menu, "blakCover")).gameObject.activeSelf);
        Assert.False(((GameObject)Game.Get(menu, "ContinueGameButton")).activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("有存档3.0"));

        // Booting again on the same data leaves the intro hidden and shows the background.
        Game.Start(keep: true);
        menu = Game.Find<LoadGame>();
        Assert.False(menu.KuaibaoVideoPlayer.activeSelf);
        Assert.True(menu.bg.activeSelf);
    }

    [Fact]
    public void NewGameLoadsTheSelectedHerosWorld()
    {
        Game.Start();
        LoadGame menu = OpenSelection();
        // Feifei has to be unlocked before her select button does anything.
        Game.UnlockByAds(MainCharacterName.Feifei);
        menu.SelectFeifeiButton.onClick.Invoke();
        menu.NewGame();
        Game.Wait(3);
        Assert.Equal(MainCharacterName.Feifei, Game.Find<GameManager>().WhosWorld);
        Assert.Equal("Feifei", PlayerPrefs.GetString("主角"));
        Assert.Equal(1, Timer.Instance.GetDay);
    }

    [Fact]
    public void ContinueResumesTheSavedRunAndNewGameStartsAfresh()
    {
        Game.Start();
        OpenSelection();
        Game.UnlockByAds(MainCharacterName.Taldaria);
        Game.Find<LoadGame>().SelectTaldaRiaButton.onClick.Invoke();
        Game.Find<LoadGame>().NewGame();
        Game.Wait(3);
        // One day is passed so that day 2 tells the saved run apart from a new one.
        Timer.Instance.DayPass();
        Game.Find<GameManager>().ReturnToMain();
        Game.Wait(3);
        LoadGame menu = OpenSelection();
        Assert.True(((GameObject)Game.Get(menu, "ContinueGameButton")).activeSelf);
        // Choosing Pipi before Continue does not change the resumed world: it is still Taldaria's,
        // on day 2.
        menu.SelectPipiButton.onClick.Invoke();
        menu.Continue();
        Game.Wait(3);
        Assert.Equal(MainCharacterName.Taldaria, Game.Find<GameManager>().WhosWorld);
        Assert.Equal(2, Timer.Instance.GetDay);
        Assert.Contains("好像做了一个梦，梦见自己是游戏里的人。。。", Game.Screen());

        Game.Find<GameManager>().ReturnToMain();
        Game.Wait(3);
        // The later NewGame uses the Pipi selection made before Continue and starts again on day
        // 1.
        Game.Find<LoadGame>().NewGame();
        Game.Wait(3);
        Assert.Equal(MainCharacterName.Pipi, Game.Find<GameManager>().WhosWorld);
        Assert.Equal(1, Timer.Instance.GetDay);
    }

    [Fact]
    public void HeroSelectionMarksTheChoiceAndCoversLockedHeroes()
    {
        Game.Start();
        LoadGame menu = OpenSelection();
        Game.UnlockByAds(MainCharacterName.Feifei);
        // Only Feifei was unlocked, so Taldaria's cover stays up.
        Assert.True(((GameObject)Game.Get(menu, "cover")).activeSelf);
        Assert.False(((GameObject)Game.Get(menu, "FeifeiCover")).activeSelf);
        menu.SelectFeifeiButton.onClick.Invoke();
        Assert.Equal("已选择", menu.SelectFeifeiButton.GetComponentInChildren<Text>().text);
        // The chosen button is marked and made non-interactable, while the other heroes stay
        // selectable.
        Assert.False(menu.SelectFeifeiButton.interactable);
        Assert.Equal("选择", menu.SelectPipiButton.GetComponentInChildren<Text>().text);
        Assert.True(menu.SelectPipiButton.interactable);
        menu.ReturnToMain();
        Game.Wait(2);
        Assert.False(((GameObject)Game.Get(menu, "SelectCharacterPanel")).activeSelf);
        OpenSelection();
        // The choice survives closing and reopening the panel.
        Assert.Equal("已选择", menu.SelectFeifeiButton.GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void HeroRedeemCodeFailsWithoutTheKeyServer()
    {
        Game.Start();
        Game.Find<LoadGame>().OpendCheckTaldariaKeyPanel();
        CheckTaldariaKey key = Game.Find<CheckTaldariaKey>();
        Assert.Equal("没有小胡兑换码？没关系，点击下方链接查看获取教程！", key.Title.text);
        key.inputField.text = "ABCD 1234";
        key.TryExchange();
        // Confirm stays off while the request is in flight and comes back on once the failure is
        // shown.
        Assert.False(key.ComfirmButton.interactable);
        WaitForReply(key.Message);
        Assert.Equal("兑换失败！失败原因为:找不到网络", key.Message.text);
        Assert.True(key.ComfirmButton.interactable);
        Assert.Equal(0, PlayerPrefs.GetInt("小胡已解锁"));
        key.Return();
        Game.Wait(1);
        Assert.False(key.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void GiftCodeFailsWithoutTheKeyServer()
    {
        Game.Start();
        Game.Find<LoadGame>().OpendCheckKeyPanel();
        Game.Wait(1);
        ExchangeKeySystem gift = Game.Find<ExchangeKeySystem>();
        Assert.Equal("没有兑换码？没关系，点击下方链接查看获取教程！", gift.Title.text);
        // The toggle stays hidden, and a failed gift code sets neither the redeemed flag nor the
        // exchange flag.
        Assert.False(gift.toggle.gameObject.activeSelf);
        gift.inputField.text = "GIFT2020";
        gift.TryExchange();
        WaitForReply(gift.Message);
        Assert.Equal("兑换失败！失败原因为:找不到网络", gift.Message.text);
        Assert.Equal(0, PlayerPrefs.GetInt("已兑换物品"));
        Assert.Equal(0, PlayerPrefs.GetInt("开启兑换功能"));
        gift.Return();
        Game.Wait(1);
        Assert.False(gift.gameObject.activeSelf);
    }

    [Fact]
    public void KeyChecksHandleEmptyAndRepeatedCodes()
    {
        Game.Start();
        LoadGame menu = Game.Find<LoadGame>();
        menu.OpendCheckFeifeiKeyPanel();
        CheckTaldariaKey key = Game.Find<CheckTaldariaKey>();
        Assert.Equal("没有菲菲兑换码？没关系，点击下方链接查看获取教程！", key.Title.text);
        // An empty code still goes out as a request and fails the same way.
        key.TryExchange();
        WaitForReply(key.Message);
        Assert.Equal("兑换失败！失败原因为:找不到网络", key.Message.text);
        Assert.Equal(0, PlayerPrefs.GetInt("菲菲已解锁"));

        OpenSelection();
        Game.UnlockByAds(MainCharacterName.Taldaria);
        menu.OpendCheckTaldariaKeyPanel();
        // Reopening the panel clears the old message; for a hero who is already unlocked,
        // TryExchange answers at once without a request and leaves confirm usable.
        Assert.Equal("", key.Message.text);
        key.TryExchange();
        Assert.Equal("您已成功兑换，请勿重复兑换！", key.Message.text);
        Assert.True(key.ComfirmButton.interactable);
    }

    [Fact]
    public void HeroUnlocksOnlyAfterFiveCompletedAds()
    {
        Game.Start();
        LoadGame menu = OpenSelection();
        UnlockCharacterPanel unlock = Game.Find<UnlockCharacterPanel>();
        unlock.ShowUnlockPanel(MainCharacterName.Taldaria);
        // An ad that is not completed does not count, so progress stays at 0/5.
        unlock.ShowGainCharacterAd();
        Assert.Equal("已观看视频0/5次", unlock.DisplayText.text);
        for (int i = 0; i < 2; i++)
        {
            AdUnionVideo.TestCompleteNext = true;
            unlock.ShowGainCharacterAd();
        }
        Assert.Equal("已观看视频2/5次", unlock.DisplayText.text);

        // Ad progress is saved, so after a restart the count resumes at 2/5 and three more
        // completed ads reach five.
        Game.Start(keep: true);
        menu = OpenSelection();
        unlock = Game.Find<UnlockCharacterPanel>();
        unlock.ShowUnlockPanel(MainCharacterName.Taldaria);
        Assert.Equal("解锁角色：小胡", unlock.Title.text);
        Assert.Equal("已观看视频2/5次", unlock.DisplayText.text);
        for (int i = 0; i < 3; i++)
        {
            AdUnionVideo.TestCompleteNext = true;
            unlock.ShowGainCharacterAd();
        }
        Game.Wait(1);
        Assert.Equal(1, PlayerPrefs.GetInt("小胡已解锁"));
        Assert.Equal(0, PlayerPrefs.GetInt("菲菲已解锁"));
        // At five the unlock flag is set, the panel closes and Taldaria's cover drops, while
        // Feifei stays locked.
        Assert.False(unlock.gameObject.activeSelf);
        Assert.False(((GameObject)Game.Get(menu, "cover")).activeSelf);
        Assert.True(((GameObject)Game.Get(menu, "FeifeiCover")).activeSelf);
    }

    [Fact]
    public void GalleryShowsEachHerosEndingsAchievementsAndHighScore()
    {
        Game.Start("01-PipiWorld");
        Game.Wait(3);
        AchivementSystem.Instance.MakeAchivement("购物狂");
        AchivementSystem.Instance.GetEndding("地产大亨").IsEnddingAchived = true;
        AchivementSystem.Instance.HightestScore = 260000;
        // SaveDate stores the achievement, the ending and the best score; Feifei's best is written
        // straight to its PlayerPrefs key.
        AchivementSystem.Instance.SaveDate();
        PlayerPrefs.SetInt("菲菲最高分", 90000);

        Game.Start(keep: true);
        LoadGame menu = Game.Find<LoadGame>();
        menu.OpenAchivementPanel();
        Game.Wait(1);
        string pipi = Game.Screen();
        Assert.Contains("当前展示角色：皮皮", pipi);
        Assert.Contains("角色最高分：260000", pipi);
        Assert.Contains("地产大亨", pipi);
        Assert.Contains("达成要求：毕业时排位胜点超过4000", pipi);
        Assert.DoesNotContain("天才", pipi);
        AchivementDisplay bought = UnityEngine.Object.FindObjectsOfType<AchivementDisplay>().Single(a => a.AchivementName.text == "购物狂");
        Assert.True(bought.AchiveSimbol.activeSelf);
        // Having an ending achieved unlocks both other heroes once the menu loads.
        Assert.Equal(1, PlayerPrefs.GetInt("小胡已解锁"));
        Assert.Equal(1, PlayerPrefs.GetInt("菲菲已解锁"));

        // Switching hero changes the best score, the endings and the achievements shown; Taldaria
        // has no score saved, so hers reads 0.
        menu.enddingSystem.DisplayTaldaria();
        Game.Wait(0.1f);
        string taldaria = Game.Screen();
        Assert.Contains("当前展示角色：小胡", taldaria);
        Assert.Contains("角色最高分：0", taldaria);
        Assert.Contains("天才", taldaria);
        Assert.DoesNotContain("购物狂", taldaria);
        menu.enddingSystem.DisplayFeifei();
        Game.Wait(0.1f);
        Assert.Contains("角色最高分：90000", Game.Screen());
        Assert.Contains("会长你好", Game.Screen());
        menu.CloseAchivementPanel();
        Game.Wait(1);
        Assert.False(menu.enddingSystem.gameObject.activeSelf);
    }

    [Fact]
    public void HeroLevelInfoShowsThePerksANewRunGets()
    {
        Game.Start();
        OpenSelection();
        MainCharacterInfo info = Game.Find<MainCharacterInfo>();
        Assert.Equal("人物等级：1", info.人物等级.text);
        Assert.Equal("当前无加成", info.无加成.text);
        Assert.False(info.First加成.gameObject.activeSelf);

        PlayerPrefs.SetInt("PipiCharacterLevel", 3);
        LoadGame menu = Game.Find<LoadGame>();
        // Closing and reopening the panel makes it read the level set above; at level 3 both perk
        // lines show.
        menu.ReturnToMain();
        Game.Wait(2);
        OpenSelection();
        Assert.Equal("人物等级：3", info.人物等级.text);
        Assert.Equal("基础属性+15/每天", info.First加成.text);
        Assert.Equal("开局现金+300", info.Second加成.text);
        Assert.True(info.First加成.gameObject.activeSelf && info.Second加成.gameObject.activeSelf);
        menu.SelectPipiButton.onClick.Invoke();
        menu.NewGame();
        Game.Wait(3);
        // The level-3 cash perk shows up as 300 money at the start of the new run.
        Assert.Equal(300, Player.Instance.GetMoney);
    }

    [Fact]
    public void MenuExtrasReachTheirStandIns()
    {
        Game.Start();
        LoadGame menu = Game.Find<LoadGame>();
        // The console is captured so the actions' output can be checked, and restored in finally
        // so later tests write to it normally.
        TextWriter output = Console.Out, errors = Console.Error;
        StringWriter log = new StringWriter(), errorLog = new StringWriter();
        Console.SetOut(log);
        Console.SetError(errorLog);
        try
        {
            menu.OpenKuaibaoWeb();
            menu.InitAdsSdk();
            menu.Init4399Sdk();
            menu.Test2();
            menu.快爆激活码测试();
            menu.EndGame();
            Game.Wait(1);
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(errors);
        }
        Assert.Contains("OpenURL: https://www.3839.com/a/114111.htm", log.ToString());
        Assert.Contains("Application.Quit", log.ToString());
        // None of the menu actions writes to the error stream.
        Assert.Equal("", errorLog.ToString());
    }

    [Fact]
    public void PlayRefusesAMalformedCommandAndGoesOn()
    {
        Game.Start();
        StringWriter log = new StringWriter();
        Commands commands = new Commands(log);
        foreach (string line in new[] { "click", "wait x", "click LoadGame", "click LoadGame.OpenSelectCharacterPanel", "wait 1" })
        {
            commands.Run(line);
        }
        // Split gives one more piece than there are matches, so 4 pieces mean three rejected
        // lines; the open panel shows that the valid click after them still ran.
        Assert.Equal(4, log.ToString().Split("bad command: ").Length);
        Assert.True(((GameObject)Game.Get(Game.Find<LoadGame>(), "SelectCharacterPanel")).activeSelf);
    }

    static LoadGame OpenSelection()
    {
        LoadGame menu = Game.Find<LoadGame>();
        menu.OpenSelectCharacterPanel();
        Game.Wait(2);
        return menu;
    }

    // The key checks wait on real HTTP requests (each gives up within 5 s), not on game time.
    static void WaitForReply(Text message)
    {
        // At most 150 rounds, each of 0.2 s game time and 100 ms of real sleep, so the wait lasts
        // well past a request's own time limit.
        for (int i = 0; i < 150 && !message.text.StartsWith("兑换失败"); i++)
        {
            Game.Wait(0.2f);
            Thread.Sleep(100);
        }
    }

}
