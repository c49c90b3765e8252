// The host example's scene builders: in place of the scene files, each creates the objects its scene holds.
// The stand-in engine wires every field left empty; these builders set only what the scene would set.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.RegisterScene("00-Menu", Menu);
        SceneManager.RegisterScene("01-PipiWorld", () => World(MainCharacterName.Pipi));
        SceneManager.RegisterScene("02-TaldariaWorld", () => World(MainCharacterName.Taldaria));
        SceneManager.RegisterScene("03-FeifeiWorld", () => World(MainCharacterName.Feifei));
    }

    static void Menu()
    {
        Common();
        LoadGame loadGame = Root<LoadGame>("Canvas");
        Set(loadGame, "blakCover", Part<Image>(loadGame, "blakCover", typeof(UIAnimation)));
        EnddingSystem gallery = Part<EnddingSystem>(loadGame, "AchivementPanel", typeof(UIAnimation));
        gallery.gameObject.SetActive(false);
        loadGame.enddingSystem = gallery;
        Set(loadGame, "AchivementPanel", gallery.GetComponent<UIAnimation>());
        EndingDisplay ending = Prefab<EndingDisplay>("EndingDisplay");
        Part<Text>(ending, "EndingRequirement");
        ending.EndingRequirement = ending.transform.GetChild(0).gameObject;
        gallery.endingDisplayPrefabs = ending;
        gallery.achivementDisplayPrefabs = Prefab<AchivementDisplay>("AchivementDisplay");
        UIAnimation keyPanel = Part<UIAnimation>(loadGame, "TaldariaCheckKey");
        Part<CheckTaldariaKey>(keyPanel, "CheckTaldariaKey");
        keyPanel.gameObject.SetActive(false);
        Set(loadGame, "TaldariaCheckKey", keyPanel);
        ExchangeKeySystem exchange = Part<ExchangeKeySystem>(loadGame, "EnterKeyPanel", typeof(UIAnimation));
        exchange.gameObject.SetActive(false);
        Set(loadGame, "EnterKeyPanel", exchange.GetComponent<UIAnimation>());
        GameObject select = Part<SelectCharacterPanel>(loadGame, "SelectCharacterPanel").gameObject;
        select.SetActive(false);
        Set(loadGame, "SelectCharacterPanel", select);
        Part<UnlockCharacterPanel>(select.transform, "UnlockCharacterPanel");
        Root<AdManager>("AdManager");
    }

    // What every scene holds: a camera, the event system and the sound manager.
    static void Common()
    {
        Root<Camera>("Main Camera");
        Root<EventSystem>("EventSystem");
        Root<SoundManager>("SoundManager");
    }

    static void World(MainCharacterName who)
    {
        Common();
        Camera.main.gameObject.AddComponent<CameraMove>();
        GameManager gameManager = Root<GameManager>("GameManager");
        gameManager.WhosWorld = who;
        gameManager.CurrentSchoolYear = SchoolYear.第一学年;
        Root<Timer>("Timer");
        Root<Player>("Player");
        Root<CharacterManager>("CharacterManager");
        Root<SubjectManager>("SubjectManager");
        Root<PlaceManager>("PlaceManager");
        Root<DialogueManager>("DialogueManager");
        Root<EventManager>("EventManager");
        Root<AchivementSystem>("AchivementSystem");
        Root<AdManager>("AdManager");
        Root<InteractiveManager>("Canvas");
        Root<MessageManager>("MessageManager");
    }

    static T Root<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    // A child object carrying T (and the extra components), as the scene lays it out.
    static T Part<T>(Component parent, string name, params System.Type[] extra) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        foreach (System.Type type in extra)
        {
            go.AddComponent(type);
        }
        return go.AddComponent<T>();
    }

    static T Prefab<T>(string name) where T : Component
    {
        return EngineHost.NewPrefab(name).AddComponent<T>();
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}
