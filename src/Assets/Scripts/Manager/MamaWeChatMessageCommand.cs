//妈妈每学年第一天必定发消息（生活费）
public class MamaWeChatMessageCommand : CharacterWeChatMessageCommand
{
    /// <summary>
    /// On day 1, the message whose first sentence contains "$转账" is sent and the daily roll is
    /// skipped. On other days the base rules apply.
    /// </summary>
    public override void DayPass()
    {
        if (Timer.Instance.GetDay == 1)
        {
            InteractiveManager.Instance.SendWeChatMessage(MessageList.Find(m => m.FirstSentece.Contains("$转账")).message);
            return;
        }
        base.DayPass();
    }
}
