/*
 * Shows the player's rank, win points toward the next promotion, rank bonus text and win rate,
 * rewriting all four labels every frame from InteractiveManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LoLRankDisplay : MonoBehaviour
{
	private void SetLOLRankDisplay()
	{
		this.CurrentRankText.text = InteractiveManager.Instance.lolRank.ToString();
		string promoteWinPoint = string.Empty;
		if (InteractiveManager.Instance.lolRank != LOLRank.嘴强王者)
		{
			// The threshold list is indexed by rank value minus one, so the rank with value 1
			// reads entry 0; 嘴强王者 has no next threshold and shows text like "30/--".
			promoteWinPoint = InteractiveManager.Instance.LolRank_WinPointList[Convert.ToInt32(InteractiveManager.Instance.lolRank) - 1].ToString();
		}
		else
		{
			promoteWinPoint = "--";
		}
		this.CurrentWinPoint.text = InteractiveManager.Instance.WinPoint.ToString() + "/" + promoteWinPoint;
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
