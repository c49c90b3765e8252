/// <summary>
/// Serializable ending record; AchivementSystem.LoadGame fills every field from XML except
/// IsEnddingAchived, which starts false.
/// </summary>
[System.Serializable]
public class Endding
{
    public MainCharacterName EnddingBelongTo;
    public string EnddingName;
    public string SingleEnddingContent;
    public string GirlFriendEnddingContent;
    public string EnddingRequirment;
    public bool IsEnddingAchived;
}
