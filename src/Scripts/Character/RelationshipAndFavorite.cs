/*
 * Keeps a character's favour degree, capped at 100, and derives a relationship tier from it.
 * CharacterManager is notified when an increase moves the tier. Lover and BlackList are set only
 * by their explicit methods, and Lover stops further tier changes from increases. The two increase
 * methods differ only in that FavoriteDegreeIncrease also pushes an on-screen message.
 */
using UnityEngine;

[System.Serializable]
public class RelationshipAndFavorite{
	private const int MinValue = 9;

	private string CharacterName;
	private Relationship relationship;
	private int favoriteDegree;

	public RelationshipAndFavorite(string CharacterName,int favoritedegree){
		this.CharacterName = CharacterName;
		this.favoriteDegree = favoritedegree;
		relationship = Relationship.Stranger;//初始化为陌生人
		SetRelationship();
	}

	/// <summary>
	/// Restores a saved relationship exactly as given, without recomputing it from the degree.
	/// </summary>
	public RelationshipAndFavorite(string CharacterName,int favoritedegree,Relationship relationship){
		this.CharacterName = CharacterName;
		this.favoriteDegree = favoritedegree;
		this.relationship = relationship;
	}

	public string GetCharacterName{
		get{
			return CharacterName;
		}
	}

	public Relationship GetRelationship{
		get{
			return relationship;
		}
	}

	public int GetFavoriteDegree{
		get{
			return favoriteDegree;
		}
	}


	/// <summary>
	/// Tiers are below 25 Stranger, 25 to 49 Friend, 50 to 74 GoodFriend, and 75 and up BestFriend.
	/// </summary>
	void SetRelationship(){
		if(favoriteDegree<25){
			relationship = Relationship.Stranger;
		}

		if(favoriteDegree>=25 && favoriteDegree<50){
			relationship = Relationship.Friend;
		}

		if(favoriteDegree>=50 && favoriteDegree<75){
			relationship = Relationship.GoodFriend;
		}

		if(favoriteDegree>=75){
			relationship = Relationship.BestFriend;
		}
	}

	public void BecomeLover(){
		relationship = Relationship.Lover;
	} 

	public void RelationshipBreak(){
		relationship = Relationship.BlackList;
	}

	public void FavoriteDegreeIncreaseAndNoDisplay(int value){
		// Does nothing once the degree is at 100; otherwise, for example, 95 plus 10 is clamped to
		// 100.
		if(favoriteDegree<100){
			favoriteDegree+=value;

			if(favoriteDegree>100){
				favoriteDegree = 100;
			}

			// This achievement call runs on every increase that passes the cap check while the
			// world is MainCharacterName.Pipi.
			if(GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi)){
				AchivementSystem.Instance.MakeAchivement("我的朋友很少");
			}

			//如果关系为爱人，那么不等级提升
			if(relationship!=Relationship.Lover){
				Relationship PrevRelationtype = this.relationship;

				SetRelationship();
				// Only the final tier is announced. Going from 20 to 55 reports GoodFriend and
				// skips Friend, and a move down to Stranger reports nothing.
				if(PrevRelationtype != relationship){
					switch (relationship)
						{
							case Relationship.Friend:
								CharacterManager.Instance.BecomeFriendWithSomeOne(CharacterName);
								break;
							case Relationship.GoodFriend:
								CharacterManager.Instance.BecomeGoodFriendWithSomeOne(CharacterName);
								break;
							case Relationship.BestFriend:
								CharacterManager.Instance.BecomeBestFriendWithSomeOne(CharacterName);
								break;
						}
				}
			} 
		}
	}

	public void FavoriteDegreeIncrease(int value){
		if(favoriteDegree<100){
			favoriteDegree+=value;

			if(favoriteDegree>100){
				favoriteDegree = 100;
			}

			if(GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi)){
				AchivementSystem.Instance.MakeAchivement("我的朋友很少");
			}

			// Shows the requested value, not the amount actually added after clamping.
			MessageManager.Instance.PushMessageInStack("与"+ CharacterName +"好感度  +" + value.ToString());

			//如果关系为爱人，那么不等级提升
			if(relationship!=Relationship.Lover){
				Relationship PrevRelationtype = this.relationship;

				SetRelationship();
				if(PrevRelationtype != relationship){
					switch (relationship)
						{
							case Relationship.Friend:
								CharacterManager.Instance.BecomeFriendWithSomeOne(CharacterName);
								break;
							case Relationship.GoodFriend:
								CharacterManager.Instance.BecomeGoodFriendWithSomeOne(CharacterName);
								break;
							case Relationship.BestFriend:
								CharacterManager.Instance.BecomeBestFriendWithSomeOne(CharacterName);
								break;
						}
				}
			} 
		}
	}
}
