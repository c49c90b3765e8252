/*
 * Shows the character level stored in PlayerPrefs under PipiCharacterLevel, along with its bonus
 * text, each time the object is enabled. Player.GetCharacterLevelEffect returns either 无加成, which
 * shows a single no-bonus label, or two parts joined by a full-width semicolon, which fill two
 * labels.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class MainCharacterInfo : MonoBehaviour
{
	private void OnEnable()
	{
		this.SetMainCharacterInfo();
	}

	public void SetMainCharacterInfo()
	{
		// On first run the key is created with level 1 and saved before it is read.
		if (!PlayerPrefs.HasKey("PipiCharacterLevel"))
		{
			PlayerPrefs.SetInt("PipiCharacterLevel", 1);
			PlayerPrefs.Save();
			this.SetInfo(PlayerPrefs.GetInt("PipiCharacterLevel"));
		}
		else
		{
			this.SetInfo(PlayerPrefs.GetInt("PipiCharacterLevel"));
		}
	}

	public void SetInfo(int CharacterLevel)
	{
		string characterLevelEffect = Player.GetCharacterLevelEffect(CharacterLevel);
		this.人物等级.text = "人物等级：" + CharacterLevel;
		if (characterLevelEffect.Equals("无加成"))
		{
			this.First加成.gameObject.SetActive(false);
			this.Second加成.gameObject.SetActive(false);
			this.无加成.gameObject.SetActive(true);
			this.无加成.text = "当前无加成";
		}
		else
		{
			// Splits on the full-width ；; the string must contain one so that effects[1] exists.
			string[] effects = Regex.Split(characterLevelEffect, "；");
			this.无加成.gameObject.SetActive(false);
			this.First加成.gameObject.SetActive(true);
			this.Second加成.gameObject.SetActive(true);
			this.First加成.text = effects[0];
			this.Second加成.text = effects[1];
		}
	}

	public Text 无加成;

	public Text 人物等级;

	public Text First加成;

	public Text Second加成;
}
