/*
 * Each frame rewrites the player's core attribute texts and the panel title from
 * Player.Instance.playerPropertise. A value whose displayed figure is still below its real figure
 * is drawn in red and truncated to an integer; otherwise it is printed as is. Wisdom, memory and
 * imagination also show their daily gain. The code-skill text is only updated in the Taldaria
 * world.
 */
using UnityEngine;
using UnityEngine.UI;
    
public class CorePropertiseDisplay : MonoBehaviour
{
    public Text Wisdom;

    public Text 记忆力;

    public Text Charm;

    public Text 想象力;

    public Text Title;

    public Text 编程;

    private void Update()
    {
        ShowPlayerPropertise();
    }

    void ShowPlayerPropertise()
    {
        ShowTitle();
        // The red branch casts to int before printing, while the normal branch prints the value
        // without a cast; both append the per-day gain.
        if (Player.Instance.playerPropertise.GetDisplayWisdom < Player.Instance.playerPropertise.GetWisdom)
        {
            Wisdom.text = "<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayWisdom).ToString() +
                "</color>(+" + Player.Instance.playerPropertise.WisdomGainEveryday + "/天)";
        }
        else
        {
            Wisdom.text = Player.Instance.playerPropertise.GetDisplayWisdom.ToString() + 
                "(+" + Player.Instance.playerPropertise.WisdomGainEveryday + "/天)";
        }
        if (Player.Instance.playerPropertise.GetDisplayMenmery < Player.Instance.playerPropertise.GetMenmery)
        {
            记忆力.text = "<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayMenmery).ToString() +
                "</color>(+" + Player.Instance.playerPropertise.MemeryGainEveryday + "/天)";
        }
        else
        {
            记忆力.text = Player.Instance.playerPropertise.GetDisplayMenmery.ToString() +
                "(+" + Player.Instance.playerPropertise.MemeryGainEveryday + "/天)";
        }
        // Charm has no per-day gain part.
        if (Player.Instance.playerPropertise.GetDisplayCharm < Player.Instance.playerPropertise.GetCharm)
        {
            Charm.text = "<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayCharm).ToString() + "</color>";
        }
        else
        {
            Charm.text = Player.Instance.playerPropertise.GetDisplayCharm.ToString();
        }
        if (Player.Instance.playerPropertise.GetDisplayImaginary < Player.Instance.playerPropertise.GetImaginary)
        {
            想象力.text = "<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayImaginary).ToString() +
                "</color>(+" + Player.Instance.playerPropertise.ImaginaryGanEveryday + "/天)";
        }
        else
        {
            想象力.text = Player.Instance.playerPropertise.GetDisplayImaginary.ToString() +
                "(+" + Player.Instance.playerPropertise.ImaginaryGanEveryday + "/天)";
        }
        // Outside the Taldaria world, 编程 keeps whatever text it had.
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            if (Player.Instance.playerPropertise.GetDisplayCodeSkill < Player.Instance.playerPropertise.GetCodeSkill)
            {
                编程.text = "<color=#FF0000>" + ((int)Player.Instance.playerPropertise.GetDisplayCodeSkill).ToString() + "</color>";
            }
            else
            {
                编程.text = Player.Instance.playerPropertise.GetDisplayCodeSkill.ToString();
            }
        }
    }

    /// <summary>
    /// Later checks overwrite earlier ones, so the lowest matching band wins. Happiness 40 passes
    /// &lt;75 and &lt;50 but not &lt;25, ending at -40%; happiness of 75 or more keeps the plain
    /// title.
    /// </summary>
    void ShowTitle()
    {
        Title.text = "我的属性";
        if (Player.Instance.playerPropertise.GetHappiness < 75)
        {
            Title.text = "我的属性<color=#FF0000>(-20%)</color>";
        }
        if(Player.Instance.playerPropertise.GetHappiness < 50)
        {
            Title.text = "我的属性<color=#FF0000>(-40%)</color>";
        }
        if(Player.Instance.playerPropertise.GetHappiness < 25)
        {
            Title.text = "我的属性<color=#FF0000>(-60%)</color>";
        }
    }
}
