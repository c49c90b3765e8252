/*
 * Shows a character's favorite degree on a TextMesh; the character is looked up by name when the
 * object is enabled, and the text is refreshed every frame.
 */
using UnityEngine;

public class Heart : MonoBehaviour
{
    public Character cha;
    public TextMesh text;
    public string CharacterName;
    private void OnEnable()
    {
        cha = CharacterManager.Instance.GetCharacter(CharacterName);
    }
    // Update is called once per frame
    void Update()
    {
        
        text.text = cha.relationshipAndFavorite.GetFavoriteDegree.ToString();
    }
}
