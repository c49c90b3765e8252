/*
 * Holds one AchivementSaver in memory. LoadGame reads achivement.save from the persistent data
 * folder, merges in the achievement and ending definitions from XML, and writes the result back.
 * MakeAchivement unlocks an achievement of the current world's main character, saves, and pops up
 * a notice; AchivementCheck clears every pending check flag. HightestScore reads and writes one of
 * two stored scores, chosen by whose world is loaded. LoadGame must run before any member other
 * than MakeAchivement, which loads lazily.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System;

//游戏内的成就与结局，和菜单里的EnddingSystem读写同一个achivement.save
public class AchivementSystem : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake; later instances leave it unchanged.
    /// </summary>
    public static AchivementSystem Instance;

    [SerializeField]
    private GameObject showAchivementPrefabs;

    private AchivementSaver saver;

    public int HightestScore
    {
        // Taldaria's world keeps its own score; every other world shares HightestScore.
        get { return GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria) ? saver.HightestScoreTaldaria : saver.HightestScore; }
        set
        {
            if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
            {
                saver.HightestScoreTaldaria = value;
            }
            else
            {
                saver.HightestScore = value;
            }
        }
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void 初始化()
    {
        LoadGame();
    }

    public void SaveDate()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/achivement.save");
        bf.Serialize(file, saver);
        file.Close();
    }

    //读存档，再并入XML里新增或改了要求的成就和结局，同EnddingSystem.LoadContent
    public void LoadGame()
    {
        // Empty lists keep the saver usable when no save file exists yet.
        saver = new AchivementSaver { AchivementList = new List<Achivement>(), EnddingList = new List<Endding>() };
        if (File.Exists(Application.persistentDataPath + "/achivement.save"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new AchivementSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/achivement.save", FileMode.Open);
            saver = (AchivementSaver)bf.Deserialize(file);
            file.Close();
        }
        // Achievements merge by name alone: saved ones keep their state and owner, and only names
        // missing from the save are added.
        foreach (XmlNode item in InteractiveManager.Instance.LoadXml("AchivementSetting").SelectNodes("//Achivement"))
        {
            string name = item.SelectSingleNode("./AchivementName").InnerText;
            if (!saver.AchivementList.Exists(a => a.AchivementName == name))
            {
                saver.AchivementList.Add(new Achivement
                {
                    AchivementBelongTo = (MainCharacterName)Enum.Parse(typeof(MainCharacterName), ((XmlElement)item).GetAttribute("Name")),
                    AchivementName = name,
                    AchivementStr = item.SelectSingleNode("./AchivementStr").InnerText
                });
            }
        }
        foreach (XmlNode item in InteractiveManager.Instance.LoadXml("EndingStr").SelectNodes("//Endding"))
        {
            Endding old = GetEndding(item.SelectSingleNode("./EnddingName").InnerText);
            // Endings merge by name and requirement. A saved ending whose requirement text changed
            // in the XML is replaced, which drops saved fields such as IsEnddingAchived. For a new
            // ending, Remove(null) finds nothing and changes nothing.
            if (old == null || old.EnddingRequirment != item.SelectSingleNode("./EnddingRequirment").InnerText)
            {
                saver.EnddingList.Remove(old);
                saver.EnddingList.Add(new Endding
                {
                    EnddingBelongTo = (MainCharacterName)Enum.Parse(typeof(MainCharacterName), ((XmlElement)item).GetAttribute("Name")),
                    EnddingName = item.SelectSingleNode("./EnddingName").InnerText,
                    SingleEnddingContent = item.SelectSingleNode("./单身").InnerText,
                    GirlFriendEnddingContent = item.SelectSingleNode("./脱单").InnerText,
                    EnddingRequirment = item.SelectSingleNode("./EnddingRequirment").InnerText
                });
            }
        }
        SaveDate();
    }

    //AchivementCheck标记：本局达成、尚未结算
    public void MakeAchivement(string achivementName)
    {
        //新游戏时CharacterManager.初始化在本类初始化之前就可能加属性
        if (saver == null)
        {
            LoadGame();
        }
        // Matching the owner too means that a name defined for another character is ignored here.
        Achivement achivement = saver.AchivementList.Find(a => a.AchivementName == achivementName && a.AchivementBelongTo == GameManager.Instance.WhosWorld);
        // Unknown or already unlocked achievements return at once, so repeat calls neither save
        // nor show a notice.
        if (achivement == null || achivement.AchivementActiveself)
        {
            return;
        }
        achivement.AchivementActiveself = true;
        achivement.AchivementCheck = true;
        SaveDate();
        ShowAchivement show = Instantiate(showAchivementPrefabs, transform).GetComponent<ShowAchivement>();
        show.SetAchivement(achivement);
        show.ShowIn();
    }

    public void AchivementCheck()
    {
        // Clears the flag on all achievements, whoever owns them, then saves.
        foreach (var item in saver.AchivementList)
        {
            item.AchivementCheck = false;
        }
        SaveDate();
    }

    public Endding GetEndding(string enddingName)
    {
        // Returns null when no ending has that name, which LoadGame treats as a new ending.
        return saver.EnddingList.Find(e => e.EnddingName == enddingName);
    }
}
