/*
 * Asks LoadGame to show character selection each time this panel is enabled.
 */
using UnityEngine;

public class SelectCharacterPanel : MonoBehaviour
{
    public LoadGame loadGame;

    private void OnEnable()
    {
        loadGame.ShowSelectCharacterPanel();
    }
}
