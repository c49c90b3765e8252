/// <summary>
/// Serializable pairing of a property name, a RewardType and an integer value.
/// </summary>
[System.Serializable]
public class PropertiseAndValue
{
    public 角色属性名 propertyName;
    public RewardType rewardType;
    public int value;
}
