/*
 * Builds the office's clickable portraits for today's dialogues: one for each ordinary entry, but
 * only the first urgent-event entry gets one. Clicking a portrait starts that dialogue in the
 * dialogue box, removes the entry from the office manager and destroys the portrait.
 */
using UnityEngine;

public class DialogueArea : MonoBehaviour
{
    public CharacterPortrait characterPortraitPrefabs;
    /// <summary>
    /// Set after the first urgent entry so later urgent entries in the same pass are skipped.
    /// </summary>
    private bool isAlreadyHaveWork = false;
    public OfficeDialogueBox DialogueBox;

    public void SetDialougeArea()
    {
        ClearArea();
        isAlreadyHaveWork = false;
        var displayDialogueInfos = GameManager.Instance.officeManager.studentInformation.TodayDialogueList;
        foreach (DisplayDialogueInfo displayDialogueInfo in displayDialogueInfos)
        {
            if(displayDialogueInfo.type == OfficeDialogueType.紧急事件)
            {
                if (!isAlreadyHaveWork)
                {
                    isAlreadyHaveWork = true;
                    var portrait = Instantiate(characterPortraitPrefabs, transform);
                    // Copying to a local gives each click lambda its own entry.
                    DisplayDialogueInfo temInfo = displayDialogueInfo;
                    portrait.SetCharacterPortrait(temInfo.charaterName, () =>
                    {
                        ClickCharacterPortrait(temInfo);
                        Destroy(portrait.gameObject);
                    });
                }
            }
            else
            {
                var portrait = Instantiate(characterPortraitPrefabs, transform);
                DisplayDialogueInfo temInfo = displayDialogueInfo;
                portrait.SetCharacterPortrait(temInfo.charaterName, () =>
                {
                    ClickCharacterPortrait(temInfo);
                    Destroy(portrait.gameObject);
                });
            }
        }
    }

    private void ClearArea()
    {
        for(int i = transform.childCount - 1; i >= 0; i--)
        {
            // Destroy takes effect at the end of the frame, so old portraits still count as
            // children until then while new ones are added beside them.
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    private void ClickCharacterPortrait(DisplayDialogueInfo info)
    {
        Debug.Log("Running1");
        StartCoroutine(DialogueBox.DoDialogue(CharacterManager.Instance.GetCharacter(info.charaterName), info.node));
        GameManager.Instance.officeManager.RemoveDialogue(info);
    }
}
