/*
 * Serializable save data: achievement and ending lists plus two separate high scores.
 */
using System.Collections.Generic;

[System.Serializable]
public class AchivementSaver
{
    public List<Achivement> AchivementList;
    public List<Endding> EnddingList;
    public int HightestScore;
    public int HightestScoreTaldaria;
}
