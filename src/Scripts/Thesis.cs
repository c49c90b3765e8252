/*
 * Serializable text of one thesis: title, abstract and keywords, set once by the constructor.
 */
using UnityEngine;
[System.Serializable]
public class Thesis 
{
    public string ThesisTitle;
    public string Abstract;
    public string KeyWords;

    public Thesis(string ThesisTitle,string Abstract,string Keywords)
    {
        this.ThesisTitle = ThesisTitle;
        this.Abstract = Abstract;
        this.KeyWords = Keywords;
    }
}
