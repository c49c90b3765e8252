/*
 * Starts a new game once in each of the three worlds. It checks that every manager's list is
 * non-empty after the start, then checks the data that only one world holds.
 */
using Xunit;

// Each world's settings, loaded by the code that reads them when a new game starts.
public class DataTests
{
    /// <summary>
    /// There is one run per world folder name, and each name is passed to Game.Start.
    /// </summary>
    [Theory]
    [InlineData("01-PipiWorld")]
    [InlineData("02-TaldariaWorld")]
    [InlineData("03-FeifeiWorld")]
    public void ANewGameLoadsEveryWorldsSettings(string world)
    {
        Game.Start(world);
        Assert.NotEmpty(SubjectManager.Instance.SubjectList);
        Assert.NotEmpty(SubjectManager.Instance.AllCourseList);
        Assert.NotEmpty(SubjectManager.Instance.ThesisList);
        Assert.NotEmpty(EventManager.Instance.PlaceEventList);
        Assert.NotEmpty(InteractiveManager.Instance.CommodityList);
        Assert.NotEmpty(InteractiveManager.Instance.VideoList);
        Assert.NotEmpty(InteractiveManager.Instance.CosmeticClassList);
        Assert.NotEmpty(InteractiveManager.Instance.CharacterWeChatMessageCommandList);
        // These lookups apply to every world: the character 妈妈 and the 书架 item text, which
        // DialogueManager must return exactly as the shared XML handle returns it.
        Assert.NotNull(CharacterManager.Instance.GetCharacter("妈妈"));
        Assert.NotEmpty(DialogueManager.Instance.FindItemInteractiveText("书架"));
        Assert.Equal(DialogueManager.Instance.FindItemInteractiveText("书架"), MyTool.GlobalXmlHandle.FindItemInteractiveText("书架"));
        // Data only one world has: a 每日 send-data message in world 02, and the office's fixed and
        // random task lists in world 03.
        if (world == "02-TaldariaWorld")
        {
            Assert.NotNull(InteractiveManager.Instance.LoadSendDataMessage("每日"));
        }
        if (world == "03-FeifeiWorld")
        {
            OfficeManager office = GameManager.Instance.officeManager;
            Assert.NotEmpty(office.FixDayTaskList);
            Assert.NotEmpty(office.RandomTaskList);
        }
    }
}
