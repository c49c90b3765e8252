/// <summary>
/// The condition kind on an option; Need sets it to OnePropertise.
/// </summary>
public enum OptionConditionType
{
    NoCondition,
    OnePropertise,
    TwoPropertise,
    SpecialEvent,
    OtherCharacterRelationShip
}
