/// <summary>
/// Reminder kinds; the world HUD builds the Book and Phone reminders.
/// </summary>
public enum ReminderType
{
    Book,
    Computer,
    Phone,
    GraduationThesis
}
