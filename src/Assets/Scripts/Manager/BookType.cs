/// <summary>
/// Three book types: 古籍经典, 文学艺术, 科普读物.
/// </summary>
public enum BookType
{
    古籍经典,
    文学艺术,
    科普读物
}
