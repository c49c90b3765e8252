/*
 * Rewrites the rank, contribution and 人脉 labels every frame from the office manager's
 * StudentInformation, so they follow changes without explicit refresh calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class TableInfo : MonoBehaviour
{
    public Text StudentClass;
    public Text Contribution;
    public Text Peopleship;

    private void Update()
    {
        StudentClass.text = "级别：" + GameManager.Instance.officeManager.studentInformation.UnionClass.ToString();
        Contribution.text = "贡献值：" + GameManager.Instance.officeManager.studentInformation.Contribution.ToString();
        Peopleship.text = "人脉：" + GameManager.Instance.officeManager.studentInformation.PeopleRelationship.ToString(); 
    }
}
