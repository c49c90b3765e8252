/*
 * Builds the character list from the CharacterSetting XML for the current main character,
 * refreshes every character daily, gates and runs activities, tracks friendships and the current
 * lover, and saves or loads this state as character.save. Start hooks DayPass to the day-passed
 * and school-year-begin events. TryDoActivity checks an activity first; DoActivity then runs it by
 * name through reflection on one Activity instance. Each relationship step pushes three lines onto
 * BecomeFriendStack for later popping. LoadGame replaces the list and relinks the lover by name,
 * so calling 初始化 afterwards would discard the loaded state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using UnityEngine;

//管理当前世界的所有人物
public class CharacterManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake; later instances leave it unchanged.
    /// </summary>
    public static CharacterManager Instance;

    //每次压入三条：奖励、自己的话、描述
    public Stack<string> BecomeFriendStack = new Stack<string>();

    /// <summary>
    /// Changed together with CurrentLover within this class; LoadGame takes both from the save.
    /// </summary>
    public bool IsSingle { get; private set; }

    public Character CurrentLover { get; private set; }

    private List<Character> characterList = new List<Character>();

    private Activity activity = new Activity();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Start runs after every Awake in the scene, so singletons assigned in Awake are already set.
    /// </summary>
    private void Start()
    {
        Timer.Instance.AfterDayPassEvent += DayPass;
        GameManager.Instance.SchoolYearBegginEvent += DayPass;
    }

    public void 初始化()
    {
        // Discards any previous characters before reading the XML defaults.
        characterList = new List<Character>();
        XmlNode mainCharacterNode = InteractiveManager.Instance.LoadMainCharacterNode(InteractiveManager.Instance.LoadXml("CharacterSetting"));
        foreach (XmlNode node in mainCharacterNode.SelectNodes("descendant::Character"))
        {
            XmlElement ele = (XmlElement)node;
            XmlElement fettersEle = (XmlElement)node.SelectSingleNode("./Fetters");
            List<Fetter> fetterList = new List<Fetter>();
            foreach (XmlNode fetterNode in fettersEle.SelectNodes("./Fetter"))
            {
                // Each Fetter takes its Level attribute, its text and its Effect attribute; a
                // missing or non-numeric Level makes int.Parse throw.
                fetterList.Add(new Fetter(int.Parse(((XmlElement)fetterNode).GetAttribute("Level")), fetterNode.InnerText, ((XmlElement)fetterNode).GetAttribute("Effect")));
            }
            XmlElement mainPlaceEle = (XmlElement)node.SelectSingleNode("./MainPlace");
            List<AppearPlace> appearPlaceList = new List<AppearPlace>();
            foreach (XmlNode placeNode in mainPlaceEle.SelectNodes("./AppearPlace"))
            {
                appearPlaceList.Add(new AppearPlace(((XmlElement)placeNode).GetAttribute("PlaceName"), float.Parse(((XmlElement)placeNode).GetAttribute("Rate"))));
            }
            // Initials must name a CharacterInitials member and ConfessionWorkable must read true
            // or false; otherwise parsing throws and initialisation stops at this character.
            Character character = new Character(ele.GetAttribute("Name"), ele.GetAttribute("Sex"), int.Parse(ele.GetAttribute("FavoriteDegree")), ele.GetAttribute("CharacterType"),
                (CharacterInitials)Enum.Parse(typeof(CharacterInitials), ele.GetAttribute("Initials")), bool.Parse(ele.GetAttribute("ConfessionWorkable")), int.Parse(ele.GetAttribute("ConfessionRequireCharm")),
                new Fetters(int.Parse(fettersEle.GetAttribute("CurrentLevel")), fetterList), float.Parse(ele.GetAttribute("SendMessageRate")),
                new MainPlace(float.Parse(mainPlaceEle.GetAttribute("AppearRate")), appearPlaceList));
            character.PatienceRecover();
            characterList.Add(character);
        }
        // A new game starts single, with no pending friendship lines.
        IsSingle = true;
        CurrentLover = null;
        BecomeFriendStack.Clear();
    }

    //每天决定人物出场地点，恢复耐心
    void DayPass()
    {
        foreach (Character character in characterList)
        {
            character.CharacterMainPlace.DeterminAppearPlace();
            character.PatienceRecover();
        }
    }

    /// <summary>
    /// Linear search by name; returns null when nothing matches, for example for a null name.
    /// </summary>
    public Character GetCharacter(string name)
    {
        foreach (Character character in characterList)
        {
            if (character.GetCharacterName == name)
            {
                return character;
            }
        }
        return null;
    }

    public string GetEfficentStr(Character character)
    {
        return character.CharacterFetters.GetCurrentFetterStr();
    }

    #region 活动
    public bool TryDoActivity(OptionInfo info)
    {
        Character character = DialogueManager.Instance.CurrentSpeakCharacter;
        // Action points and patience are only checked here; they are consumed after all three
        // checks pass.
        if (!Timer.Instance.IsActionPointEnough(info.ActionPointComsume))
        {
            return false;
        }
        // With no speaking character, the patience check and the patience cost are both skipped.
        if (character != null && character.GetPatience < info.PatienceSpend)
        {
            MessageManager.Instance.ShowMessageImmediate(character.GetCharacterName + "没有耐心啦。", MessageColor.Red);
            return false;
        }
        if (!Player.Instance.TrySpendMoney(info.MoneySpend))
        {
            return false;
        }
        Timer.Instance.ActionPointComsume(info.ActionPointComsume);
        if (character != null)
        {
            character.PatienConsum(info.PatienceSpend);
        }
        return true;
    }

    //按名字调用Activity中的方法，参数为OptionInfo或选项名
    public void DoActivity(string activityName, OptionInfo info)
    {
        // Looks up a public method by its exact name; an unknown name gives null, and the next
        // line throws.
        MethodInfo mi = typeof(Activity).GetMethod(activityName);
        // A method whose first parameter is a string gets info.OptionName, and any other gets the
        // OptionInfo; every target needs exactly one parameter.
        object parameter = mi.GetParameters()[0].ParameterType == typeof(string) ? (object)info.OptionName : info;
        mi.Invoke(activity, new object[] { parameter });
    }

    public void DoItemActivity(string activityName, OptionInfo info)
    {
        DoActivity(activityName, info);
    }
    #endregion

    #region 关系
    public void BecomeFriendWithSomeOne(string name)
    {
        Character character = GetCharacter(name);
        // Each call advances one fetter level; unlike the other two steps, this one also adds the
        // character to the mail list. An unknown name throws here.
        character.CharacterFetters.NextFettersLevel();
        // The Contains check keeps the mail list free of duplicates.
        if (!InteractiveManager.Instance.MailList.Contains(character))
        {
            InteractiveManager.Instance.MailListAdd(character);
        }
        PushBecomeFriendMessage(character, "你和" + name + "成为了朋友！", "多了一个朋友，微信里也加上了好友。");
    }

    public void BecomeGoodFriendWithSomeOne(string name)
    {
        Character character = GetCharacter(name);
        character.CharacterFetters.NextFettersLevel();
        PushBecomeFriendMessage(character, "你和" + name + "成为了好朋友！", "和" + name + "越来越合得来了。");
    }

    public void BecomeBestFriendWithSomeOne(string name)
    {
        Character character = GetCharacter(name);
        character.CharacterFetters.NextFettersLevel();
        PushBecomeFriendMessage(character, "你和" + name + "成为了挚友！", "人生得一知己足矣。");
    }

    public void ConfessionWith(Character character)
    {
        // Confessing to the current lover again changes nothing and pushes no message.
        if (CurrentLover == character)
        {
            return;
        }
        CurrentLover = character;
        IsSingle = false;
        character.BecomeLover();
        if (!InteractiveManager.Instance.CharacterThatHaveCompress.Contains(character.GetCharacterName))
        {
            InteractiveManager.Instance.CharacterThatHaveCompress.Add(character.GetCharacterName);
        }
        PushBecomeFriendMessage(character, "你和" + character.GetCharacterName + "在一起了！", "从今天起，不再是一个人了。");
    }

    public void BreakOutWithCurrentLover()
    {
        // Requires a lover; when single, CurrentLover is null and this line throws.
        CurrentLover.relationshipAndFavorite.RelationshipBreak();
        IsSingle = true;
        CurrentLover = null;
    }

    //弹出顺序为：描述、自己的话、奖励
    void PushBecomeFriendMessage(Character character, string discription, string myWord)
    {
        // Callers change the relationship before pushing, so this fetter text is the updated one.
        BecomeFriendStack.Push("羁绊：" + GetEfficentStr(character));
        BecomeFriendStack.Push(myWord);
        BecomeFriendStack.Push(discription);
    }
    #endregion

    #region 存档
    public void SaveDate()
    {
        CharacterSaver characterSaver = new CharacterSaver();
        characterSaver.characterList = characterList;
        characterSaver.IsSingle = IsSingle;
        // The lover is stored by name, and LoadGame finds it again in the loaded list.
        characterSaver.CurrentLoverName = CurrentLover == null ? null : CurrentLover.GetCharacterName;

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/character.save");
        bf.Serialize(file, characterSaver);
        file.Close();
    }

    public void LoadGame()
    {
        // Without a save file nothing changes, and the state from 初始化 stays.
        if (File.Exists(Application.persistentDataPath + "/character.save"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // SaveDataBinder makes Deserialize throw SerializationException on any type outside
            // its allowed set.
            bf.Binder = new SaveDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/character.save", FileMode.Open);
            CharacterSaver saver = (CharacterSaver)bf.Deserialize(file);
            file.Close();

            characterList = saver.characterList;
            IsSingle = saver.IsSingle;
            CurrentLover = GetCharacter(saver.CurrentLoverName);
        }
    }

    //只允许存档中出现游戏自身的类型与基础类型
    private class SaveDataBinder : SerializationBinder
    {
        /// <summary>
        /// A name that cannot be resolved is rejected just like a disallowed type.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowedType(type))
            {
                throw new SerializationException("存档中包含不允许的类型：" + typeName);
            }
            return type;
        }

        private static bool IsAllowedType(System.Type type)
        {
            // Arrays are judged by their element type; for example, int[] passes because int is
            // primitive.
            if (type.IsArray)
            {
                return IsAllowedType(type.GetElementType());
            }
            // A generic type passes only if every type argument passes and the type is in
            // System.Collections.Generic. For example, List<string> passes, while Nullable<int>
            // fails because its namespace is System.
            if (type.IsGenericType)
            {
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowedType(argument))
                    {
                        return false;
                    }
                }
                return type.Namespace == "System.Collections.Generic";
            }
            // Enums pass from any assembly; other types must be primitive, string, decimal,
            // DateTime, or defined in this game's assembly.
            return type.Assembly == typeof(CharacterManager).Assembly || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(System.DateTime);
        }
    }
    #endregion
}
