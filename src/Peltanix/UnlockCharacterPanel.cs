/*
 * Tracks how many ads the player has watched for each character, stored in PlayerPrefs, and shows
 * that progress on an unlock panel. ShowUnlockPanel sets the current character and creates a zero
 * counter on first view. AdComplete then increments that same character's counter, so
 * ShowUnlockPanel must run first. At five views it sets a separate unlocked flag, closes the panel
 * and opens character selection through LoadGamePanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockCharacterPanel : MonoBehaviour {
    public MainCharacterName CurrentCharacter;
    public Text Title;
    public Text Descritp;
    public Text DisplayText;
    public LoadGame LoadGamePanel;

	public void ShowUnlockPanel(MainCharacterName mainCharacter)
    {
        CurrentCharacter = mainCharacter;

        // The key is a fixed prefix plus the enum name, giving one counter per character; if the
        // key exists, the counter was created earlier.
        if (PlayerPrefs.HasKey("解锁" + mainCharacter))
        {
            switch (CurrentCharacter)
            {
                case MainCharacterName.Taldaria:
                    Title.text = "解锁角色：小胡";
                    Descritp.text = "播放视频解锁小胡";
                    break;
                case MainCharacterName.Feifei:
                    Title.text = "解锁角色：菲菲";
                    Descritp.text = "播放视频解锁菲菲";
                    break;
            }
             int currentCharacterImg = PlayerPrefs.GetInt("解锁" + mainCharacter);
            DisplayText.text = "已观看视频" + currentCharacterImg + "/5次";
        }
        else
        {
            // Any character other than Taldaria gets the Feifei text here.
            Title.text = "解锁角色：" + (mainCharacter == MainCharacterName.Taldaria ? "小胡" : "菲菲");
            Descritp.text = "播放视频解锁" + (mainCharacter == MainCharacterName.Taldaria ? "小胡" : "菲菲");
            PlayerPrefs.SetInt("解锁" + mainCharacter, 0);
            DisplayText.text = "已观看视频0/5次";
        }
    }

    public void AdComplete()
    {
        int currentCharacterImg = PlayerPrefs.GetInt("解锁" + CurrentCharacter);
        currentCharacterImg++;
        // A stored 3 becomes 4 and is saved and shown as 4/5. A stored 4 becomes 5 and unlocks
        // without saving the counter.
        if (currentCharacterImg < 5)
        {
            PlayerPrefs.SetInt("解锁" + CurrentCharacter, currentCharacterImg);
            DisplayText.text = "已观看视频" + currentCharacterImg + "/5次";
        }
        else
        {
            switch (CurrentCharacter)
            {
                case MainCharacterName.Taldaria:
                    PlayerPrefs.SetInt("小胡已解锁", 1);
                    break;
                case MainCharacterName.Feifei:
                    PlayerPrefs.SetInt("菲菲已解锁", 1);
                    break;
            }
            CloseThis();
            LoadGamePanel.ShowSelectCharacterPanel();
        }
    }

    public void ShowGainCharacterAd()
    {
        AdManager.Instance.ShowCharacterAd();
    }

    public void CloseThis()
    {
        // The close runs as a coroutine on this object's UIAnimation.
        StartCoroutine(GetComponent<UIAnimation>().ScaleHalfOut(0.1f));
    }

}
