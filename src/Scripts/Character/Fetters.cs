/*
 * Tracks a character's fetter level and the per-level entries. Each entry has display text and an
 * effect string that is handed to GameManager.Instance.DoEffect when that level is reached.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Fetters{

	public int CurrentLevel;

	public List<Fetter> FetterList = new List<Fetter>();

	public Fetters(int currentLevel ,List<Fetter> fetterList){
		this.CurrentLevel = currentLevel;
		this.FetterList = fetterList;
		// Only a starting level of 1 fires effects here; any other starting level fires nothing in
		// the constructor.
		if(CurrentLevel == 1){
			SetFettersLevel();
		}
	}

	public string GetCurrentFetterStr(){
		foreach(Fetter fetter in FetterList){
			if(fetter.Level == CurrentLevel){
				return fetter.Content;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Every entry matching the new level fires, so entries that share a level each run their
	/// effect.
	/// </summary>
	public void NextFettersLevel(){
		CurrentLevel++;
		foreach(Fetter fetter in FetterList){
			if(fetter.Level == CurrentLevel){
				GameManager.Instance.DoEffect(fetter.Effect);
			}
		}
	}

	void SetFettersLevel(){
		foreach(Fetter fetter in FetterList){
			if(fetter.Level == CurrentLevel){
				GameManager.Instance.DoEffect(fetter.Effect);
			}
		}
	}
};

[System.Serializable]
public struct Fetter{
	public int Level;
	public string Content;
	public string Effect;

	public Fetter(int Level,string Content,string Effect){
		this.Level = Level;
		this.Content = Content;
		this.Effect = Effect;
	}
};
