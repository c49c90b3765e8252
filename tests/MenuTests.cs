using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BootHidesContinueWithoutASave()
    {
        Game.Start();
        Game.Wait(1);
        Assert.False(((GameObject)Get(Game.Find<LoadGame>(), "ContinueGameButton")).activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("有存档3.0"));
    }

    static object Get(object target, string field)
    {
        return target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
    }
}
