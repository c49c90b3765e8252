//妈妈每学年第一天必定发消息（生活费）
public class MamaWeChatMessageCommand : CharacterWeChatMessageCommand
{
    public override void DayPass()
    {
        if (Timer.Instance.GetDay == 1)
        {
            InteractiveManager.Instance.SendWeChatMessage(GetWeChatMessage(DialogueType.日常));
            return;
        }
        base.DayPass();
    }
}
