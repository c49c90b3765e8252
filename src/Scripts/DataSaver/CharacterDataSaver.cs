/*
 * Plain serializable record of a character's fields, mirroring Character's constructor inputs plus
 * its favour and fetter state, for saving and loading.
 */
using UnityEngine;

[System.Serializable]
public class CharacterDataSaver{
    public Fetters fetters;

    public RelationshipAndFavorite relationshipAndFavorite;

    public float SendMessageRate;

    public CharacterType characterType;

    public CharacterSex sex;

    public CharacterInitials characterInitials;

    public string CharacterName;

    public bool comfessionWorkable;

    public int confessionCharmRequire;

    public MainPlace mainPlace;
}
