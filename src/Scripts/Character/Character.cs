/*
 * Holds one character's identity, confession settings and patience, and ties together its favour
 * state, fetter levels and daily appearance, which are built elsewhere and passed in. The
 * constructor parses sex and type from strings and creates a fresh favour tracker from the
 * starting degree. BecomeLover moves both the relationship and the fetter level in one call.
 */
using UnityEngine;
using UnityEngine.UI;

//人物类

//人物有关系值

//然后有名字，在保存文档中读取设置
[System.Serializable]
public class Character{

	public RelationshipAndFavorite relationshipAndFavorite;
    // 自己设置的方法
    // 前置依赖设置方法
    public Fetters CharacterFetters;
    //出场设置
    public MainPlace CharacterMainPlace;

    public float SendMessageRate;

    public MyTool.XmlHandle myXmlhadle;


    protected CharacterType characterType;

    protected CharacterInitials characterInitials;

    protected bool confessionWorkable;

    protected int confessionCharmRequire;

    protected string characterName;//名称

    protected CharacterSex characterSex;

    public const int MaxPatience = 3;

    /// <summary>
    /// Not set by the constructor, so it stays 0 until PatienceRecover fills it to MaxPatience.
    /// </summary>
    protected int Patience;

    //人物一开始就会有一定的关系度
    public Character(string CharacterName,string sex,int favoriteDegree,string characterType,CharacterInitials characterInitials,bool confessionWorkable, int confessionRequireCharm,Fetters characterFetters,float sendMessageRate,MainPlace mainPlace){
        this.characterName = CharacterName;
        // Enum.Parse throws on a name that is not a member of CharacterSex, and the same applies
        // to CharacterType on the next line.
        this.characterSex = (CharacterSex)System.Enum.Parse(typeof(CharacterSex),sex);
        this.characterType = (CharacterType)System.Enum.Parse(typeof(CharacterType), characterType);
        this.characterInitials = characterInitials;
        // Uses the computing constructor, so the starting relationship is derived from
        // favoriteDegree rather than taken from saved state.
        this.relationshipAndFavorite = new RelationshipAndFavorite(characterName,favoriteDegree);
        this.confessionWorkable = confessionWorkable;
        this.confessionCharmRequire = confessionRequireCharm;

        myXmlhadle = new MyTool.XmlHandle(CharacterName);

        this.CharacterFetters = characterFetters;
        //属性，设置信息发送频率
        this.SendMessageRate = sendMessageRate;

        this.CharacterMainPlace = mainPlace;
    }

    public CharacterType GetCharacterType{
        get{
            return characterType;
        }
    }

    public CharacterInitials GetCharacterInitials{
        get{
            return characterInitials;
        }
    }

    public bool GetConfessionWorkable{
        get{
            return confessionWorkable;
        }
    }

    public int GetConfessionCharmRequire{
        get{
            return confessionCharmRequire;
        }
    }

    //实际情况 confessionCharmRequire - (FavoriteDegree-75)
    public int GetEfficienConfessionCharmRequire{
        get{
            // Each point of favour above 75 lowers the charm needed, and each point below 75
            // raises it. A requirement of 80 gives 65 at favour 90 and 95 at favour 60.
            return confessionCharmRequire - (relationshipAndFavorite.GetFavoriteDegree - 75);
        }
    }

    public string GetCharacterName{
        get{
            return characterName;
        }
    }

    public CharacterSex GetCharacterSex{
        get{
            return characterSex;
        }
    }

    public int GetPatience{
        get{
            return Patience;
        }
    }
    public void PatienceRecover(){
        Patience = MaxPatience;
    }

    /// <summary>
    /// Subtracts and then floors at 0, so consuming 5 from 3 leaves 0.
    /// </summary>
    public void PatienConsum(int value){
        Patience-=value;
        if(Patience < 0){
            Patience = 0;
        }
    }

    public void BecomeLover(){
        relationshipAndFavorite.BecomeLover();
        CharacterFetters.NextFettersLevel();
    }
}
