/*
 * Serializable bundle of the player's stats with money and earnings counters.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSaver
{
    public PlayerPropertise playerPropertise;

    public int PartTimeJobEffecien;

    public int money;

    public int TotalEarnMoney;
}
