/*
 * A clickable, swinging character portrait: SetCharacterPortrait loads its sprite by name and
 * binds one click action, and each frame the portrait rocks about its z axis while its first child
 * stays at the position and upright rotation it had when enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterPortrait : MonoBehaviour
{
    private Vector3 position;
    private Button btn;
    private Image Portrait;
    [SerializeField]
    private float topAccelaration;
    private float currentAcceleration;
    private bool isToRight;

    public void SetCharacterPortrait(string characterName, System.Action action)
    {
        btn = GetComponent<Button>();
        // Old listeners are removed so a reused portrait runs only the newest action.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() =>
        {
            action();
        });

        Portrait = GetComponent<Image>();
        Portrait.sprite = Resources.Load<Sprite>("Feifei/ChracterPortrait/"+characterName);
    }

    void OnEnable()
    {
        position = transform.GetChild(0).position;
        currentAcceleration = topAccelaration;
        isToRight = true;
    }

    private void Update()
    {
        Rotate();
    }

    /// <summary>
    /// The per-frame spin swings between -topAccelaration and +topAccelaration at 3 units per
    /// second; with a top of 2, going from +2 to -2 takes about 1.3 s.
    /// </summary>
    private void Rotate()
    {
        if (!isToRight)
        {
            currentAcceleration -= 3f * Time.deltaTime;
        }
        else
        {
            currentAcceleration += 3f * Time.deltaTime;
        }

        if (currentAcceleration >= topAccelaration)
        {
            isToRight = false;
        }
        else if (currentAcceleration <= -topAccelaration)
        {
            isToRight = true;
        }
        
        transform.Rotate(0, 0, currentAcceleration);
        transform.GetChild(0).position = position;
        transform.GetChild(0).rotation = Quaternion.identity;
    }
}
