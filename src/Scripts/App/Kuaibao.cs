/*
 * Handles button clicks for a phone-activity panel: one shows a random flavour line, and three
 * play-a-game actions each spend 20 action points through Timer, roll for a rarer bonus outcome
 * and then apply stat changes through Player.Instance.playerPropertise. The three game methods
 * share one pattern: check points, consume them, draw an outcome from a five-entry table, then
 * pass a callback labelled "游戏中" to Timer.Instance.ActionPointComsumeLong that applies the gains
 * and reports them through DialogueManager. The component keeps no state of its own; every value
 * it touches lives on singletons.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Kuaibao : MonoBehaviour
{
    public void ClickMyUniversity()
    {
        SoundManager.Instance.PlayGameClickSound();
        string[] hint = { "这个游戏真好玩，应该每天都推荐它才对。", "经常做着同一个梦，梦到自己做了个游戏，然后被首页推荐了。。。；嗯。。。只是个梦罢了。", "听说这个游戏的作者曾经很帅。；额，做游戏那么累，估计现在不剩多少头发了吧。", "听说好游快爆APP里可以获取兑换码兑换游戏里的爱尼玛电动车。；有了电动车后，出门就不耗体力了。；简直是超良心啊，赶紧去游戏的详情页看看！" };
        // Random.Range with int arguments excludes the upper bound, so each of the four hints is
        // equally likely and adding a hint to the array needs no other change.
        string pickedHint = hint[UnityEngine.Random.Range(0, hint.Length)];
        DialogueManager.Instance.SayMyWord(pickedHint);
    }

    public void 玩moba()
    {
        SoundManager.Instance.PlayGameClickSound();
        // With fewer than 20 points nothing happens apart from the click sound, which here plays
        // before the check; the other two game methods play it only after the check passes.
        if (Timer.Instance.IsActionPointEnough(20))
        {
            Timer.Instance.ActionPointComsume(20);
            // Four NoEvent entries against one Event give a 1 in 5 (20%) chance of the bonus
            // outcome, so the odds are changed by changing the entry counts.
            string[] eventType = { "NoEvent", "NoEvent", "NoEvent", "NoEvent", "Event" };
            string[] normalText = { "手机上的moba游戏还是比较简单啊，轻轻松松就五杀了。", "这个最新出的英雄玩起来好上瘾，无心学习了都。", "听说学校里好多小姐姐也喜欢玩游戏，想认识几个呢。" };
            string drawnEvent = eventType[UnityEngine.Random.Range(0, eventType.Length)];
            // The normal line is drawn before the switch, but only the NoEvent branch uses it.
            string WordStr = normalText[UnityEngine.Random.Range(0, normalText.Length)];
            switch (drawnEvent)
            {
                case "NoEvent":
                    // The stat changes sit inside a callback to ActionPointComsumeLong, so they
                    // are applied only when that method invokes it, not at this point.
                    Timer.Instance.ActionPointComsumeLong(() =>
                    {
                        Player.Instance.playerPropertise.GainWisdomAndTalk(15f);
                        Player.Instance.playerPropertise.HappinessRecover(3f);
                        Player.Instance.playerPropertise.HealthLose(1f);
                        DialogueManager.Instance.SayMyWordAndShowGain(WordStr);
                    }, "游戏中");
                    break;
                case "Event":
                    Timer.Instance.ActionPointComsumeLong(() =>
                    {
                        Player.Instance.playerPropertise.HappinessRecover(3f);
                        Player.Instance.playerPropertise.HealthLose(1f);
                        Player.Instance.playerPropertise.GainWisdomAndTalk(15f);
                        // On top of the same gains as a normal round, the event adds 5 to the win
                        // rate held by InteractiveManager.
                        InteractiveManager.Instance.WinRateIncrease(5);
                        DialogueManager.Instance.SayWordAndEventOccur("哇，超神了！感觉我的游戏理解提高了呢。", "你通过玩手机MOBA类游戏，提升了自己的游戏理解。");
                    }, "游戏中");
                    break;
            }
        }
    }

    public void 玩沙盒()
    {
        if (Timer.Instance.IsActionPointEnough(20))
        {
            SoundManager.Instance.PlayGameClickSound();
            Timer.Instance.ActionPointComsume(20);
            string[] eventType = { "NoEvent", "NoEvent", "NoEvent", "NoEvent", "Event" };
            string[] normalText = { "最喜欢这种沙盒类游戏了，自由创造的感觉很棒。", "呼，好不容易用方块搭了做城堡。看起来还有模有样的嘛。", "我也好想做大工程，但是可惜没时间啊。" };
            string drawnEvent = eventType[UnityEngine.Random.Range(0, eventType.Length)];
            string WordStr = normalText[UnityEngine.Random.Range(0, normalText.Length)];
            switch (drawnEvent)
            {
                case "NoEvent":
                    Timer.Instance.ActionPointComsumeLong(() =>
                    {
                        Player.Instance.playerPropertise.GainImaginaryAndTalk(15f);
                        Player.Instance.playerPropertise.HappinessRecover(3f);
                        Player.Instance.playerPropertise.HealthLose(1f);
                        DialogueManager.Instance.SayMyWordAndShowGain(WordStr);
                    }, "游戏中");
                    break;
                case "Event":
                    Timer.Instance.ActionPointComsumeLong(() =>
                    {
                        Player.Instance.playerPropertise.GainImaginaryAndTalk(15f);
                        // The sandbox event differs from a normal round only by doubling the
                        // happiness gain from 3 to 6.
                        Player.Instance.playerPropertise.HappinessRecover(6f);
                        Player.Instance.playerPropertise.HealthLose(1f);
                        DialogueManager.Instance.SayWordAndEventOccur("这次遇到了一个很可爱的玩家，我们一起搭了一座宫殿，好开心。", "你完成了一项大工程，你感觉到自己沉浸在创造的喜悦中。");
                    }, "游戏中");
                    break;
            }
        }
    }

    public void 玩解密()
    {
        if (Timer.Instance.IsActionPointEnough(20))
        {
            SoundManager.Instance.PlayGameClickSound();
            Timer.Instance.ActionPointComsume(20);
            string[] eventType = { "NoEvent", "NoEvent", "NoEvent", "NoEvent", "Event" };
            string[] normalText = { "嗯。。。我感觉发现了盲点，这关应该可以通了。", "靠，这个道具居然藏在这里，也太坑爹了吧。", "额。。。好难啊，脑子不够用了，还是请阿宅来解解看吧。" };
            string drawnEvent = eventType[UnityEngine.Random.Range(0, eventType.Length)];
            string WordStr = normalText[UnityEngine.Random.Range(0, normalText.Length)];
            switch (drawnEvent)
            {
                case "NoEvent":
                    Timer.Instance.ActionPointComsumeLong(() =>
                    {
                        Player.Instance.playerPropertise.GainMenmeryAndTalk(15f);
                        Player.Instance.playerPropertise.HappinessRecover(3f);
                        Player.Instance.playerPropertise.HealthLose(1f);
                        DialogueManager.Instance.SayMyWordAndShowGain(WordStr);
                    }, "游戏中");
                    break;
                case "Event":
                    Timer.Instance.ActionPointComsumeLong(() =>
                    {
                        Player.Instance.playerPropertise.GainMenmeryAndTalk(15f);
                        Player.Instance.playerPropertise.HappinessRecover(3f);
                        // The puzzle event adds 4 charm on top of the normal round's gains.
                        Player.Instance.playerPropertise.GainCharmAndTalk(4f);
                        Player.Instance.playerPropertise.HealthLose(1f);
                        DialogueManager.Instance.SayWordAndEventOccur("哈哈哈，终于通关了，这点难题还是难不倒天才的我啊。", "你完全通关了一款解密游戏，你现在自信心爆棚。");
                    }, "游戏中");
                    break;
            }
        }
    }
}
