/*
 * Holds the handlers that run when the player picks a dialogue option with a non-player character.
 * Most of them read the current speaker from DialogueManager, change that character's favor and
 * the player's stats, money or action points, and pass a line of speech back to DialogueManager to
 * show. Many handlers pick a line at random from a local array, and some first roll a weighted
 * event from an array in which repeated entries raise their odds. Gated handlers check a stat, a
 * rank, a favor level or a key in GlobalMemery's one-day memory, and refusal branches hand the
 * option's listed costs back. Longer activities put their effects inside a callback passed to
 * Timer.Instance.ActionPointComsumeLong along with a label.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// The class has no fields and works entirely through shared singletons. Most handlers use
/// CurrentSpeakCharacter without a null check, so they expect a dialogue with a speaker to be open.
/// </summary>
public class Activity
{
    #region 所有对话

    public void TalkingWithNormalNpc(OptionInfo info)
    {
        // This handler, CommonGreeting, TalkingWithRedHair and Dafan check for a null speaker;
        // with no speaker the option does nothing.
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        if (character != null)
        {
            character.relationshipAndFavorite.FavoriteDegreeIncrease(4);
            // The relationship is read after the +4, so if that increase moves the character to a
            // new relationship, the talk line is looked up under the new relationship's enum name.
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(
                character.myXmlhadle.GetTalkingText(character.relationshipAndFavorite.GetRelationship.ToString()));
        }
    }

    public void CommonGreeting(string OptionName)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        if (character != null)
        {
            // The greeting text is keyed by the relationship's enum name. It goes through
            // DoDialogue rather than the gain-showing call, and this handler changes no stats.
            string talkingText = character.myXmlhadle.FindGreetingText(character.relationshipAndFavorite.GetRelationship.ToString());
            DialogueManager.Instance.DoDialogue(character, talkingText);
        }
    }

    public void TalkEnd(OptionInfo info)
    {
        // Dafan's third option names this method through its ActivityName, so choosing 不用了 from
        // the canteen menu ends up here.
        DialogueManager.Instance.CloseDialogue();
    }
    #endregion

    #region 可接受选项

    #region 寒川

    //排位（开黑）
    public void 开黑双排(OptionInfo info)
    {
        // The speaker is captured before the callback, so the callback keeps using this character
        // even if it runs after the current speaker has changed.
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        Timer.Instance.ActionPointComsumeLong(() =>
        {
            // result starts false because WinPiontGain receives it by ref and is not required to
            // assign it; if it is left untouched, the plain-win line is shown.
            bool result = false;
            InteractiveManager.Instance.WinPiontGain(60, ref result);
            // The +10 favor and the loss of 3 health apply on both outcomes; only the success
            // branch adds 8 happiness.
            character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
            Player.Instance.playerPropertise.HealthLose(3);
            if (result == true)
            {
                Player.Instance.playerPropertise.HappinessRecover(8);
                DialogueManager.Instance.SayWordAndEventOccur(character, "哈哈，果然在下和皮皮桑的配合举世无双，赢得好轻松，还顺便带你晋级了。", "你和阿宅开黑排位并且晋级了，你开心死了。");
            }
            else
            {
                DialogueManager.Instance.SayWordAndEventOccur(character, "不错不错，咱两开黑的战绩一直很稳定。", "你和阿宅配合不错，获得了很多胜利。");
            }
        }, "开黑中");
    }

    //排位（双排）
    public void 邀请双排(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;

        // The >= compares the underlying values of LOLRank, so 钻石 and any rank whose value is
        // higher pass the gate.
        if (InteractiveManager.Instance.lolRank >= LOLRank.钻石)
        {
            character.relationshipAndFavorite.FavoriteDegreeIncrease(15);
            Player.Instance.playerPropertise.HappinessRecover(4);
            string[] text = {"哥哥，你好棒啊，咱们一直在赢哦。下次也要来找我双排哦。", "哈哈哈，咱们两人就是传说中的无敌下路双人组～～！", "哥哥，你说，下次咱们一起去参加网吧赛怎么样？一定能拿到奖金的！" };
            // Unity's integer Random.Range excludes its upper bound, so Range(0, text.Length)
            // gives 0, 1 or 2 here, each equally likely. Every random line in this class is picked
            // the same way.
            string saytext = text[UnityEngine.Random.Range(0, text.Length)];
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
        }
        else
        {
            // The refusal adds the option's MoneySpend back to the player and restores its
            // ActionPointComsume without display. Most refusal branches below repeat this pair.
            Player.Instance.GainMoney(info.MoneySpend);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("啊。。要和我双排嘛？？可是我挺菜的唉。如果哥哥你不够强的话咱们估计会一直输诶。。；要不哪天你到了宗师以上咱们再试试双排吧。我不喜欢输。");
        }
    }

    #endregion

    #region 静静

    public void 买束花(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // A lover gets 4 happiness and the option's money back, shown as a spoken gain. The
        // lover's favor is not changed.
        if (character.relationshipAndFavorite.GetRelationship.Equals(Relationship.Lover))
        {
            Player.Instance.playerPropertise.HappinessRecover(4);
            Player.Instance.GainMoneyAndSay(info.MoneySpend);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("我的小可爱，这些花你喜欢就拿就好了。我哪会收你的钱呢。；这家店你喜欢的话，以后送给你都行。；");
        }
        else
        {
            // Three of the four entries are NormalEvent, so a non-lover gets the normal outcome
            // with odds 3/4 and the free bouquet with odds 1/4. Adding or removing entries shifts
            // these odds.
            string[] randomEvent = { "NormalEvent", "NormalEvent", "NormalEvent", "送花" };
            string[] text = { "知道为什么大家说花和女孩子很配吗。；因为花和女孩子都一样需要精心呵护呀。", "知道吗，路边的野花是没人看的。但是只要我把它们编成好看的花束。放到店里摆着，那么大家都会喜欢。；女孩子也一样哦，精心打扮自己的女孩最有魅力。", "来，这束花是我刚刚编好的，很好看吧。" };
            string eventstring = randomEvent[UnityEngine.Random.Range(0, randomEvent.Length)];
            string saytext = text[UnityEngine.Random.Range(0, text.Length)];
            switch (eventstring)
            {
                case "NormalEvent":
                    character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
                    Player.Instance.playerPropertise.HappinessRecover(4);
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
                    break;
                case "送花":
                    // The free-bouquet outcome gives double the normal favor (10 against 5) and,
                    // like the lover branch, pays MoneySpend back.
                    character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                    Player.Instance.playerPropertise.HappinessRecover(4);
                    Player.Instance.GainMoneyAndSay(info.MoneySpend);
                    DialogueManager.Instance.SayWordAndEventOccur(character, "喜欢花是吗，没事，这束花就送你了。；我觉得你和这束花一样美，它是找到了它的新主人。", "花店老板直接把花送你了，你对他产生了一些好感。");
                    break;
                default:
                    break;
            }
        }
    }

    public void 请喝酒(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // The gate is inclusive: charm 100 passes and 99 is refused.
        if (Player.Instance.playerPropertise.GetCharm >= 100)
        {
            // The +10 favor and the loss of 2 health apply before the switch, so a relationship
            // outside the five cases still gets these changes but shows no line.
            character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
            Player.Instance.playerPropertise.HealthLose(2);
            switch (character.relationshipAndFavorite.GetRelationship)
            {
                case Relationship.Stranger:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("小小年纪也懂的搭讪了呀。真是人小鬼大呢。");
                    break;
                case Relationship.Friend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("看你又高又帅的，在学校一定很多女孩子喜欢吧。；对了，姐姐可以教你怎么去讨好女孩子哦。");
                    break;
                case Relationship.GoodFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("小弟弟又来啦？今天有什么烦心事想跟姐姐倾述的嘛。");
                    break;
                case Relationship.BestFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("没想到我会和一个比我小那么多的男孩子聊得那开心。；～这个世界还是很神奇的。");
                    break;
                case Relationship.Lover:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("哇，我的小男人来啦。今天想聊点什么呢。");
                    break;
                default:
                    break;
            }
        }
        else
        {
            // A refusal gives back the option's money and action points and changes no favor.
            Player.Instance.GainMoney(info.MoneySpend);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("啊？要请姐姐喝酒妈？；哈哈哈，不要啦，等会别人看到说我欺负小朋友呢。；（请魅力大于100后再来）");
        }

    }

    public void 讨论游戏(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        Timer.Instance.ActionPointComsumeLong(() =>
        {
            // The win-rate gain of 3 applies on every call, whatever the favor level.
            InteractiveManager.Instance.WinRateIncrease(3);
            // Favor only grows while it is at or below 50. At 50 this call still adds 10; at 51 it
            // adds nothing, so repeating the activity stops raising favor once favor is above 50.
            if (character.relationshipAndFavorite.GetFavoriteDegree <= 50)
            {
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
            }
            DialogueManager.Instance.SayWordAndEventOccur(character, "你应该这样出装，然后按照这个套路打。。。。。。", "你获得了阿宅的指导，感觉自己的游戏理解更上一层楼。");
        }, "讨论游戏");
    }
    #endregion

    #region 小伟
    public void 聊摄影(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;

        Timer.Instance.ActionPointComsumeLong(() =>
        {
            // Charm rises by 3 on every call. Favor follows the same at-or-below-50 cap as 讨论游戏.
            Player.Instance.playerPropertise.GainCharmAndTalk(3);
            if (character.relationshipAndFavorite.GetFavoriteDegree <= 50)
            {
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
            }
            DialogueManager.Instance.SayWordAndEventOccur(character, "男生应该都学一点摄影，要不然怎么把他的女朋友拍成为照片里最美的风景呢。。。；然而我就算学会了摄影也找不到女朋友。。。", "你向小伟学了几手拍人的诀窍，感觉自己挺有长进。");
        }, "聊摄影");
    }
    #endregion

    #region 静静
    public void 推荐好书(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // There is no timer here, so the favor change, the book-rate gain and the speech all
        // happen at once when the option runs.
        if (character.relationshipAndFavorite.GetFavoriteDegree <= 50)
        {
            character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
        }
        string[] text = { "我前几天啊正好读到一本挺好的书，推荐给你哈。", "虽然我读书不太多，但是我感觉每次读到的书都很有收获呢。", "图书馆里书可多了，如果漫无目的地去读的话，确实不容易找到好书。" };
        string saytext = text[UnityEngine.Random.Range(0, text.Length)];
        // FindGoodBookRateIncreaseAndTalk(5) runs on every call, even when the favor cap blocks
        // the favor gain.
        InteractiveManager.Instance.FindGoodBookRateIncreaseAndTalk(5);
        DialogueManager.Instance.SayWordAndEventOccur(character, saytext, "你和静静交流了挺多看书的经验，静静向你推荐了不少好书。");
    }

    public void 聊书的话题(OptionInfo info)
    {
        Timer.Instance.ActionPointComsumeLong(() =>
        {
            // Unlike most handlers, this one reads the speaker inside the callback, so it uses
            // whoever is current when the callback runs.
            Character character = DialogueManager.Instance.CurrentSpeakCharacter;
            // The +10 favor here has no cap, unlike 推荐好书.
            character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
            string[] text = { "对对对，这本书我超喜欢，里面描写的句子超美的。", "嘛，其实我还是比较喜欢读散文啦，科幻类的书不怎么读。", "下次推荐一本我很喜欢的书给你吧，你一定要读哦。" };
            string saytext = text[UnityEngine.Random.Range(0, text.Length)];
            Player.Instance.playerPropertise.HappinessRecover(5);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
        }, "聊读书");
    }
    #endregion

    #region 聪聪
    public void 请教难题(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // This follows the same cap as the other teaching options but adds 8 favor instead of 10;
        // wisdom rises by 50 each time.
        if (character.relationshipAndFavorite.GetFavoriteDegree <= 50)
        {
            character.relationshipAndFavorite.FavoriteDegreeIncrease(8);
        }
        string[] text = { "这个问题其实很简单，做一个变换，然后就可以泰勒展开了。", "这个证明不难，你观察一下左式是一个卷积形式，你构造一个这样的虚函数，然后就容易证明了。", "这题我给你讲一下思路吧，先把他们写成矩阵形式，然后对比一下矩阵的秩。" };
        string saytext = text[UnityEngine.Random.Range(0, text.Length)];
        Player.Instance.playerPropertise.GainWisdomAndTalk(50);
        DialogueManager.Instance.SayWordAndEventOccur(character, saytext, "阿聪给你讲了讲解题思路，你豁然开朗。");
    }
    #endregion

    #region 阿华
    public void 欣赏画作(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;

        // The six entries give odds of 3/6 = 1/2 for NormalEvent, 2/6 = 1/3 for 提出建议 and 1/6 for
        // 送画. Every branch adds 3 favor; the suggestion adds 100 imaginary and the painting adds 6
        // happiness.
        string[] randomEvent = { "NormalEvent", "NormalEvent", "NormalEvent", "提出建议", "提出建议", "送画"};
        string[] text = { "你好像很喜欢看我画嘛，既然那么喜欢，那为什么不自己尝试一下呢。", "其实画画没你想象中那么难啦，大多数人都只是望而却步罢了。", "我也不是什么专业的水平，只是喜欢认真地画自己想画的东西而已。" };
        string eventstring = randomEvent[UnityEngine.Random.Range(0, randomEvent.Length)];
        string saytext = text[UnityEngine.Random.Range(0, text.Length)];
        switch (eventstring)
        {
            case "NormalEvent":
                character.relationshipAndFavorite.FavoriteDegreeIncrease(3);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
                break;
            case "提出建议":
                character.relationshipAndFavorite.FavoriteDegreeIncrease(3);
                Player.Instance.playerPropertise.GainImaginaryAndTalk(100);
                DialogueManager.Instance.SayWordAndEventOccur(character, "嗯。。我总觉得画出来的明暗关系不太对呢。你能给点建议嘛？", "在学姐的询问下，你给她分享了你对这副画的看法。");
                break;
            case "送画":
                character.relationshipAndFavorite.FavoriteDegreeIncrease(3);
                Player.Instance.playerPropertise.HappinessRecover(6);
                DialogueManager.Instance.SayWordAndEventOccur(character, "嘛，你都在我身边看我画了那么久了，想必是挺喜欢这幅画的。那这幅画干脆送你啦~", "学姐把她的画送给你了，你感觉欣喜若狂。");
                break;
            default:
                break;
        }
    }
    #endregion

    #region 菲菲
    public void 请喝饮料(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // A stranger gets 5 favor and every closer tier gets 10. Any relationship value outside
        // these cases gets nothing and no line.
        switch (character.relationshipAndFavorite.GetRelationship)
        {
            case Relationship.Stranger:
                character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("嘛，我们不熟，所以我不好接受你的。但是还是谢谢你的好意。");
                break;
            case Relationship.Friend:
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("正好我渴死了，那我就不客气地接受咯。");
                break;
            case Relationship.GoodFriend:
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("哇~学弟真贴心，正好我刚运动完，渴死了。");
                break;
            case Relationship.BestFriend:
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("哇~学弟真贴心，正好我刚运动完，渴死了。");
                break;
            case Relationship.Lover:
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("给女朋友买饮料是基本的吧，你还要多学习呢。");
                break;
            default:
                break;
        }
    }
    public void 聊八卦(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // Each of the five lines has odds 1/5. Favor rises by 3 and happiness by 1 on every call,
        // with no gate.
        string[] text = { "听说。。。隔壁班的那个女孩子又换了个男朋友。。；她到底多能撩啊，男朋友每个月一换的。。。", "菲菲你有喜欢的男生嘛？别不告诉我嘛。。。咱俩有啥不能说的。", "今天在课堂上看见个超帅的男生！！就是那个谁谁谁，如果你认识有人有它的联系方式的，一定要告诉我哦~~", "哎呀，好气！我们班上的那个丑女居然也有人看得上，天天在我们面前秀恩爱，祝他们分的快！", "菲菲~~~偷偷告诉你哦。上次有个男孩子向我要你的联系方式呢。。你说我该不该告诉他呢?" };
        string saytext = text[UnityEngine.Random.Range(0, text.Length)];
        character.relationshipAndFavorite.FavoriteDegreeIncrease(3);
        Player.Instance.playerPropertise.HappinessRecover(1);
        DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
    }

    public void 菲菲聊摄影(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        string[] text = { "最近很流行拍vlog，好多人靠vlog火了一把。；虽然我对自己的摄像和剪辑很有信心，但是可惜我并没有什么精彩的故事可以拍。。。", "你看看湖边这景色，真的是太美了。好想多拍几张给大家看。", "快来看看我刚刚拍这张照片，超好看~！" };
        string saytext = text[UnityEngine.Random.Range(0, text.Length)];
        character.relationshipAndFavorite.FavoriteDegreeIncrease(3);
        // Imaginary rises by 20 on every call, a fifth of what 欣赏画作's suggestion event gives.
        Player.Instance.playerPropertise.GainImaginaryAndTalk(20);
        DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
    }
    #endregion

    #region 海佑
    public void 学棒球(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // The gate is inclusive: health 85 passes and 84 is refused. Passing still restores 3
        // health inside the callback.
        if (Player.Instance.playerPropertise.GetHealth >= 85)
        {
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);

                string[] text = { "你先练练挥棒哈，就像我刚刚那样子。；要用上全身的劲，一下子挥出去。", "哇，没想到你挥棒的动作还挺标准嘛。可能你有玩棒球的天赋哦。", "希望棒球的女孩其实还挺多的啦，要不要我把你拉进我们棒球队群里？" };
                string saytext = text[UnityEngine.Random.Range(0, text.Length)];
                Player.Instance.playerPropertise.HealthRecover(3);
                DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend(saytext);
            }, "挥棒中");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            // Even a refused lesson adds 5 favor, besides giving back the option's money and
            // action points.
            character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("你现在的身体不适合剧烈运动，等你健康大于八十五我再教你练习。");
        }
    }
    #endregion

    #region springfield
    public void 买杯咖啡(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // The key 喝过了 is shared with 买可乐 and 买绿豆沙, so having any one of these drinks blocks the
        // other two while the key stays in OneDayMemeryStr.
        if (!GlobalMemery.OneDayMemeryContains("喝过了"))
        {
            character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
            // Coffee adds 5 favor and restores 50 action points whatever the relationship; the
            // switch only picks the line.
            Timer.Instance.ActionPointRecover(50);
            switch (character.relationshipAndFavorite.GetRelationship)
            {
                case Relationship.Stranger:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("谢谢惠顾，这是您的咖啡~");
                    break;
                case Relationship.Friend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("又是你来买咖啡呢，真是太感谢了。");
                    break;
                case Relationship.GoodFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("就算我们是好朋友，咖啡也是不打折的哦。");
                    break;
                case Relationship.BestFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("就算我们是好朋友，咖啡也是不打折的哦。");
                    break;
                case Relationship.Lover:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("就算你是我男票，咖啡也是不打折的哦。");
                    break;
                default:
                    break;
            }
            // The key is added after the effects. Without it, the coffee could be bought again and
            // again.
            GlobalMemery.OneDayMemeryStr.Add("喝过了");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("嘛，虽然我很想为营业额考虑，但是你今天已经喝过了其它饮料了呢。；不许再买其它饮料喝了，这是设定哦。");
        }
    }

    //solo
    public void 篮球Solo(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // One draw decides both the win test and, inside the loss callback, the split between the
        // lesson loss and the plain loss. Example with a rate of 60: value < 0.6 wins (60%), value
        // > 0.8 is the lesson loss (20%), and 0.6 to 0.8 is the plain loss (20%). At a rate of 80
        // or more, every loss falls into the lesson branch.
        float value = UnityEngine.Random.value;
        // Get篮球赛胜率 is treated as a percentage. Dividing by 100f keeps the division in floating
        // point, so 60 becomes 0.6 rather than 0.
        if (value < (InteractiveManager.Instance.Get篮球赛胜率 / 100f))
        {
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                string[] text = { "二比三，好吧，今天算你运气好。；愿赌服输，一百块你拿着。", "嘿，小子今天球运不错啊，乱投都能进。算你赢了。", "无所谓，你赢就你赢吧。反正也就是把你之前输给我的钱还一点给你而已。" };
                string saytext = text[UnityEngine.Random.Range(0, text.Length)];
                Player.Instance.playerPropertise.GainCharmAndTalk(6);
                Player.Instance.playerPropertise.HealthRecover(3);
                // A win pays the player 100 and adds 10 favor, 6 charm and 3 health.
                Player.Instance.GainMoneyAndSay(100);
                DialogueManager.Instance.SayWordAndEventOccur(character, saytext, "你篮球Solo赢了大哥，大哥愿赌服输，给了你一百块钱。");
            }, "打篮球");
        }
        else
        {
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                // Money is checked when the callback runs. With less than 100, the player only
                // recovers 3 health, and favor, charm and money stay as they were.
                if (Player.Instance.GetMoney >= 100)
                {
                    if (value > 0.8)
                    {
                        character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                        Player.Instance.playerPropertise.GainCharmAndTalk(4);
                        Player.Instance.playerPropertise.HealthRecover(3);
                        // The lesson loss matches the plain loss (100 paid, 10 favor, 4 charm, 3
                        // health) and also calls 胜率提高(10).
                        InteractiveManager.Instance.胜率提高(10);
                        Player.Instance.SpendMoneyAndTalk(100);
                        DialogueManager.Instance.SayWordAndEventOccur(character, "小子，虽然你输给了我，但是你挺有潜力。", "你Solo输了，但是你从大哥身上学到了几招。");
                    }
                    else
                    {
                        character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                        string[] text = { "哈哈哈，三比二险胜。；小子水平还可以嘛，但是还是我比较强。", "居然真的敢来和我solo啊，勇气可嘉啊小子。；不知道我是校队王牌么。", "我赢了，轻轻松松。下次多练会再来把小子。" };
                        // The 100 is paid before the line is picked; the plain loss keeps the same
                        // stat changes as the lesson loss except for the 胜率提高 call.
                        Player.Instance.SpendMoneyAndTalk(100);
                        string saytext = text[UnityEngine.Random.Range(0, text.Length)];
                        Player.Instance.playerPropertise.GainCharmAndTalk(4);
                        Player.Instance.playerPropertise.HealthRecover(3);
                        DialogueManager.Instance.SayWordAndEventOccur(character, saytext, "你篮球Solo输了，你失去了一百块。");
                    }
                }
                else
                {
                    Player.Instance.playerPropertise.HealthRecover(3);
                    DialogueManager.Instance.SayWordAndEventOccur(character, "小子，你输啦，钱呢。；啥？身上没钱？没钱你还来，浪费我时间！", "你篮球赛输了，但是你身上没钱，大哥很不开心。");
                }
            }, "打篮球");
        }
    }
    #endregion

    #region 冰冰
    public void 约跑(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // Favor of 25 or more passes. A refusal still adds 5 favor; for example, if
        // FavoriteDegreeIncrease adds its argument, favor at 20 becomes 25 after one refusal, and
        // the next try passes.
        if (character.relationshipAndFavorite.GetFavoriteDegree >= 25)
        {
            Timer.Instance.ActionPointComsumeLong(() =>
            {
                character.relationshipAndFavorite.FavoriteDegreeIncrease(10);
                string[] text = { "呼呼~学长怎么那么慢啊，已经落后我两圈了。", "跑步后真是令人神清气爽呢，学长也这样觉得吗。", "今天跑得真畅快，下次还约哦。" };
                string saytext = text[UnityEngine.Random.Range(0, text.Length)];
                // A run restores 7 health, the largest health gain in this class.
                Player.Instance.playerPropertise.HealthRecover(7);
                DialogueManager.Instance.SayWordAndEventOccur(character, saytext, "你和冰冰一起绕湖跑步，度过了一段充实的时光。");
            }, "锻炼中");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("我们并没有那么熟吧，况且我已经约了人了。");
        }
    }
    #endregion

    #region 火锅店
    public void 草莓泡芙(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // The key 吃过甜点了 is shared with 提拉米苏, so either dessert blocks the other while the key is
        // present.
        if (!GlobalMemery.OneDayMemeryContains("吃过甜点了"))
        {
            // The puff gives 5 favor, 3 happiness and 50 action points. Tiramisu gives 5 favor, 5
            // happiness and 80 action points.
            character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
            Player.Instance.playerPropertise.HappinessRecover(3);
            Timer.Instance.ActionPointRecover(50);
            switch (character.relationshipAndFavorite.GetRelationship)
            {
                case Relationship.Stranger:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("欢迎下次再来~~");
                    break;
                case Relationship.Friend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("小胡桑，下次还要来哦。");
                    break;
                case Relationship.GoodFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("好开心，小胡桑又来光顾了。");
                    break;
                case Relationship.BestFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("好开心，小胡桑又来光顾了。");
                    break;
                case Relationship.Lover:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("欧尼酱！这是爱心蛋糕哦！");
                    break;
                default:
                    break;
            }
            GlobalMemery.OneDayMemeryStr.Add("吃过甜点了");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            // A refused dessert gives back the option's money and action points, and changes no
            // favor.
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("每人限购一份甜点啦，你想变胖胖嘛？");
        }
    }

    public void 提拉米苏(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // This uses the same key as 草莓泡芙, and it must be added below for the one-dessert limit to
        // hold.
        if (!GlobalMemery.OneDayMemeryContains("吃过甜点了"))
        {
            character.relationshipAndFavorite.FavoriteDegreeIncrease(5);
            Player.Instance.playerPropertise.HappinessRecover(5);
            Timer.Instance.ActionPointRecover(80);
            switch (character.relationshipAndFavorite.GetRelationship)
            {
                case Relationship.Stranger:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("欢迎下次再来~~");
                    break;
                case Relationship.Friend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("小胡桑，下次还要来哦。");
                    break;
                case Relationship.GoodFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("好开心，小胡桑又来光顾了。");
                    break;
                case Relationship.BestFriend:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("好开心，小胡桑又来光顾了。");
                    break;
                case Relationship.Lover:
                    DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("欧尼酱！这是爱心蛋糕哦！");
                    break;
                default:
                    break;
            }
            GlobalMemery.OneDayMemeryStr.Add("吃过甜点了");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            Timer.Instance.ActionPointGainAndNoDisplay(info.ActionPointComsume);
            DialogueManager.Instance.DoCharacterSayAndShowGainAndShowBecomeFriend("每人限购一份甜点啦，你想变胖胖嘛？");
        }
    }

    #endregion

    #region 王大可

    /// <summary>
    /// This costs 5 action points right away, through the plain ActionPointComsume, before the talk
    /// line is shown. Unlike TalkingWithNormalNpc, it changes no favor.
    /// </summary>
    public void TalkingWithRedHair(string OptionName)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;

        if (character != null)
        {
            Timer.Instance.ActionPointComsume(5);
            DialogueManager.Instance.DoDialogue(character, character.myXmlhadle.GetTalkingText(character.relationshipAndFavorite.GetRelationship.ToString()));
        }
    }
    #endregion

    #region 大饭店
    /// <summary>
    /// Builds a three-entry menu and swaps it into the open dialogue, together with the text stored
    /// for the chosen option's OptionName. All three entries use NoCondition, so each is offered
    /// without a check.
    /// </summary>
    public void Dafan(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        if (character != null)
        {
            // The ActivityName strings equal the names of this class's methods Yihunyisu,
            // Lianghunliangsu and TalkEnd; if any of those methods is renamed, keep these strings
            // in step.
            List<OptionInfo> options = new List<OptionInfo>();
            OptionInfo op1 = new OptionInfo
            {
                InfoType = NpcLabelType.Character,
                CharacterOrItemName = "大阿姨",
                OptionOrder = 1,
                OptionName = "一荤一素",
                ActivityName = "Yihunyisu",
                EffectText = "花费10￥/回复饥饿",
                optionConditionType = OptionConditionType.NoCondition,
            };
            options.Add(op1);

            // Its EffectText lists 20, which matches the TrySpendMoney(20) in Lianghunliangsu.
            // Yihunyisu charges nothing itself.
            OptionInfo op2 = new OptionInfo
            {
                InfoType = NpcLabelType.Character,
                CharacterOrItemName = "大阿姨",
                OptionOrder = 2,
                OptionName = "两荤两素",
                ActivityName = "Lianghunliangsu",
                EffectText = "花费20￥/回复饥饿",
                optionConditionType = OptionConditionType.NoCondition
            };
            options.Add(op2);

            // The empty EffectText shows no cost for leaving the menu.
            OptionInfo op3 = new OptionInfo
            {
                InfoType = NpcLabelType.Character,
                CharacterOrItemName = "大阿姨",
                OptionOrder = 3,
                OptionName = "不用了",
                ActivityName = "TalkEnd",
                EffectText = string.Empty,
                optionConditionType = OptionConditionType.NoCondition
            };
            options.Add(op3);

            DialogueManager.Instance.DoDialogueAndChangeOption(character, character.myXmlhadle.GetOptionContent(info.OptionName), options);
        }
    }

    public void Yihunyisu(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        string relationType = character.relationshipAndFavorite.GetRelationship.ToString();
        // The text is looked up by the option name, the attribute Relationship and the
        // relationship's enum name, so each relationship tier can have its own line.
        string topic = character.myXmlhadle.GetOptionContent(info.OptionName, "Relationship", relationType);
        // Action points rise with closeness: 30 for a stranger, 50 for a friend, and 80 for any
        // closer tier. Each case closes the dialogue once its text ends.
        switch (character.relationshipAndFavorite.GetRelationship)
        {
            case Relationship.Stranger:
                Timer.Instance.ActionPointRecover(30);
                DialogueManager.Instance.DoDialogueAndCloseWhenEnd(character, topic);
                break;
            case Relationship.Friend:
                Timer.Instance.ActionPointRecover(50);
                DialogueManager.Instance.DoDialogueAndCloseWhenEnd(character, topic);
                break;
            case Relationship.GoodFriend:
            case Relationship.BestFriend:
            case Relationship.Lover:
                Timer.Instance.ActionPointRecover(80);
                DialogueManager.Instance.DoDialogueAndCloseWhenEnd(character, topic);
                break;
            default:
                // A relationship value outside these cases only logs an error, with no action
                // points and no dialogue.
                Debug.LogError("error");
                break;
        }
    }

    public void 一荤一素(OptionInfo info)
    {
        // The key 吃过了 is shared with 两荤两素, so only one canteen meal of these two passes while the
        // key is present.
        if (!GlobalMemery.OneDayMemeryContains("吃过了"))
        {
            Timer.Instance.ActionPointRecover(30);
            string[] text = { "哎哟，小伙子年纪轻轻，正是长身体的时候，怎么吃那么清淡啊。", "小伙子，多吃点啊，身体是革命的本钱。", "阿姨给你多打一点菜哈，多吃点多吃点。", "小伙子想配点饮料吗，可以找旁别这位小阿姨买点饮料，送饭吃可好了。" };
            string topic = text[UnityEngine.Random.Range(0, text.Length)];
            // The line is spoken under the option's CharacterOrItemName rather than the current
            // speaker, so no character object is needed.
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, topic);
            GlobalMemery.OneDayMemeryStr.Add("吃过了");
        }
        else
        {
            // Unlike most refusals in this class, this one gives back only the option's money, not
            // its action points.
            Player.Instance.GainMoney(info.MoneySpend);
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, "小伙子啊，今天你都吃过了，不能浪费食物啊。");
        }
    }

    public void 两荤两素(OptionInfo info)
    {
        if (!GlobalMemery.OneDayMemeryContains("吃过了"))
        {
            // This meal restores 50 action points against 30 for 一荤一素; otherwise the two handlers
            // match.
            Timer.Instance.ActionPointRecover(50);
            string[] text = { "可以啊，小伙子就该吃多点。正是最好的时候。", "阿姨跟你说，这几个菜是最新鲜出炉的，还热乎着。", "这就对了，可别像那些小菇凉，整天说减肥减肥。；一天到晚饭都不吃，能好好学习嘛？" };
            string topic = text[UnityEngine.Random.Range(0, text.Length)];
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, topic);
            GlobalMemery.OneDayMemeryStr.Add("吃过了");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, "小伙子啊，今天你都吃过了，不能浪费食物啊。");
        }
    }

    public void 买可乐(OptionInfo info)
    {
        // Cola shares the 喝过了 key with the coffee and 买绿豆沙, so it counts as the player's one
        // drink.
        if (!GlobalMemery.OneDayMemeryContains("喝过了"))
        {
            Player.Instance.playerPropertise.HappinessRecover(4);
            // Cola adds 4 happiness but costs 1 health, whereas the mung-bean drink adds 3
            // happiness and 1 health.
            Player.Instance.playerPropertise.HealthLose(1);
            string[] text = { "真不懂为什么现在的小孩子都喜欢喝这黑糊糊的玩意。", "上次看新闻说这喝可乐对男同学不好，可是照样天天有人买。", "好多胖胖的同学喜欢喝这个，特别是有个穿绿衣服的同学，每次都过来买。" };
            string topic = text[UnityEngine.Random.Range(0, text.Length)];
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, topic);
            GlobalMemery.OneDayMemeryStr.Add("喝过了");
        }
        else
        {
            Player.Instance.GainMoney(info.MoneySpend);
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, "哎哟，这位同学你不渴买什么饮料啊。");
        }
    }

    public void 买绿豆沙(OptionInfo info)
    {
        if (!GlobalMemery.OneDayMemeryContains("喝过了"))
        {
            Player.Instance.playerPropertise.HappinessRecover(3);
            Player.Instance.playerPropertise.HealthRecover(1);
            string[] text = { "同学，这绿豆沙是阿姨亲自做的，保证好吃。来试试！", "夏天到了，喝点绿豆沙解热哈。", "别看这杯绿豆沙长得不起眼，这可是阿姨在比赛里拿过奖的。" };
            string topic = text[UnityEngine.Random.Range(0, text.Length)];
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, topic);
            GlobalMemery.OneDayMemeryStr.Add("喝过了");
        }
        else
        {
            // As with the meals, the refusal gives back money only.
            Player.Instance.GainMoney(info.MoneySpend);
            DialogueManager.Instance.SayNobodyWordAndShowGain(info.CharacterOrItemName, "哎哟，这位同学你不渴买什么饮料啊。");
        }
    }



    /// <summary>
    /// This handler takes the option name as a string and passes it straight to GetOptionContent,
    /// where Yihunyisu reads info.OptionName.
    /// </summary>
    public void Lianghunliangsu(string OptionName)
    {
        // If TrySpendMoney(20) returns false, the method does nothing more: no action points, no
        // dialogue.
        if (Player.Instance.TrySpendMoney(20))
        {
            Character character = DialogueManager.Instance.CurrentSpeakCharacter;
            string relationType = character.relationshipAndFavorite.GetRelationship.ToString();
            string topic = character.myXmlhadle.GetOptionContent(OptionName, "Relationship", relationType);
            // The tiers give 50, 80 and 100 action points, each 20 to 30 more than Yihunyisu gives
            // for the same relationship.
            switch (character.relationshipAndFavorite.GetRelationship)
            {
                case Relationship.Stranger:
                    Timer.Instance.ActionPointRecover(50);
                    DialogueManager.Instance.DoDialogueAndCloseWhenEnd(character, topic);
                    break;
                case Relationship.Friend:
                    Timer.Instance.ActionPointRecover(80);
                    DialogueManager.Instance.DoDialogueAndCloseWhenEnd(character, topic);
                    break;
                case Relationship.GoodFriend:
                case Relationship.BestFriend:
                case Relationship.Lover:
                    Timer.Instance.ActionPointRecover(100);
                    DialogueManager.Instance.DoDialogueAndCloseWhenEnd(character, topic);
                    break;
                default:
                    // A relationship value outside these cases logs an error; the 20 has already
                    // been spent at this point.
                    Debug.LogError("error");
                    break;
            }
        }
    }
    #endregion

    #endregion
}
