/*
 * Shows the player's student-union rank and attributes and slides in and out from the side.
 * OnEnable refreshes every text. ShowIn activates the panel, slides it right by its own width and
 * then fades in the pull-back button. ShowOut hides that button, slides left by the same width and
 * then deactivates the WorkPanel and itself. Speed is the per-frame step passed to
 * Vector3.MoveTowards, so the slide's duration depends on frame rate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StudentInfoPanel : MonoBehaviour
{
    [SerializeField]
    Vector2 OriginPos;
    [SerializeField]
    Vector2 FinalPos;
    [SerializeField]
    float Speed = 0f;

    public Text ClassText;
    public Text Wisdom;
    public Text Imaginary;
    public Text Memery;
    public Text Contribution;
    public Text Peopleship;
    public Text NextClass;

    public UIAnimation PullBackButton;


    private void OnEnable()
    {
        SetStudentInfo();
    }

    public void SetStudentInfo()
    {
        ClassText.text = "级别：" + GameManager.Instance.officeManager.studentInformation.UnionClass.ToString();
        
        // An attribute whose displayed value is below its base value is shown in red and cast to
        // int. Otherwise the displayed value is printed as is.
        if (Player.Instance.playerPropertise.GetDisplayWisdom < Player.Instance.playerPropertise.GetWisdom)
        {
            Wisdom.text = "智商：<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayWisdom).ToString() + "</color>";
        }
        else
        {
            Wisdom.text = "智商：" + Player.Instance.playerPropertise.GetDisplayWisdom.ToString();
        }
        
        if (Player.Instance.playerPropertise.GetDisplayMenmery < Player.Instance.playerPropertise.GetMenmery)
        {
            Memery.text = "记忆力：<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayMenmery).ToString() + "</color>";

        }
        else
        {
            Memery.text = "记忆力：" + Player.Instance.playerPropertise.GetDisplayMenmery.ToString();

        }
        
        if (Player.Instance.playerPropertise.GetDisplayImaginary < Player.Instance.playerPropertise.GetImaginary)
        {
            Imaginary.text = "想象力：<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayImaginary).ToString() + "</color>";

        }
        else
        {
            Imaginary.text = "想象力：" + Player.Instance.playerPropertise.GetDisplayImaginary.ToString();

        }


        // The daily gain shown beside contribution is the PeopleRelationship value.
        Contribution.text = "贡献值：" + GameManager.Instance.officeManager.studentInformation.Contribution.ToString()+"(每日+"+ GameManager.Instance.officeManager.studentInformation.PeopleRelationship.ToString() + ")";
        Peopleship.text = "人脉：" + GameManager.Instance.officeManager.studentInformation.PeopleRelationship.ToString() + "(每日增加贡献值)";
        // The next rank is the enum value one above the current one, so StudentUnionClass members
        // must be ordered from low to high up to 会长.
        if ((int)GameManager.Instance.officeManager.studentInformation.UnionClass < (int)StudentUnionClass.会长)
        {
            NextClass.text = "2、下一级别:" + ((StudentUnionClass)((int)GameManager.Instance.officeManager.studentInformation.UnionClass + 1)).ToString() +
                "，需要贡献值" + GameManager.Instance.officeManager.studentInformation.GetNextClassContribution().ToString();

        }
        else
        {
            NextClass.text = "2、你已经是学生会里最高级别。";
        }
        
    }

    public void ShowIn()
    {
        gameObject.SetActive(true);
        StartCoroutine(DoShowInn());
    }

    /// <summary>
    /// Waits for the slide to finish before starting the button fade.
    /// </summary>
    IEnumerator DoShowInn()
    {
        yield return StartCoroutine(DoShowIn());
        StartCoroutine(PullBackButton.FadeIn(0.2f));
    }

    /// <summary>
    /// The target x is the current x plus the panel width, and y is set to 0. With Speed at 0 the
    /// position never changes and the loop never ends, so Speed must be positive.
    /// </summary>
    IEnumerator DoShowIn()
    {
        Vector2 pos = new Vector2(transform.localPosition.x + transform.GetComponent<RectTransform>().rect.width,
                                  0f);
        // MoveTowards stops exactly on the target, which is what lets this equality check end the
        // loop.
        while (!transform.localPosition.Equals((Vector3)pos))
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition,
                                                          pos,
                                                          Speed);
            yield return null;
        }
    }

    public void ShowOut()
    {
        PullBackButton.gameObject.SetActive(false);
        StartCoroutine(DoShowOut());
    }

    /// <summary>
    /// Mirrors DoShowIn, moving left by the panel width.
    /// </summary>
    IEnumerator DoShowOut()
    {
        Vector2 pos = new Vector2(transform.localPosition.x - transform.GetComponent<RectTransform>().rect.width,
                                  0f);
        while (!transform.localPosition.Equals((Vector3)pos))
        {

            transform.localPosition = Vector3.MoveTowards(transform.localPosition,
                                                          pos,
                                                          Speed);
            yield return null;
        }

        // Deactivation waits until the slide ends, because a coroutine stops when its GameObject
        // is deactivated.
        FindObjectOfType<WorkPanel>().gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
