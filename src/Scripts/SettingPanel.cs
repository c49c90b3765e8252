/*
 * Start-screen settings. SetSettingPanel loads the saved sound choice into the toggle, saving "on"
 * as the default when none exists, and fills the group text by package. Update pushes the toggle
 * state to SoundManager every frame.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 开始界面设置
/// 用以控制音乐开关
/// </summary>
public class SettingPanel : MonoBehaviour
{
    public Text QQqun;
    public Toggle sound_toggle;

    private void Update()
    {
        SoundManager.Instance.SoundMute(sound_toggle.isOn);
    }

    public void SetSettingPanel()
    {
        //设置音效开关
        if (PlayerPrefs.HasKey("音效"))
        {
            int soundSetting = PlayerPrefs.GetInt("音效");
            if (soundSetting == 1)
            {
                sound_toggle.isOn = true;
            }
            else if (soundSetting == 0)
            {
                sound_toggle.isOn = false;
            }
        }
        else
        {
            // First launch: the stored value 1 means sound is on.
            PlayerPrefs.SetInt("音效", 1);
            sound_toggle.isOn = true;

        }

        if (GameManager.Instance.packageFor.Equals(PackageFor.For4399))
        {
            QQqun.text = "官方QQ群：100000001，欢迎来撩";
        }
        else
        {
            QQqun.text = "作者QQ群：100000002，欢迎来撩";
        }

    }


}
