/// <summary>
/// Scrolling list whose ClearContent destroys every item and shrinks Content to zero height.
/// </summary>
public class AchivementAndEndingPanel : MyCourseTaskBar
{
    public void ClearContent()
    {
        ClearItem();
    }
}
