/*
 * Shows the desk's items for the current world and school year, and refreshes them each time a
 * school year begins.
 */
using UnityEngine;

//书桌：按角色和学年显示书桌上的物品
public class MyTablePanel : MonoBehaviour
{
    public GameObject Books;
    public GameObject Thesis;
    public GameObject ZCode;
    public GameObject Cosmetic;

    private void Start()
    {
        GameManager.Instance.SchoolYearBegginEvent += SetMyTablePanel;
    }

    public void SetMyTablePanel()
    {
        // The last year swaps Books for Thesis; ZCode shows only for Taldaria, and Cosmetic only
        // for Feifei.
        bool isLastYear = GameManager.Instance.CurrentSchoolYear == GameManager.LastYear;
        Books.SetActive(!isLastYear);
        Thesis.SetActive(isLastYear);
        ZCode.SetActive(GameManager.Instance.WhosWorld == MainCharacterName.Taldaria);
        Cosmetic.SetActive(GameManager.Instance.WhosWorld == MainCharacterName.Feifei);
    }
}
