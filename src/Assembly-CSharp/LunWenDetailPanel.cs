/*
 * Detail pane for choosing a thesis. SetThesis fills the title, abstract and keywords and unlocks
 * the confirm button, while Clear empties them and locks it again on every enable. Confirming
 * passes the selected thesis to the owning XuanLunWenPanel and closes that panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LunWenDetailPanel : MonoBehaviour
{
	private void OnEnable()
	{
		this.Clear();
	}

	public void OpenDeterminThesisPanel()
	{
		// The dialog object is activated before scaling in; No only scales it out.
		this.DetermineThesisPanel.gameObject.SetActive(true);
		base.StartCoroutine(this.DetermineThesisPanel.ScaleIn(0.2f));
	}

	public void Comfirm()
	{
		this.xuanLunWenPanel.DetermineThesis(this.CurrentSelectThesis);
		this.xuanLunWenPanel.ClosePanel();
	}

	public void No()
	{
		base.StartCoroutine(this.DetermineThesisPanel.ScaleOut(0.2f));
	}

	public void SetThesis(Thesis thesis)
	{
		this.CurrentSelectThesis = thesis;
		this.ThesitTitle.text = thesis.ThesisTitle;
		this.Abstract.text = "摘要：" + thesis.Abstract;
		this.Keywords.text = "关键词：" + thesis.KeyWords;
		this.ComfirmButton.interactable = true;
	}

	public void Clear()
	{
		this.ThesitTitle.text = string.Empty;
		this.Abstract.text = string.Empty;
		this.Keywords.text = string.Empty;
		this.ComfirmButton.interactable = false;
	}

	public XuanLunWenPanel xuanLunWenPanel;

	public Thesis CurrentSelectThesis;

	public Text ThesitTitle;

	public Text Abstract;

	public Text Keywords;

	public Button ComfirmButton;

	public UIAnimation DetermineThesisPanel;
}
