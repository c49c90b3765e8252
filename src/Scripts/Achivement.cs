/// <summary>
/// Serializable achievement record: owner, name, text, and two flags.
/// </summary>
[System.Serializable]
public class Achivement
{
    public MainCharacterName AchivementBelongTo;
    public string AchivementName;
    public string AchivementStr;
    public bool AchivementActiveself;
    public bool AchivementCheck;
}
