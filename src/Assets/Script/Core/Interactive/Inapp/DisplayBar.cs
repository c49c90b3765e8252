/*
 * Drives one HUD status bar. DisplayPropertyName chooses which player value, or the action point
 * count, it reads. Every frame the bar is shifted and the label and warning tip are refreshed. The
 * bar shows the missing fraction of the value, which MoveBar turns into a whole number of fixed
 * steps. Awake caches the child label, its starting text and the tip component before Start or
 * Update use them. ShowAdsPanel opens the matching ad panel for the three bars that have one.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayBar : MonoBehaviour
{
    /// <summary>
    /// Must be Hunger, Strength, Happiness, ActionPoint or Health. Any other value leaves the bar
    /// untouched.
    /// </summary>
    public string DisplayPropertyName;
    public Button AdsButton;
    public RectTransform BarRect;

    private Text Display;
    private CharacterStatTips cst;
    private string originText;

    /// <summary>
    /// The bar moves in steps of this size up to maxStep. 389.2 / 5.4 is about 72.07, so at most 72
    /// whole steps.
    /// </summary>
    float step = 5.4f;
    float maxStep = 389.2f;
  
    private void Awake()
    {
        
        Display = GetComponentInChildren<Text>();
        // The starting label text is kept, so each refresh appends the number to it rather than to
        // the previous value.
        originText = Display.text;
        cst = GetComponentInChildren<CharacterStatTips>();
    }
    private void Update()
    {
        // Refreshes every frame, so the bar follows value changes without any event.
        DisplayProperty();
    }

    void Start()
    {
        DisplayProperty();
    }

    void DisplayProperty()
    {
        switch (DisplayPropertyName)
        {
            case "Hunger":
                {
                    // Values are treated as 0–100. For example, hunger 30 gives percent 0.7; a
                    // value over 100 gives a negative percent and moves the bar the other way.
                    float percent = (100f - Player.Instance.playerPropertise.GetHunger) / 100f;
                    MoveBar(percent);
                    Display.text = originText + " " + ((int)Player.Instance.playerPropertise.GetHunger).ToString();
                    if (Player.Instance.playerPropertise.GetHunger < 5)
                    {
                        cst.ShowText("饿死了", "健康-；心情-");
                    }
                    else
                    {
                        cst.HideText();
                    }
                    break;
                }
            case "Strength":
                {
                    float percent = (100f - Player.Instance.playerPropertise.GetStrength) / 100f;
                    MoveBar(percent);
                    Display.text = originText + " " + ((int)Player.Instance.playerPropertise.GetStrength).ToString();
                    if (Player.Instance.playerPropertise.GetStrength < 10)
                    {
                        cst.ShowText("非常困", "健康-；心情-");
                    }
                    else
                    {
                        cst.HideText();
                    }
                    break;
                }
            case "Happiness":
                {
                    float percent = (100f - Player.Instance.playerPropertise.GetHappiness) / 100f;
                    MoveBar(percent);
                    Display.text = originText + " " + ((int)Player.Instance.playerPropertise.GetHappiness).ToString();
                    // The tip is hidden first, then each lower threshold calls ShowText again. At
                    // happiness 20 all three calls run and the 60% line comes last.
                    cst.HideText();
                    AdsButton.gameObject.SetActive(false);
                    if (Player.Instance.playerPropertise.GetHappiness < 75)
                    {
                        cst.ShowText("不高兴", "属性降低20%");
                    }
                    if (Player.Instance.playerPropertise.GetHappiness < 50)
                    {
                        cst.ShowText("难过", "属性降低40%");
                    }
                    if (Player.Instance.playerPropertise.GetHappiness < 25)
                    {
                        cst.ShowText("很悲伤", "属性降低60%");
                    }
                    break;
                }
            case "ActionPoint":
                {
                    // The cast makes this floating-point division. For example, 60 of 100 action
                    // points left gives a percent of 0.4.
                    float percent = (float)(Timer.Instance.GetMaxActionPoint - Timer.Instance.GetActionPoint) / Timer.Instance.GetMaxActionPoint;
                    MoveBar(percent);
                    Display.text = originText + " " + Timer.Instance.GetActionPoint.ToString();
                    cst.HideText();
                    AdsButton.gameObject.SetActive(false);
                    break;
                }
            case "Health":
                {
                    float percent = (100f - Player.Instance.playerPropertise.GetHealth) / 100f;
                    MoveBar(percent);
                    Display.text = originText + " " + ((int)Player.Instance.playerPropertise.GetHealth).ToString();
                    cst.HideText();
                    AdsButton.gameObject.SetActive(false);
                    if (Player.Instance.playerPropertise.GetHealth < 80)
                    {
                        cst.ShowText("注意锻炼", "有得病风险");
                    }
                    if (Player.Instance.playerPropertise.GetHealth < 60)
                    {
                        cst.ShowText("身体欠佳", "小心得病。");
                    }
                    // Checked last, so a muscle strain tip comes after the low-health tips.
                    if (GlobalMemery.HealthBuffDicContainKey("肌肉拉伤"))
                    {
                        cst.ShowText("肌肉拉伤", "无法剧烈运动");
                    }
                    break;
                }
            default:
                break;
        }
    }



    public void ShowAdsPanel()
    {
        // Hunger and Strength have no ad panel and fall to the default case.
        switch (DisplayPropertyName)
        {
            case "Happiness":
                {
                    InteractiveManager.Instance.OpenAdsPanel(AdsBoxType.心情);
                    break;
                }
            case "ActionPoint":
                {
                    InteractiveManager.Instance.OpenAdsPanel(AdsBoxType.行动力);
                    break;
                }
            case "Health":
                {
                    InteractiveManager.Instance.OpenAdsPanel(AdsBoxType.健康);
                    break;
                }
            default:
                break;
        }
    }

    void MoveBar(float percent)
    {
        // The fraction becomes whole steps. For example, percent 0.5 gives (int)(72.07*0.5) = 36
        // steps, so both offsets move left by 194.4 and the rect slides rather than shrinks.
        int stepCount = (int)(maxStep / step * percent);
        Vector2 offset = new Vector2(-stepCount * step, 0);
        BarRect.offsetMax = offset;
        Vector2 offsetMin = new Vector2(-stepCount * step, 0);
        BarRect.offsetMin = offsetMin;
    }
}
