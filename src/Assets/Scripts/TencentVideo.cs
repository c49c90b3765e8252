/*
 * Provides two entertainment actions costing 30 and 50 action points. Both share the one-day
 * memory tag "看剧了", so doing either one blocks both for the rest of the day. Each action deducts
 * points, records the tag, then picks one of three lines and rolls a 1-in-5 event. Happiness and
 * attribute gains are applied inside the callback passed to ActionPointComsumeLong.
 */
using UnityEngine;

public class TencentVideo : MonoBehaviour
{
    public void 看综艺()
    {
        SoundManager.Instance.PlayGameClickSound();
        // With fewer than 30 action points nothing happens and no message is given.
        if (Timer.Instance.IsActionPointEnough(30))
        {


            if (GlobalMemery.OneDayMemeryContains("看剧了"))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("今天已经看过这些了，看太多还是不太好哦。");
            }
            else
            {
                // Points are deducted and the tag is recorded before the outcome callback runs.
                Timer.Instance.ActionPointComsume(30);
                GlobalMemery.OneDayMemeryStr.Add("看剧了");
                // Four "NoEvent" entries and one "Event" give the event a 1-in-5 chance, since
                // Random.Range with ints excludes its upper bound.
                string[] events = new string[] { "NoEvent", "NoEvent", "NoEvent", "NoEvent", "Event" };
                string[] words = new string[] { "噗哈哈哈。。。不行，笑得我肚子都痛了。", "这部综艺真的是我的快乐源泉呢。", "哈哈哈。太搞笑了吧。为什么这些人那么有才啊~" };
                string eventName = events[UnityEngine.Random.Range(0, events.Length)];
                string WordStr = words[UnityEngine.Random.Range(0, words.Length)];

                switch (eventName)
                {
                    case "NoEvent":
                        Timer.Instance.ActionPointComsumeLong(() =>
                       {
                           Player.Instance.playerPropertise.HappinessRecover(5);
                           DialogueManager.Instance.SayMyWordAndShowGain(WordStr);
                       }, "看综艺");
                        break;
                    case "Event":
                        // The event adds 50 memory on top of the usual 5 happiness.
                        Timer.Instance.ActionPointComsumeLong(() =>
                       {
                           Player.Instance.playerPropertise.HappinessRecover(5);
                           Player.Instance.playerPropertise.GainMenmeryAndTalk(50);
                           DialogueManager.Instance.SayWordAndEventOccur("追这部综艺那么久，好像我的韩语提高了不少哦。", "你看综艺的同时也学到了不少有用的东西。");
                       }, "看综艺");
                        break;

                    default:
                        break;
                }

            }
        }

    }

    public void 看韩剧()
    {
        SoundManager.Instance.PlayGameClickSound();
        // Same flow as 看综艺 at 50 points; the normal outcome gives 5 happiness and 50 imagination.
        if (Timer.Instance.IsActionPointEnough(50))
        {
            if (GlobalMemery.OneDayMemeryContains("看剧了"))
            {
                DialogueManager.Instance.SayMyWordAndShowGain("今天已经看过这些了，看太多还是不太好哦。");
            }
            else
            {
                Timer.Instance.ActionPointComsume(50);
                GlobalMemery.OneDayMemeryStr.Add("看剧了");
                string[] events = new string[] { "NoEvent", "NoEvent", "NoEvent", "NoEvent", "Event" };
                string[] words = new string[] { "啊~~~女主和男一的爱情好令人感动哦。。。快哭了都。", "男一好帅~~~！！真是戳到我的小心心了~", "呜呜呜。。。这些人为什么要这样对女主嘛。。。一群大坏蛋！！！" };
                string eventName = events[UnityEngine.Random.Range(0, events.Length)];
                string WordStr = words[UnityEngine.Random.Range(0, words.Length)];
                switch (eventName)
                {
                    case "NoEvent":
                        Timer.Instance.ActionPointComsumeLong(() =>
                        {
                            Player.Instance.playerPropertise.HappinessRecover(5);
                            Player.Instance.playerPropertise.GainImaginaryAndTalk(50);
                            DialogueManager.Instance.SayMyWordAndShowGain(WordStr);
                        }, "看韩剧");
                        break;
                    case "Event":
                        // The event gives 5 happiness and 100 wisdom instead of the imagination
                        // gain.
                        Timer.Instance.ActionPointComsumeLong(() =>
                        {
                            Player.Instance.playerPropertise.HappinessRecover(5);
                            Player.Instance.playerPropertise.GainWisdomAndTalk(100);
                            DialogueManager.Instance.SayWordAndEventOccur("额。。感觉看多了韩剧，就能猜到它的剧情走向呢。。。；编剧真的是全是套路。", "你看韩剧的同时学到了不少东西。");
                        }, "看韩剧");
                        break;
                    default:
                        break;
                }
            }

        }


    }
}
