/*
 * One contact entry in the chat app. SetContacts fills the portrait, name, favour degree and bond
 * effect for a Character, then rebuilds the confession button. The portrait folder depends on
 * whose world is active, and a world other than the three handled keeps the previous sprite.
 * UpdateChild redraws the entry from the stored character, so it must follow a SetContacts call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Contacts : MonoBehaviour , IWeChatUpdate
{
    public Character ThisCharacter;

    public Image Portait;

    public Text CharacterName;

    public Text FavoriteDegree;

    public Text EffectText;

    public Button ConfessionButton;

    public Text ConfessionText;

    public Text ConfessionRequireText;
    public Sprite ConfessionImg;

    public Sprite CurrenLoverImg;

    public void SetContacts(Character character)
    {
        ThisCharacter = character;
        if (GameManager.Instance.WhosWorld.Equals(MainCharacterName.Pipi))
        {
            Portait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/" + character.GetCharacterName);
        }
        else if(GameManager.Instance.WhosWorld.Equals(MainCharacterName.Taldaria))
        {
            Portait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Taldaria/" + character.GetCharacterName);
        }
        else if(GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
        {
            Portait.sprite = Resources.Load<Sprite>("Enviroment/MyTalble/UI/Portrait/Feifei/" + character.GetCharacterName);
        }
        CharacterName.text = character.GetCharacterName;
        FavoriteDegree.text = "好感度:" + character.relationshipAndFavorite.GetFavoriteDegree.ToString();

        EffectText.text = "羁绊：" + CharacterManager.Instance.GetEfficentStr(character);
        SetConfessionButton();
        
    }

    void SetConfessionButton()
    {
        // Listeners are cleared first so that rebuilding the entry never stacks click handlers.
        ConfessionButton.onClick.RemoveAllListeners();
        // While the player has a lover, only the lover's entry shows the button, non-interactable
        // and labelled 情侣; every other entry hides it.
        if (!CharacterManager.Instance.IsSingle)
        {
            if(CharacterManager.Instance.CurrentLover == ThisCharacter)
            {
                ConfessionButton.gameObject.SetActive(true);
                ConfessionButton.interactable = false;
                ConfessionRequireText.gameObject.SetActive(false);
                ConfessionText.text = "情侣";
                ConfessionButton.onClick.AddListener(CharacterManager.Instance.BreakOutWithCurrentLover);
                return;
            }
            else
            {
                ConfessionButton.gameObject.SetActive(false);
                return;
            }
        }
        // A single player sees the button only when confession is possible for this character and
        // favour is at least 75: 74 hides it, 75 shows it.
        if( ThisCharacter.GetConfessionWorkable
            && ThisCharacter.relationshipAndFavorite.GetFavoriteDegree >= 75)
        {
            // In the Feifei world the button shows an attraction level instead: 中 when displayed
            // charm is strictly above GetConfessionCharmRequire, otherwise 低. Clicking only plays
            // dialogue.
            if(GameManager.Instance.WhosWorld.Equals(MainCharacterName.Feifei))
            {
                ConfessionButton.gameObject.SetActive(true);
                ConfessionText.text = "吸引力";
                ConfessionRequireText.gameObject.SetActive(true);
                if (Player.Instance.playerPropertise.GetDisplayCharm > ThisCharacter.GetConfessionCharmRequire)
                {
                    ConfessionRequireText.text = "中";
                }
                else
                {
                    ConfessionRequireText.text = "低";
                }
                ConfessionButton.onClick.AddListener(() => SayFeifeiWords());
                return;
            }
            else
            {
                // Elsewhere the requirement shown is GetEfficienConfessionCharmRequire, the same
                // value CheckConfession tests.
                ConfessionButton.gameObject.SetActive(true);
                ConfessionText.text = "告白";
                ConfessionRequireText.gameObject.SetActive(true);
                ConfessionRequireText.text = "需魅力：" + ThisCharacter.GetEfficienConfessionCharmRequire.ToString();
                ConfessionButton.onClick.AddListener(() => CheckConfession());
                return;
            }
        }
        ConfessionButton.gameObject.SetActive(false);
    }
    void SayFeifeiWords()
    {
        DialogueManager.Instance.SayMyWordAndShowGain("额。。。哪有女孩子主动告白的啊。多丢脸啊。；如果他喜欢我的话，他自己会对我告白的吧。；我能做的，就是努力提高自己的魅力值，然后吸引力变高，那么他就会主动向我告白了吧。");

    }
    /// <summary>
    /// Opens the confession panel in the first WeChatApp found when displayed charm reaches the
    /// requirement (equal is enough); otherwise the player character declines in dialogue.
    /// </summary>
    void CheckConfession()
    {
        
        if(Player.Instance.playerPropertise.GetDisplayCharm >= ThisCharacter.GetEfficienConfessionCharmRequire)
        {
            FindObjectOfType<WeChatApp>().OpenComfessionPanel(ThisCharacter);
        }
        else
        {
            DialogueManager.Instance.SayMyWordAndShowGain("不行啦不行啦，魅力值不够啊，肯定会被拒绝的。；等有把握了再告白吧，我可不想被拒绝啊。");
        }
    }

    /// <summary>
    /// Redraws the whole entry from ThisCharacter, including a fresh button setup.
    /// </summary>
    public void UpdateChild()
    {
        SetContacts(ThisCharacter);
    }
}
