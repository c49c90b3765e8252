/*
 * Decides on construction whether a character appears today and where. One roll against AppearRate
 * sets IsAppearToday, and only on a hit does a second roll pick one of the AppearPlace entries,
 * each of which carries a name and a rate.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MainPlace{

	public float AppearRate;

	public List<AppearPlace> AppearPlaceList = new List<AppearPlace>();

	public bool IsAppearToday;

	public AppearPlace CurrentAppearPlace;

	public MainPlace(float AppearRate ,List<AppearPlace> AppearPlaceList){
		this.AppearRate = AppearRate;
		this.AppearPlaceList = AppearPlaceList;
		DeterminAppearPlace();
	}

	/// <summary>
	/// Can be called again to reroll. When the character does not appear, CurrentAppearPlace keeps
	/// whatever value it had before.
	/// </summary>
	public void DeterminAppearPlace(){
		float appearRoll = Random.value;

		if(appearRoll<AppearRate){//角色会出场
			IsAppearToday = true;
			SelectAppearPlace();
		}else{//角色不出场
			IsAppearToday = false;
		}
	}

	/// <summary>
	/// Needs at least one entry, and only the first two take part. For example, a first Rate of 0.3
	/// gives the first place a 30% chance and the second place 70%.
	/// </summary>
	void SelectAppearPlace(){
		if(AppearPlaceList.Count>1){
			float placeRoll = Random.value;
			if(placeRoll < AppearPlaceList[0].Rate){//在第一个地点
				CurrentAppearPlace = AppearPlaceList[0];
			}else{
				CurrentAppearPlace = AppearPlaceList[1];
			}

		}else{
			CurrentAppearPlace = AppearPlaceList[0];
		}
	}
};

[System.Serializable]
public struct AppearPlace{
	public string PlaceName;
	public float Rate;

	public AppearPlace(string PlaceName,float Rate){
		this.PlaceName = PlaceName;
		this.Rate = Rate;
	}
};
