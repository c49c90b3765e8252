/*
 * Keeps per-character lists of endings and achievements plus two high scores, and fills two panels
 * with display prefabs built from them. On enable both lists are cleared and LoadContent runs. If
 * achivement.save exists under Application.persistentDataPath, it is read back with
 * BinaryFormatter through AchivementSaveBinder. Entries from the XML settings under
 * Resources/XmlSetting are then merged in, and the result is written straight back to the file.
 * The public Display methods rebuild the panels for one character from the in-memory lists without
 * touching disk.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

/// <summary>
/// Limits what the formatter may create while reading the save file. A type is accepted only if it
/// comes from the assembly that defines AchivementSaver, or is a System.Collections.Generic type
/// from mscorlib. Anything else aborts deserialization with a SerializationException.
/// </summary>
sealed class AchivementSaveBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        string ownAssembly = typeof(AchivementSaver).Assembly.GetName().Name;
        // The formatter can pass a full assembly name, so besides an exact match the name followed
        // by a comma and its version and culture fields is accepted.
        bool isOwnType = assemblyName == ownAssembly || assemblyName.StartsWith(ownAssembly + ",");
        bool isCollectionType = assemblyName.StartsWith("mscorlib") && typeName.StartsWith("System.Collections.Generic.");
        if (!isOwnType && !isCollectionType)
        {
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
        // Returning null does not reject the type; it lets the formatter resolve it by its usual
        // rules, so this binder only filters and never redirects.
        return null;
    }
}

public class EnddingSystem : MonoBehaviour
{
    [HideInInspector]
    public List<Endding> EndingList = new List<Endding>();

    [HideInInspector]
    public List<Achivement> AchivementList = new List<Achivement>();

    [HideInInspector]
    public int HightestScore;
    [HideInInspector]
    public int HightestScoreTaldaria;

    public AchivementAndEndingPanel EndingPanel;
    public AchivementAndEndingPanel AchivementPanel;
    public Text CurrentDisplayCharacter;
    public EndingDisplay  endingDisplayPrefabs;
    public AchivementDisplay achivementDisplayPrefabs;

    public Text HighestPoint;

    public Button PipiBtn;
    public Button TaldariaBtn;
    public Button FeifeiBtn;

    public Color ClickColor;

    /// <summary>
    /// Clearing both lists makes the emptiness check in EndingAndAchivementDisplay true, so every
    /// enable reloads from the save file and XML.
    /// </summary>
    private void OnEnable()
    {
        EndingList.Clear();
        AchivementList.Clear();
        Debug.Log(File.Exists(Application.persistentDataPath + "/achivement.save"));
        EndingAndAchivementDisplay();
    }

    /// <summary>
    /// Default view: the same rebuild as DisplayPipi, except that the data is loaded first when
    /// either list is empty.
    /// </summary>
    void EndingAndAchivementDisplay()
    {
        EndingPanel.ClearContent();
        AchivementPanel.ClearContent();

        {
            //Button 颜色变换和Character Text变换
            PipiBtn.GetComponent<Image>().color = ClickColor;
            TaldariaBtn.GetComponent<Image>().color = Color.white;
            FeifeiBtn.GetComponent<Image>().color = Color.white;
            CurrentDisplayCharacter.text = "当前展示角色：皮皮";
        }

        if (EndingList.Count==0 || AchivementList.Count == 0)
        {
            Debug.Log("Running3");
            LoadContent();
        }

        foreach (var Ending in EndingList)
        {
            Debug.Log("Running1");
            if (Ending.EnddingBelongTo.Equals(MainCharacterName.Pipi))
            {
                EndingDisplay ED = Instantiate(endingDisplayPrefabs);
                ED.SetEndingDisplay(Ending);
                EndingPanel.AddItem(ED.transform);
            }
        }
        foreach (var achivement in AchivementList)
        {
            Debug.Log("Running2");
            if (achivement.AchivementBelongTo.Equals(MainCharacterName.Pipi))
            {
                AchivementDisplay achivementDisplay = Instantiate(achivementDisplayPrefabs);
                achivementDisplay.SetAchivementDisplay(achivement);
                AchivementPanel.AddItem(achivementDisplay.transform);
            }
        }
        HighestPoint.text = "角色最高分：" + HightestScore.ToString();
    }

    /// <summary>
    /// Rebuilds both panels for the first character from the lists already in memory, creating one
    /// prefab per matching entry; if nothing has been loaded the panels come out empty.
    /// </summary>
    public void DisplayPipi()
    {
        EndingPanel.ClearContent();
        AchivementPanel.ClearContent();
        {
            //Button 颜色变换
            PipiBtn.GetComponent<Image>().color = ClickColor;
            TaldariaBtn.GetComponent<Image>().color = Color.white;
            FeifeiBtn.GetComponent<Image>().color = Color.white;
            CurrentDisplayCharacter.text = "当前展示角色：皮皮";
        }
        foreach (var Ending in EndingList)
        {
            Debug.Log("Running1");
            if (Ending.EnddingBelongTo.Equals(MainCharacterName.Pipi))
            {
                EndingDisplay ED = Instantiate(endingDisplayPrefabs);
                ED.SetEndingDisplay(Ending);
                EndingPanel.AddItem(ED.transform);
            }
        }
        foreach (var achivement in AchivementList)
        {
            Debug.Log("Running2");
            if (achivement.AchivementBelongTo.Equals(MainCharacterName.Pipi))
            {
                AchivementDisplay achivementDisplay = Instantiate(achivementDisplayPrefabs);
                achivementDisplay.SetAchivementDisplay(achivement);
                AchivementPanel.AddItem(achivementDisplay.transform);
            }
        }
        HighestPoint.text = "角色最高分：" + HightestScore.ToString();
    }

    /// <summary>
    /// Same rebuild as DisplayPipi, but it filters on MainCharacterName.Taldaria, highlights
    /// TaldariaBtn and shows HightestScoreTaldaria.
    /// </summary>
    public void DisplayTaldaria()
    {
        EndingPanel.ClearContent();
        AchivementPanel.ClearContent();
        {
            //Button 颜色变换
            TaldariaBtn.GetComponent<Image>().color = ClickColor;
            PipiBtn.GetComponent<Image>().color = Color.white;
            FeifeiBtn.GetComponent<Image>().color = Color.white;
            CurrentDisplayCharacter.text = "当前展示角色：小胡";
        }
        foreach (var Ending in EndingList)
        {
            Debug.Log("Running1");
            if (Ending.EnddingBelongTo.Equals(MainCharacterName.Taldaria))
            {
                EndingDisplay ED = Instantiate(endingDisplayPrefabs);
                ED.SetEndingDisplay(Ending);
                EndingPanel.AddItem(ED.transform);
            }
        }
        foreach (var achivement in AchivementList)
        {
            Debug.Log("Running2");
            if (achivement.AchivementBelongTo.Equals(MainCharacterName.Taldaria))
            {
                AchivementDisplay achivementDisplay = Instantiate(achivementDisplayPrefabs);
                achivementDisplay.SetAchivementDisplay(achivement);
                AchivementPanel.AddItem(achivementDisplay.transform);
            }
        }
        HighestPoint.text = "角色最高分：" + HightestScoreTaldaria.ToString();
    }

    /// <summary>
    /// Same rebuild for MainCharacterName.Feifei; unlike the other two views, its score is not part
    /// of the save file and is read from PlayerPrefs.
    /// </summary>
    public void DisplayFeifei()
    {
        EndingPanel.ClearContent();
        AchivementPanel.ClearContent();
        {
            //Button 颜色变换
            FeifeiBtn.GetComponent<Image>().color = ClickColor;
            PipiBtn.GetComponent<Image>().color = Color.white;
            TaldariaBtn.GetComponent<Image>().color = Color.white;
            CurrentDisplayCharacter.text = "当前展示角色：菲菲";
        }
        foreach (var Ending in EndingList)
        {
            Debug.Log("Running1");
            if (Ending.EnddingBelongTo.Equals(MainCharacterName.Feifei))
            {
                EndingDisplay ED = Instantiate(endingDisplayPrefabs);
                ED.SetEndingDisplay(Ending);
                EndingPanel.AddItem(ED.transform);
            }
        }
        foreach (var achivement in AchivementList)
        {
            Debug.Log("Running2");
            if (achivement.AchivementBelongTo.Equals(MainCharacterName.Feifei))
            {
                AchivementDisplay achivementDisplay = Instantiate(achivementDisplayPrefabs);
                achivementDisplay.SetAchivementDisplay(achivement);
                AchivementPanel.AddItem(achivementDisplay.transform);
            }
        }
        // GetInt yields the default 0 when the key has never been written.
        HighestPoint.text = "角色最高分：" + PlayerPrefs.GetInt("菲菲最高分",0).ToString();
    }

    /// <summary>
    /// Turns every Endding element of EndingStr, at any depth, into an entry marked not achieved.
    /// The Name attribute must spell a MainCharacterName member exactly, because Enum.Parse is
    /// case-sensitive and throws otherwise. Every child read must exist, or InnerText on the null
    /// node throws.
    /// </summary>
    void LoadEnddingSettingXml()
    {
        XmlDocument xml = LoadXml("EndingStr");
        XmlNodeList xmlNodeList = xml.SelectNodes("//Endding");
        foreach (XmlNode item in xmlNodeList)
        {
            Endding endding = new Endding
            {
                EnddingBelongTo = (MainCharacterName)Enum.Parse(typeof(MainCharacterName), ((XmlElement)item).GetAttribute("Name")),
                EnddingName = item.SelectSingleNode("./EnddingName").InnerText,
                SingleEnddingContent = item.SelectSingleNode("./单身").InnerText,
                GirlFriendEnddingContent = item.SelectSingleNode("./脱单").InnerText,
                IsEnddingAchived = false,
                EnddingRequirment = item.SelectSingleNode("./EnddingRequirment").InnerText
            };

            // An entry already present with the same name and requirement is skipped and keeps its
            // saved achieved flag. A same-named entry with another requirement is removed inside
            // CheckEndingContain, so this unachieved one replaces it.
            if (!CheckEndingContain(endding.EnddingName, endding.EnddingRequirment))
            {
                EndingList.Add(endding);
            }
        }
    }

    void LoadAchivementSettingXml()
    {
        XmlDocument xml = LoadXml("AchivementSetting");
        XmlNodeList xmlNodeList = xml.SelectNodes("//Achivement");
        foreach (XmlNode item in xmlNodeList)
        {
            Achivement achivement = new Achivement
            {
                AchivementBelongTo = (MainCharacterName)Enum.Parse(typeof(MainCharacterName), ((XmlElement)item).GetAttribute("Name")),
                AchivementName = item.SelectSingleNode("./AchivementName").InnerText,
                AchivementStr = item.SelectSingleNode("./AchivementStr").InnerText,
                AchivementActiveself = false,
                AchivementCheck = false
            };
            // Matching is by name only, so a saved achievement keeps its flags and any changed XML
            // text is not applied to it.
            if (!CheckAchivementContain(achivement.AchivementName))
            {
                AchivementList.Add(achivement);
            }
        }
    }

    bool CheckAchivementContain(string achivementName)
    {
        foreach (var item in AchivementList)
        {
            if (item.AchivementName == achivementName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true only when an entry matches both name and requirement, and it returns at once,
    /// leaving every other entry in place. A name match with a different requirement is removed
    /// after the loop, since removing inside foreach would break the enumerator. Example: saved {A,
    /// req1} and XML {A, req2} remove the saved one and return false, so the caller adds {A, req2}
    /// unachieved. If several entries mismatch, only the last one is removed.
    /// </summary>
    bool CheckEndingContain(string EndingName, string endingrequire)
    {
        Endding DeleteEnding = null;
        bool IsDelete = false;
        foreach (var item in EndingList)
        {
            Debug.Log(item.EnddingName);
            if (item.EnddingName == EndingName)
            {
                if (item.EnddingRequirment == endingrequire)
                {
                   return true;
                }
                else
                {
                    DeleteEnding = item;
                    IsDelete = true;
                }
            }
        }
        if (IsDelete)
        {
            EndingList.Remove(DeleteEnding);
        }
        Debug.Log("BUg");
        return false;
    }

    /// <summary>
    /// Loads Resources/XmlSetting/&lt;XmlName&gt; as a TextAsset. If the asset is missing, the
    /// as-cast gives null and reading its text throws; that error, like any parse error, is logged
    /// and turned into a null result.
    /// </summary>
    public XmlDocument LoadXml(string XmlName)
    {
        XmlDocument xml = new XmlDocument();
        try
        {
            TextAsset xmlText = Resources.Load("XmlSetting/" + XmlName) as TextAsset;
            System.IO.StringReader read = new StringReader(xmlText.text);
            XmlReader infoReader = XmlReader.Create(read);
            xml.Load(infoReader);
            return xml;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return null;
        }
    }

    /// <summary>
    /// Sets both PlayerPrefs unlock flags to 1 once the ending with that exact name is achieved,
    /// and never clears them. It runs only on the saved-file path of LoadContent, before the XML
    /// merge, so it sees saved flags only.
    /// </summary>
    void CheckFeifeiAndTaldaria()
    {
        foreach (var item in EndingList)
        {
            if (item.EnddingName == "地产大亨" && item.IsEnddingAchived)
            {
                PlayerPrefs.SetInt("小胡已解锁",1) ;
                PlayerPrefs.SetInt("菲菲已解锁",1);
            }
        }
    }

    /// <summary>
    /// Overwrites the save file with both lists and the two stored scores; File.Create truncates
    /// any existing file. The Feifei score lives in PlayerPrefs and is not written here.
    /// </summary>
    void SaveDate()
    {
        AchivementSaver achival = new AchivementSaver();
        achival.AchivementList = this.AchivementList;
        achival.EnddingList = EndingList;
        achival.HightestScore = HightestScore;
        achival.HightestScoreTaldaria = HightestScoreTaldaria;
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/achivement.save");
        bf.Serialize(file, achival);
        file.Close();
    }

    /// <summary>
    /// Both paths end in SaveDate, so the next load starts from the merged result. With a save
    /// file, the stored lists and scores are restored, unlocks are checked, and the XML is merged
    /// so entries added to the settings since the save appear. Without one, the lists come from XML
    /// alone and both scores start at 0.
    /// </summary>
    public void LoadContent()
    {
        if (File.Exists(Application.persistentDataPath + "/achivement.save"))
        {
            Debug.Log("Running4");
            BinaryFormatter bf = new BinaryFormatter();
            // The binder must be set before Deserialize so its type check applies to the whole
            // object graph.
            bf.Binder = new AchivementSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/achivement.save", FileMode.Open);
            AchivementSaver achival = (AchivementSaver)bf.Deserialize(file);
            file.Close();
            // The saved lists replace the fields outright, so the merge below runs against saved
            // entries and keeps their achieved flags.
            AchivementList = achival.AchivementList;
            EndingList = achival.EnddingList;
            HightestScore = achival.HightestScore;
            HightestScoreTaldaria = achival.HightestScoreTaldaria;
            CheckFeifeiAndTaldaria();
            LoadAchivementSettingXml();
            LoadEnddingSettingXml();
            SaveDate();
        }
        else
        {
            // When called from OnEnable the lists are empty here, so every XML entry is added.
            LoadAchivementSettingXml();
            LoadEnddingSettingXml();
            HightestScore = 0;
            HightestScoreTaldaria = 0;
            SaveDate();
        }
    }

}
