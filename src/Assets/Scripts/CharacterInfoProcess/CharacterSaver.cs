/*
 * Serializable holder for a character list, a single flag and a lover name.
 */
using System.Collections.Generic;
using System;


[Serializable]
public class CharacterSaver
{

    
    public List<Character> characterList;
    public bool IsSingle;
    public string CurrentLoverName;
}
