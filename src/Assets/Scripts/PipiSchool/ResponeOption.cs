/*
 * Fills one reply option's label and number and wires its button so that a click runs the given
 * action and then disables the button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ResponeOption : MonoBehaviour
{
    Button btn;
    [SerializeField]
    Text buttonName;
    [SerializeField]
    Text No;
    private void Awake()
    { 
        btn = GetComponentInChildren<Button>();
    }
    public void SetOption(string OptionName,string No,System.Action action)
    {
        buttonName.text = OptionName;
        this.No.text = No;
        // Listeners run in the order they are added, so the action runs before the button is
        // disabled; each SetOption call adds more listeners.
        btn.onClick.AddListener(() => action());
        btn.onClick.AddListener(() => btn.interactable = false);
    }
}
