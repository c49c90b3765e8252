/*
 * Shows one planned thesis action by its ToString text. On ReMoveThis, it asks the linked
 * CurrentArrangeThesisAction to remove the action that SetArrangeThesis stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrangeThesisAction : MonoBehaviour {
    public CurrentArrangeThesisAction currentArrangeThesis;

    public Text ThesisActionName;
    [HideInInspector]
    public ThesisAction thesisAction;
    public void SetArrangeThesis(ThesisAction thesisAction) {
        this.thesisAction = thesisAction;
        ThesisActionName.text = thesisAction.ToString();
    }
    public void ReMoveThis() {
        currentArrangeThesis.RemoveThesis(thesisAction);
    }
}
