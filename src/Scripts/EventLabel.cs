/*
 * Writes the given text into the first Text on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;
public class EventLabel : MonoBehaviour
{
    public void SetEventLabel(string text)
    {
        this.GetComponentInChildren<Text>().text = text;
    }
}
