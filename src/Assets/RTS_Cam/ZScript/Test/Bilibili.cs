/*
 * Runs the video-watching app. On each enable it binds the shared video list to the card slots,
 * and a card click calls WacthVideo. A video already watched only produces a remark. Otherwise, if
 * the action points cover the cost, the cost is spent and the video is marked watched. The cost
 * comes from the video type's enum value. A long action then starts, whose callback applies stat
 * changes chosen by type and level and posts a remark and event text. Level "1" gives the largest
 * effect and "3" the smallest.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bilibili : MonoBehaviour {
    public List<BiliBiliVideo> BilibiliVideoList;

    private void OnEnable()
    {
        SetBilibili();
    }

    /// <summary>
    /// Handles a card click. All outcomes go through the shared Timer, Player and DialogueManager
    /// singletons.
    /// </summary>
    public void WacthVideo(DisplayVideo displayVideo) {
        // The click sound plays before any check, so it also plays for refused clicks.
        SoundManager.Instance.PlayGameClickSound();
        //该视频已经看过
        if (displayVideo.GetIsWatch) {
            // This branch only produces a remark: no points are spent and no stats change.
            DialogueManager.Instance.SayMyWordAndShowGain("这个视频今天看过了呀，再看就没有意思了。");            
        }
        //该视频未观看过
        else {
            //行动力满足
            if (Timer.Instance.IsActionPointEnough((int)displayVideo.video.videoType))
            {
                // Points are spent and the video is marked watched right away, before the long
                // action starts, while the stat changes only land in its callback. If points fall
                // short, nothing happens at all: the video stays unwatched and no message is
                // shown.
                Timer.Instance.ActionPointComsume((int)displayVideo.video.videoType);
                displayVideo.WatchThis();
                // Each type and level pair has its own callback. A type or level not listed here
                // still spends the points and marks the video watched, but starts no long action.
                switch (displayVideo.video.videoType) {
                //技术
                    case VideoType.技术:
                        // Technical videos raise code skill by 25, 15 or 10 for levels 1 to 3.
                        // Every level costs 2 health and 2 happiness.
                        switch (displayVideo.video.VideoLevel)
                        {
                            // Level strings are compared exactly, so "1" matches but " 1" or "01"
                            // falls through to default.
                            case "1":
                                Timer.Instance.ActionPointComsumeLong(()=> {
                                    Player.Instance.playerPropertise.GainCodeSkillAndTalk(25f);
                                    Player.Instance.playerPropertise.HealthLose(2f);
                                    Player.Instance.playerPropertise.HappinessLoseInfix(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这个教学视频做得很不错，讲得面面俱到，学到了很多东西。", "你看了一条质量很高的视频，你感觉收益良多。");
                                }, "看视频");
                                
                                break;
                            case "2":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainCodeSkillAndTalk(15f);
                                    Player.Instance.playerPropertise.HealthLose(2f);
                                    Player.Instance.playerPropertise.HappinessLoseInfix(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这个教学视频做得还行，还是能学到不少东西的。", "你看了一条质量不错的视频，你感觉有所收获。");
                                }, "看视频");
                                
                                break;
                            case "3":
                                // Level 3 costs the same health and happiness as level 1 while
                                // giving less than half the skill gain.
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainCodeSkillAndTalk(10f);
                                    Player.Instance.playerPropertise.HealthLose(2f);
                                    Player.Instance.playerPropertise.HappinessLoseInfix(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这个教学视频做得一般啊，感觉不是很严谨，有点浪费时间了。", "你看了一条质量一般的视频，感觉有些浪费时间。");
                                }, "看视频");
                                
                                break;
                            default:
                                break;
                        }
                        break;
                    //游戏
                    case VideoType.游戏:
                        // Game videos give 50, 40 or 30 wisdom, cost 1 health and restore 3, 2 or
                        // 1 happiness.
                        switch (displayVideo.video.VideoLevel)
                        {
                            case "1":
                                // Happiness is recovered here, whereas technical videos make it
                                // drop.
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainWisdomAndTalk(50f);
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(3f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这游戏也太有趣了，下次有空下来玩玩。", "你看了一条质量很高的视频，你感觉收益良多。");
                                }, "看视频");
                                
                                break;
                            case "2":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainWisdomAndTalk(40f);
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这游戏挺有趣，直播看看可能还是可以。", "你看了一条质量不错的视频，你感觉有所收获。");
                                }, "看视频");
                                
                                break;
                            case "3":
                                // Even the lowest game tier still gives a net happiness gain of 1.
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainWisdomAndTalk(30f);
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(1f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这么无聊的视频也能做实况了？我反正不会再看第二次了。", "你看了一条质量一般的视频，感觉有些浪费时间。");
                                }, "看视频");
                                
                                break;
                            default:
                                break;
                        }
                        break;
                    //番剧
                    case VideoType.番剧:
                        // Videos of this type call GainImaginaryAndTalk with 50, 40 or 30 and
                        // restore 3, 2 or 1 happiness, with no health cost.
                        switch (displayVideo.video.VideoLevel)
                        {
                            case "1":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainImaginaryAndTalk(50f);
                                    Player.Instance.playerPropertise.HappinessRecover(3f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这绝对是今年最强番了，必须要追呀。", "你看了一条质量很高的视频，你感觉收益良多。");
                                }, "看视频");
                                
                                break;
                            case "2":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainImaginaryAndTalk(40f);
                                    Player.Instance.playerPropertise.HappinessRecover(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这番如果作画再好一点就完美了，不过现在这样也不错。", "你看了一条质量不错的视频，你感觉有所收获。");
                                }, "看视频");
                                
                                break;
                            case "3":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainImaginaryAndTalk(30f);
                                    Player.Instance.playerPropertise.HappinessRecover(1f);
                                    DialogueManager.Instance.SayWordAndEventOccur("额，这部番总感觉哪里不对，看得有点让人摸不着头脑。", "你看了一条质量一般的视频，感觉有些浪费时间。");
                                }, "看视频");
                                
                                break;
                            default:
                                break;
                        }
                        break;

                    //舞蹈
                    case VideoType.舞蹈:
                        // Videos of this type restore 2 health at every level, and happiness by 3,
                        // 2 or 1.
                        switch (displayVideo.video.VideoLevel)
                        {
                            case "1":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    // This is the only type here that recovers health rather than
                                    // losing it.
                                    Player.Instance.playerPropertise.HealthRecover(2f);
                                    Player.Instance.playerPropertise.HappinessRecover(3f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这妹纸是天女下凡吧，这大长腿我能玩一年，粉了粉了。", "你看了一条质量很高的视频，你感觉收益良多。");
                                }, "看视频");
                                
                                break;
                            case "2":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.HealthRecover(2f);
                                    Player.Instance.playerPropertise.HappinessRecover(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("啊，一股青春的气息扑面而来。。。感觉自己被治愈了。", "你看了一条质量不错的视频，你感觉有所收获。");
                                }, "看视频");
                                
                                break;
                            case "3":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.HealthRecover(2f);
                                    Player.Instance.playerPropertise.HappinessRecover(1f);
                                    DialogueManager.Instance.SayWordAndEventOccur("虽然这妹子舞姿不够动人，但是颜值还是在线的，鼓励一下吧。", "你看了一条质量一般的视频，感觉有些浪费时间。");
                                }, "看视频");
                                
                                break;
                            default:
                                break;
                        }
                        break;
                    //鬼畜
                    case VideoType.鬼畜:
                        // Happiness rises by 7, 4 or 3, and only level 1 also costs 1 health.
                        switch (displayVideo.video.VideoLevel)
                        {
                            case "1":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    // The top tier trades a point of health for the largest
                                    // happiness gain of any video here.
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(7f);
                                    DialogueManager.Instance.SayWordAndEventOccur("哎哟，这UP实在是人才，不行了，笑得我肚子痛。。。", "你看了一条质量很高的视频，你感觉收益良多。");
                                }, "看视频");
                                
                                break;
                            case "2":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    // Levels 2 and 3 have no cost beyond the action points.
                                    Player.Instance.playerPropertise.HappinessRecover(4f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这视频。。脑回路够惊奇的，三连鼓励一下吧。", "你看了一条质量不错的视频，你感觉有所收获。");
                                }, "看视频");
                                
                                break;
                            case "3":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    // The lowest tier here still restores 3 happiness, as much as
                                    // the top tier of the game, anime and dance types.
                                    Player.Instance.playerPropertise.HappinessRecover(3f);
                                    DialogueManager.Instance.SayWordAndEventOccur("额，是我不适合看鬼畜嘛，我怎么没有GET到UP的点呢。", "你看了一条质量一般的视频，感觉有些浪费时间。");
                                }, "看视频");                           
                                break;
                            default:
                                break;
                        }
                        break;
                    //广告
                    case VideoType.好游:
                        // This type uses the same numbers as the game type: 50, 40 or 30 wisdom, 1
                        // health lost and 3, 2 or 1 happiness back.
                        switch (displayVideo.video.VideoLevel)
                        {
                            case "1":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainWisdomAndTalk(50f);
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(3f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这游戏叫《避难所：生存》，是一个文字生存类游戏。；看起来真的是超好玩。赶紧去好游快爆APP下载看看。", "你看了一条质量很高的视频，你感觉收益良多。");
                                }, "看视频");
                                
                                break;
                            case "2":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainWisdomAndTalk(40f);
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(2f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这游戏挺有趣的，好像是叫《属性与生活2》对吧？；去好游快爆APP下载看看吧，不知道我能活过几天。", "你看了一条质量不错的视频，你感觉有所收获。");
                                }, "看视频");
                                
                                break;
                            case "3":
                                Timer.Instance.ActionPointComsumeLong(() => {
                                    Player.Instance.playerPropertise.GainWisdomAndTalk(30f);
                                    Player.Instance.playerPropertise.HealthLose(1f);
                                    Player.Instance.playerPropertise.HappinessRecover(1f);
                                    DialogueManager.Instance.SayWordAndEventOccur("这个游戏挺新颖啊，想法很不错。似乎是叫《手机疑讯》，是一个创意的手机悬疑游戏。；好游快爆APP有下载，有空去玩玩。", "你看了一条质量一般的视频。");

                                }, "看视频");
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            
        }
    }
    public void SetBilibili() {
        // Cards are filled in list order, one per displayed video. BilibiliVideoList needs at
        // least as many cards as there are videos, and spare cards keep their old content.
        int i = 0;
        foreach (DisplayVideo displayVideo in InteractiveManager.Instance.displayVideoList) {
            // Each closure captures that iteration's displayVideo, so each card acts on its own
            // video.
            BilibiliVideoList[i].SetVideo(displayVideo,()=> { WacthVideo(displayVideo); });
            i++;
        }          
    }
}
