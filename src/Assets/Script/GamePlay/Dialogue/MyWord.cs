/*
 * Narration bubble: both methods pass an empty name to the nobody-content coroutines.
 */
using System.Collections;

//旁白气泡：没有名字、好感度和耐心
public class MyWord : CharacterWord
{
    public IEnumerator DoContent(string content)
    {
        return DoNobodyContent(string.Empty, content);
    }

    public IEnumerator DoContentAndShowGain(string content)
    {
        return DoNobodyContentAndShowGain(string.Empty, content);
    }
}
