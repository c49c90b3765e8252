using System;
using UnityEngine;
using UnityEngine.UI;

public class LoLRankDisplay : MonoBehaviour
{
	private void SetLOLRankDisplay()
	{
		this.CurrentRankText.text = InteractiveManager.Instance.lolRank.ToString();
		string text = string.Empty;
		if (InteractiveManager.Instance.lolRank != LOLRank.嘴强王者)
		{
			text = InteractiveManager.Instance.LolRank_WinPointList[Convert.ToInt32(InteractiveManager.Instance.lolRank) - 1].ToString();
		}
		else
		{
			text = "--";
		}
		this.CurrentWinPoint.text = InteractiveManager.Instance.WinPoint.ToString() + "/" + text;
		this.CurrentRankReward.text = InteractiveManager.Instance.GetRankEffectStr();
		this.CurrentWinRate.text = InteractiveManager.Instance.WinRate.ToString() + "%";
	}

	private void Update()
	{
		this.SetLOLRankDisplay();
	}

	public Text CurrentRankText;

	public Text CurrentWinPoint;

	public Text CurrentRankReward;

	public Text CurrentWinRate;
}
