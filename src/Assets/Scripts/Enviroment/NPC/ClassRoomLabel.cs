/*
 * Classroom NPC label holding a room stat and lesson name; its click does nothing.
 */
using UnityEngine;

//ClassRoom的NPC

public class ClassRoomLabel : NpcLabel
{
    public ClassRoomStat Stat;
    public string LessonName;

    public override void IsClick()
    {
        
    }
}
