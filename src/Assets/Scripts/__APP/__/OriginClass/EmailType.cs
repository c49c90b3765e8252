public enum EmailType
{
    DeleteByDay
}
