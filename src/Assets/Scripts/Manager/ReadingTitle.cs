/// <summary>
/// Six named titles; declaration order gives them the values 0 to 5.
/// </summary>
public enum ReadingTitle
{
    无,
    小有所学,
    识字知书,
    博闻强识,
    学富五车,
    博古通今
}
