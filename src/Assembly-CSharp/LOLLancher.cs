/*
 * Runs the panel for the in-game video-game activity. On enable it scales the panel in and shows
 * how far the current day is from the tournament day. Its three public handlers cover casual play,
 * a ten-match ranked session and the once-a-day tournament. Each handler checks and deducts action
 * points through Timer, then hands Timer a callback. That callback applies happiness, health,
 * win-rate, favour or rank changes, shows dialogue and closes the panel. Closing plays a scale-out
 * animation and then destroys the panel object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LOLLancher : MonoBehaviour
{
	private void OnEnable()
	{
		base.StartCoroutine(this.SetPanel());
	}

	/// <summary>
	/// Buttons stay disabled while the 0.2-second scale-in runs, so a click cannot start an action
	/// mid-animation; the day label is set only after the animation finishes.
	/// </summary>
	private IEnumerator SetPanel()
	{
		foreach (Button button in this.ButtonList)
		{
			button.enabled = false;
		}
		yield return base.StartCoroutine(base.GetComponent<UIAnimation>().ScaleIn(0.2f));
		foreach (Button button in this.ButtonList)
		{
			button.enabled = true;
		}
		// Compares the current day with MatchBegginDay (6): day 7 or later shows the ended text,
		// day 6 the in-progress text, and day 4 a countdown of 6 - 4 = 2 days.
		if (Timer.Instance.GetDay > MatchBegginDay)
		{
			this.MatchDayDisplay.text = "线上赛已结束";
		}
		else if (Timer.Instance.GetDay == MatchBegginDay)
		{
			this.MatchDayDisplay.text = "线上赛进行中";
		}
		else
		{
			this.MatchDayDisplay.text = "距线上赛还有" + (MatchBegginDay - Timer.Instance.GetDay) + "天";
		}
		yield break;
	}

	/// <summary>
	/// Also called from every outcome callback below, so finishing any action removes the panel.
	/// </summary>
	public void ClosePanel()
	{
		SoundManager.Instance.PlayGameClickSound();
		base.StartCoroutine(this.DoClosePanel());
	}

	private IEnumerator DoClosePanel()
	{
		// The scale-out is started without waiting on it; after 0.18 seconds the object is
		// destroyed, slightly before the 0.2-second animation's nominal length.
		base.StartCoroutine(base.GetComponent<UIAnimation>().ScaleOut(0.2f));
		yield return new WaitForSeconds(0.18f);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	/// <summary>
	/// Casual match: costs 30 action points, and when points are short nothing happens beyond the
	/// click sound.
	/// </summary>
	public void 匹配娱乐()
	{
		SoundManager.Instance.PlayGameClickSound();
		if (Timer.Instance.IsActionPointEnough(30))
		{
			Timer.Instance.ActionPointComsume(30);
			// One entry is picked uniformly from six, and 有所领悟 is listed twice, so it comes up
			// with chance 2/6 while each other outcome has 1/6.
			string[] outcomes = new string[] { "连胜", "连败", "有所领悟", "有所领悟", "舍友指导", "躺赢" };
			string outcome = outcomes[UnityEngine.Random.Range(0, outcomes.Length)];
			switch (outcome)
			{
			case "连胜":
				// The stat changes, dialogue and panel close run inside the callback given to
				// ActionPointComsumeLong with the label 玩游戏, not directly in this method.
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					Player.Instance.playerPropertise.HappinessRecover(10f);
					Player.Instance.playerPropertise.HealthLose(2f);
					DialogueManager.Instance.SayWordAndEventOccur("这游戏可太简单了，一波连胜哈哈哈。；嗯，不对，应该说是我太强了。", "你一直连胜，感到很开心。");
					this.ClosePanel();
				}, "玩游戏");
				break;
			case "连败":
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					Player.Instance.playerPropertise.HealthLose(2f);
					Player.Instance.playerPropertise.HappinessLoseInfix(3f);
					// Only the event text differs between the two builds selected by packageFor;
					// the stat changes are the same.
					if (GameManager.Instance.packageFor.Equals(PackageFor.ForKuaibao))
					{
						DialogueManager.Instance.SayWordAndEventOccur("这都什么队友啊，会不会玩，实在是带不动啊。。。", "你连败了好多场，感觉今天白打了。");
					}
					else
					{
						DialogueManager.Instance.SayWordAndEventOccur("这都什么队友啊，会不会玩，实在是带不动啊。。。", "你连败了很多场，听说4399游戏盒有联盟助手，去看看有没有帮助吧。");
					}
					this.ClosePanel();
				}, "玩游戏");
				break;
			case "有所领悟":
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					InteractiveManager.Instance.WinRateIncrease(8);
					Player.Instance.playerPropertise.HappinessRecover(6f);
					Player.Instance.playerPropertise.HealthLose(2f);
					DialogueManager.Instance.SayWordAndEventOccur("这个英雄好想这个出装确实还可以啊，伤害很高。而且又肉，学到了一手。", "你今天感觉自己打游戏的时候有所领悟，水平提高了。");
					this.ClosePanel();
				}, "玩游戏");
				break;
			case "舍友指导":
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					Player.Instance.playerPropertise.HappinessRecover(6f);
					CharacterManager.Instance.GetCharacter("阿宅").relationshipAndFavorite.FavoriteDegreeIncrease(5);
					Player.Instance.playerPropertise.HealthLose(2f);
					DialogueManager.Instance.SayWordAndEventOccur("啊宅，快过来看我的全场最佳，我这波操作是不是很牛批？？！", "你觉得你打出史诗操作，于是开心地邀请舍友来围观。");
					this.ClosePanel();
				}, "玩游戏");
				break;
			case "躺赢":
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					Player.Instance.playerPropertise.HappinessRecover(7f);
					Player.Instance.playerPropertise.HealthLose(2f);
					DialogueManager.Instance.SayWordAndEventOccur("哈哈哈，这局我就突出一个送字，超鬼了都，但是还是赢了，队友带我飞。", "哪有谁走路没摔过呢，虽然你这局表现很差，但是队友带你躺赢了一把。");
					this.ClosePanel();
				}, "玩游戏");
				break;
			// Reached only if a string in outcomes has no matching case.
			default:
				Debug.LogError("Error");
				break;
			}
		}
	}

	/// <summary>
	/// Ranked session: costs 50 action points and simulates ten matches worth 0 or 10 points each,
	/// so TotalWinPoint is a multiple of 10 from 0 to 100.
	/// </summary>
	public void 排位比赛()
	{
		SoundManager.Instance.PlayGameClickSound();
		if (Timer.Instance.IsActionPointEnough(50))
		{
			Timer.Instance.ActionPointComsume(50);
			int TotalWinPoint = 0;
			for (int i = 0; i < 10; i++)
			{
				TotalWinPoint += this.SingleRankMatch();
			}
			// The promotion line is picked here, outside the callbacks, and captured by whichever
			// branch runs.
			string[] promoteWords = new string[] { "哈哈，功夫不负有心人，终于晋级了。", "累死我了，如果不是队友太坑，我早就晋级了。", "晋级了晋级了，今天得好好庆祝一下~~" };
			string promoteWord = promoteWords[UnityEngine.Random.Range(0, promoteWords.Length)];
			// Bands by total: 90–100 lands here, 70–80 in the next branch, 50–60 in the third and
			// 0–40 in the last; seven wins give 70 and take the second branch. Every band passes
			// the full total to WinPiontGain, which reports promotion through the ref flag, and
			// the bands differ only in happiness change and message.
			if (TotalWinPoint > 80)
			{
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					bool promoted = false;
					InteractiveManager.Instance.WinPiontGain(TotalWinPoint, ref promoted);
					if (promoted)
					{
						Player.Instance.playerPropertise.HappinessRecover(6f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur(promoteWord, "你的胜点达到了要求，你晋升成为了" + InteractiveManager.Instance.lolRank.ToString() + "。");
					}
					else
					{
						Player.Instance.playerPropertise.HappinessRecover(4f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur("赢得很轻松嘛，再这样下去，不出几天就能上王者了。我果然还是强啊。", "你一直连胜，你感觉晋级在望。");
					}
					this.ClosePanel();
				}, "玩游戏");
			}
			else if (TotalWinPoint > 60)
			{
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					bool promoted = false;
					InteractiveManager.Instance.WinPiontGain(TotalWinPoint, ref promoted);
					if (promoted)
					{
						Player.Instance.playerPropertise.HappinessRecover(6f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur(promoteWord, "你的胜点达到了要求，你晋升成为了" + InteractiveManager.Instance.lolRank.ToString() + "。");
					}
					else
					{
						Player.Instance.playerPropertise.HappinessRecover(3f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur("我还是蛮凯瑞的，就是这几个队友不行，如果系统给我分配稍微会玩的就好了。", "你胜多败少，你自我感觉还不错。");
					}
					this.ClosePanel();
				}, "玩游戏");
			}
			else if (TotalWinPoint > 40)
			{
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					bool promoted = false;
					InteractiveManager.Instance.WinPiontGain(TotalWinPoint, ref promoted);
					if (promoted)
					{
						Player.Instance.playerPropertise.HappinessRecover(6f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur(promoteWord, "你的胜点达到了要求，你晋升成为了" + InteractiveManager.Instance.lolRank.ToString() + "。");
					}
					else
					{
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur("赢一把输一把，这样下去啥时候才能晋级啊。。。", "你胜负数持平，你可能需要好好提升自己的技术。");
					}
					this.ClosePanel();
				}, "玩游戏");
			}
			else
			{
				Timer.Instance.ActionPointComsumeLong(delegate()
				{
					bool promoted = false;
					InteractiveManager.Instance.WinPiontGain(TotalWinPoint, ref promoted);
					if (promoted)
					{
						Player.Instance.playerPropertise.HappinessRecover(8f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur(promoteWord, "你的胜点达到了要求，你晋升成为了" + InteractiveManager.Instance.lolRank.ToString() + "。");
					}
					else
					{
						Player.Instance.playerPropertise.HappinessLoseInfix(2f);
						Player.Instance.playerPropertise.HealthLose(3f);
						DialogueManager.Instance.SayWordAndEventOccur("唉，我的队友都在干什么，一个个全白给。这游戏没法玩了。", "你输得多赢得少，深陷鱼塘难以自拔，。");
					}
					this.ClosePanel();
				}, "玩游戏");
			}
		}
	}

	/// <summary>
	/// Tournament: before day 6 it shows a countdown, on day 6 it can be entered once, and after
	/// day 6 it only shows the closed message.
	/// </summary>
	public void 线上赛()
	{
		SoundManager.Instance.PlayGameClickSound();
		if (Timer.Instance.GetDay < MatchBegginDay)
		{
			DialogueManager.Instance.SayMyWord("现在还没到线上赛的时间了，再等" + (MatchBegginDay - Timer.Instance.GetDay).ToString() + "天吧。");
		}
		else if (Timer.Instance.GetDay == MatchBegginDay)
		{
			// The 已参加线上赛 entry in the one-day memory blocks a second entry on the same day.
			if (!GlobalMemery.OneDayMemeryContains("已参加线上赛"))
			{
				// Costs 70 action points; when they are short nothing is recorded, so the player
				// can try again the same day.
				if (Timer.Instance.IsActionPointEnough(70))
				{
					Timer.Instance.ActionPointComsume(70);
					Timer.Instance.ActionPointComsumeLong(delegate()
					{
						// Prize money is the rank's underlying enum value times 150; for example,
						// a value of 3 pays 450.
						Player.Instance.GainMoneyAndSay((int)InteractiveManager.Instance.lolRank * 150);
						// Tiers rely on LOLRank's declared order: below 白银, from 白银 up to but not
						// including 钻石, from 钻石 up to but not including 王者, and everything from 王者
						// on.
						if (InteractiveManager.Instance.lolRank < LOLRank.白银)
						{
							Player.Instance.playerPropertise.HealthLose(4f);
							DialogueManager.Instance.SayWordAndEventOccur("哈哈哈，一下子就被淘汰了，果然我的水平还是不行。", "你的线上赛结束了，你为自己赢得了个参与奖。");
						}
						else if (InteractiveManager.Instance.lolRank >= LOLRank.白银 && InteractiveManager.Instance.lolRank < LOLRank.钻石)
						{
							Player.Instance.playerPropertise.HealthLose(4f);
							DialogueManager.Instance.SayWordAndEventOccur("果然我还是挺强的，打进复赛了。", "你的线上赛结束了，你赢得了不错的名次。");
						}
						else if (InteractiveManager.Instance.lolRank >= LOLRank.钻石 && InteractiveManager.Instance.lolRank < LOLRank.王者)
						{
							Player.Instance.playerPropertise.HealthLose(4f);
							Player.Instance.playerPropertise.HappinessRecover(4f);
							DialogueManager.Instance.SayWordAndEventOccur("哇，好刺激，我进了前三欸！！", "你的线上赛结束了，你进入了前三名。");
						}
						else
						{
							Player.Instance.playerPropertise.HealthLose(4f);
							Player.Instance.playerPropertise.HappinessRecover(8f);
							DialogueManager.Instance.SayWordAndEventOccur("这次！！拿到冠军了！！！", "你的线上赛结束了，你获得了冠军。");
						}
						this.ClosePanel();
					}, "比赛中");
					// Recorded right after the callback is handed to Timer, not inside the
					// callback.
					GlobalMemery.OneDayMemeryStr.Add("已参加线上赛");
				}
			}
			else
			{
				DialogueManager.Instance.SayMyWord("今天的线上赛已经结束了，下次再来吧。");
			}
		}
		else
		{
			DialogueManager.Instance.SayMyWord("今年的线上赛结束了，明年再来吧。");
		}
	}

	/// <summary>
	/// One simulated match: WinRate is read as a percentage, so 65 gives a 0.65 chance; a
	/// Random.value roll at or below it scores 10 points, otherwise 0.
	/// </summary>
	private int SingleRankMatch()
	{
		float winChance = InteractiveManager.Instance.WinRate / 100f;
		float value = UnityEngine.Random.value;
		if (value <= winChance)
		{
			return 10;
		}
		return 0;
	}

	/// <summary>
	/// Coroutine form of the 连胜 outcome: applies the stat changes, waits for the spoken line to
	/// finish, then shows the event panel; the four coroutines below follow the same pattern.
	/// </summary>
	private IEnumerator 连胜()
	{
		Player.Instance.playerPropertise.HappinessRecover(10f);
		Player.Instance.playerPropertise.HealthLose(2f);
		yield return base.StartCoroutine(DialogueManager.Instance.SayMyWordCoroutine("这游戏可太简单了，一波连胜哈哈哈。；嗯，不对，应该说是我太强了。"));
		MessageManager.Instance.ShowEventPanel("你一直连胜，感到很开心。");
		yield break;
	}

	private IEnumerator 连败()
	{
		Player.Instance.playerPropertise.HealthLose(2f);
		Player.Instance.playerPropertise.HappinessLoseInfix(3f);
		yield return base.StartCoroutine(DialogueManager.Instance.SayMyWordCoroutine("这都什么队友啊，会不会玩，实在是带不动啊。。。"));
		MessageManager.Instance.ShowEventPanel("你连败了好多场，感觉今天白打了。");
		yield break;
	}

	private IEnumerator 有所领悟()
	{
		InteractiveManager.Instance.WinRateIncrease(5);
		Player.Instance.playerPropertise.HappinessRecover(6f);
		Player.Instance.playerPropertise.HealthLose(2f);
		yield return base.StartCoroutine(DialogueManager.Instance.SayMyWordCoroutine("这个英雄好想这个出装确实还可以啊，伤害很高。而且又肉，学到了一手。"));
		MessageManager.Instance.ShowEventPanel("你今天感觉自己打游戏的时候有所领悟，水平提高了。");
		yield break;
	}

	private IEnumerator 舍友指导()
	{
		Player.Instance.playerPropertise.HappinessRecover(6f);
		CharacterManager.Instance.GetCharacter("阿宅").relationshipAndFavorite.FavoriteDegreeIncrease(5);
		Player.Instance.playerPropertise.HealthLose(2f);
		yield return base.StartCoroutine(DialogueManager.Instance.SayMyWordCoroutine("啊宅，快过来看我的全场最佳，我这波操作是不是很牛批？？！"));
		MessageManager.Instance.ShowEventPanel("你觉得你打出史诗操作，于是开心地邀请舍友来围观。");
		yield break;
	}

	private IEnumerator 躺赢()
	{
		Player.Instance.playerPropertise.HappinessRecover(8f);
		Player.Instance.playerPropertise.HealthLose(2f);
		yield return base.StartCoroutine(DialogueManager.Instance.SayMyWordCoroutine("哈哈哈，这局我就突出一个送字，超鬼了都，但是还是赢了，队友带我飞。"));
		MessageManager.Instance.ShowEventPanel("哪有谁走路没摔过呢，虽然你这局表现很差，但是队友带你躺赢了一把。");
		yield break;
	}

	/// <summary>
	/// Tournament day; SetPanel and 线上赛 both compare Timer's current day against it.
	/// </summary>
	public const int MatchBegginDay = 6;

	public Text MatchDayDisplay;

	/// <summary>
	/// Buttons that SetPanel disables while the panel scales in.
	/// </summary>
	public List<Button> ButtonList = new List<Button>();
}
