/// <summary>
/// Video categories; each member carries an explicit integer value, and the values are not in
/// sequence.
/// </summary>
public enum VideoType
{
    技术 = 30,
    游戏 = 20,
    番剧 = 25,
    舞蹈 = 15,
    鬼畜 = 10,
    好游 = 21
}
