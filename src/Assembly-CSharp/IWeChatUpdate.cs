/// <summary>
/// One member, UpdateChild, that WeChat implementers must provide.
/// </summary>
public interface IWeChatUpdate
{
    void UpdateChild();
}
