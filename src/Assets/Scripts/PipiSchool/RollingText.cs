/*
 * Animates a Text by adding a dot every 0.2 seconds and restoring the base text afterwards;
 * SetRollingText replaces that base.
 */
using UnityEngine;
using UnityEngine.UI;

public class RollingText : MonoBehaviour
{
    Text text;
    string originText;
    private void Awake()
    {
        text = GetComponent<Text>();
        originText = text.text;
    }

    public void SetRollingText(string text)
    {
        originText = text;
        this.text.text = text;
    }

    float time = 0f;
    float timer = 0.2f;
    int times = 3;
    int Count = 0;
    /// <summary>
    /// With times at 3, the fourth tick sets Count to 4 and restores the text in the same frame, so
    /// at most three dots are ever visible.
    /// </summary>
    private void Update()
    {
        if (time < timer)
        {
            time += Time.deltaTime;
        }
        else
        {
            time = 0f ;
            text.text += "。";
            Count++;
            if (Count > times)
            {
                Count = 0 ;
                text.text = originText;
            }
        }
    }
}
