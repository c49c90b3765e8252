/// <summary>
/// LoL ranks numbered from 青铜 = 1 up to 嘴强王者 = 7.
/// </summary>
public enum LOLRank
{
    青铜 = 1,
    白银,
    黄金,
    铂金,
    钻石,
    王者,
    嘴强王者
}
