// The host example's builder of the menu scene 00-Menu.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the menu: LoadGame sits on the Canvas root, and each panel it drives is made as a
    /// child and handed back to LoadGame through its fields or Set, with most panels hidden until
    /// opened.
    /// </summary>
    static void Menu()
    {
        Common();
        LoadGame loadGame = Root<LoadGame>("Canvas");
        Set(loadGame, "blakCover", Part<Image>(loadGame.transform, "blakCover", typeof(UIAnimation)));
        loadGame.KuaibaoVideoPlayer = Part<VideoControl>(loadGame.transform, "KuaibaoVideoPlayer").gameObject;
        loadGame.bg = Part<Image>(loadGame.transform, "bg").gameObject;
        loadGame.bg.SetActive(false);
        EnddingSystem gallery = Part<EnddingSystem>(loadGame.transform, "AchivementPanel", typeof(UIAnimation));
        gallery.gameObject.SetActive(false);
        loadGame.enddingSystem = gallery;
        // LoadGame's AchivementPanel gets the UIAnimation that Part added through the extra type,
        // while the EnddingSystem on the same object went to enddingSystem above.
        Set(loadGame, "AchivementPanel", gallery.GetComponent<UIAnimation>());
        EndingDisplay ending = Prefab<EndingDisplay>("EndingDisplay");
        Part<Text>(ending.transform, "EndingRequirement");
        // EndingRequirement is read back by index, so the Text made on the line above must stay
        // the prefab's first child.
        ending.EndingRequirement = ending.transform.GetChild(0).gameObject;
        gallery.endingDisplayPrefabs = ending;
        gallery.achivementDisplayPrefabs = Prefab<AchivementDisplay>("AchivementDisplay");
        UIAnimation keyPanel = Part<UIAnimation>(loadGame.transform, "TaldariaCheckKey");
        Part<CheckTaldariaKey>(keyPanel.transform, "CheckTaldariaKey");
        keyPanel.gameObject.SetActive(false);
        Set(loadGame, "TaldariaCheckKey", keyPanel);
        ExchangeKeySystem exchange = Part<ExchangeKeySystem>(loadGame.transform, "EnterKeyPanel", typeof(UIAnimation));
        // The menu's copy of the key panel is marked InMenu; the other ExchangeStuation value is
        // InGame.
        exchange.exchangeStuation = ExchangeStuation.InMenu;
        exchange.gameObject.SetActive(false);
        Set(loadGame, "EnterKeyPanel", exchange.GetComponent<UIAnimation>());
        GameObject select = Part<SelectCharacterPanel>(loadGame.transform, "SelectCharacterPanel").gameObject;
        select.SetActive(false);
        Set(loadGame, "SelectCharacterPanel", select);
        // Each Set fills the LoadGame field named after the button, and the covers below read
        // SelectTaldaRiaButton and SelectFeifeiButton, so this loop must run before them.
        foreach (string hero in new[] { "SelectPipiButton", "SelectTaldaRiaButton", "SelectFeifeiButton" })
        {
            Button button = Part<Button>(select.transform, hero, typeof(Image));
            Part<Text>(button.transform, "Text");
            Set(loadGame, hero, button);
        }
        // a locked hero's cover lies over its button and takes the press: it opens the key panel
        Button cover = Part<Button>(loadGame.SelectTaldaRiaButton.transform, "cover", typeof(Image));
        // Only the Taldaria and Feifei buttons get a cover, and each cover is wired to its own
        // key-panel opener on LoadGame.
        cover.onClick.AddListener(loadGame.OpendCheckTaldariaKeyPanel);
        Set(loadGame, "cover", cover.gameObject);
        Button feifeiCover = Part<Button>(loadGame.SelectFeifeiButton.transform, "FeifeiCover", typeof(Image));
        feifeiCover.onClick.AddListener(loadGame.OpendCheckFeifeiKeyPanel);
        Set(loadGame, "FeifeiCover", feifeiCover.gameObject);
        Part<MainCharacterInfo>(select.transform, "MainCharacterInfo");
        Part<UnlockCharacterPanel>(select.transform, "UnlockCharacterPanel");
        // AdManager's Awake fills AdManager.Instance, and only the first such object does so.
        Root<AdManager>("AdManager");
    }
}
