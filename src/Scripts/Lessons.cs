/*
 * Plain data for one lesson; priority is its weight when Academy draws today's lesson.
 */
using UnityEngine;

public class Lessons
{
    public string LessonName;
    public string AcademyName;
    public LessonCondition lessonCondition;
    public SkillType SkiilNeeded;
    public int SkillValue;
    public int priority;
}
