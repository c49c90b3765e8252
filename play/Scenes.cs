// The host example's scene builders: in place of the scene files, each creates the objects its scene holds.
// The stand-in engine wires every field left empty; these builders set only what the scene would set.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    /// <summary>
    /// Must run before the first LoadScene. It first declares which extra components each listed
    /// script's objects carry, then maps the four scene names to their builders.
    /// </summary>
    public static void Register()
    {
        // what the prefabs' objects carry beside their script
        foreach (System.Type animated in new[] { typeof(VideoControl), typeof(XuanLunWenPanel), typeof(LOLLancher), typeof(EmailPanel),
            typeof(NewProjectPanel), typeof(PhoneApp), typeof(WorkDetail), typeof(GameCover), typeof(TaoBaoPanel), typeof(IfFinishSubject),
            typeof(UnlockCharacterPanel), typeof(CharacterWord), typeof(LibrarySystem), typeof(EventPanel), typeof(OfficeDialogueBox),
            typeof(SelcectCourseSystem), typeof(WorkResultPanel) })
        {
            EngineHost.Carries(animated, typeof(UIAnimation));
        }
        EngineHost.Carries(typeof(OfficeDialogueOption), typeof(UIAnimation), typeof(Button));
        EngineHost.Carries(typeof(CharacterPortrait), typeof(Image), typeof(Button));
        EngineHost.Carries(typeof(Option), typeof(Image));
        EngineHost.Carries(typeof(SingleCosmetic), typeof(Image));
        EngineHost.Carries(typeof(WorkPaper), typeof(Button));
        EngineHost.Carries(typeof(CosmeticReminder), typeof(Text));
        EngineHost.Carries(typeof(Reminder), typeof(Text));
        EngineHost.Carries(typeof(RollingText), typeof(Text));
        EngineHost.Carries(typeof(WeChatInputArea), typeof(VerticalLayoutGroup));
        EngineHost.Carries(typeof(ChattingContent), typeof(VerticalLayoutGroup));
        EngineHost.Carries(typeof(ExamResultPanel), typeof(GridLayoutGroup));
        EngineHost.Carries(typeof(CommodityContent), typeof(GridLayoutGroup));
        EngineHost.Carries(typeof(CommodityBox), typeof(MyCourseTaskBar));
        EngineHost.Carries(typeof(Player), typeof(Animator));
        // Graphic is the base class of Text and Image.
        EngineHost.Carries(typeof(Graphic), typeof(UIAnimation));
        SceneManager.RegisterScene("00-Menu", Menu);
        // The three world scenes share one builder and differ only in the hero passed to it.
        SceneManager.RegisterScene("01-PipiWorld", () => World(MainCharacterName.Pipi));
        SceneManager.RegisterScene("02-TaldariaWorld", () => World(MainCharacterName.Taldaria));
        SceneManager.RegisterScene("03-FeifeiWorld", () => World(MainCharacterName.Feifei));
    }

    // What every scene holds: a camera, the event system and the sound manager.
    static void Common()
    {
        Root<Camera>("Main Camera");
        Root<EventSystem>("EventSystem");
        Root<SoundManager>("SoundManager");
    }

    // The world scene's objects, shared by the parts below.
    static MainCharacterName who;
    /// <summary>
    /// Set by World before any part runs. Every part reads them instead of searching the scene.
    /// </summary>
    static GameManager game;
    static InteractiveManager ui;
    static DialogueManager dialogue;
    static MessageManager messages;

    /// <summary>
    /// Roots come first because the parts depend on them. Dialogue needs messages and the
    /// AchivementSystem object, and Desk and Exams need game and ui.
    /// </summary>
    static void World(MainCharacterName hero)
    {
        who = hero;
        Common();
        // CameraMove goes onto the camera that Common has just created.
        Camera.main.gameObject.AddComponent<CameraMove>();
        game = Root<GameManager>("GameManager");
        game.WhosWorld = who;
        game.CurrentSchoolYear = SchoolYear.第一学年;
        Root<Timer>("Timer");
        Root<Player>("Player");
        Root<CharacterManager>("CharacterManager");
        Root<SubjectManager>("SubjectManager");
        Root<PlaceManager>("PlaceManager");
        dialogue = Root<DialogueManager>("DialogueManager");
        Root<EventManager>("EventManager");
        Root<AchivementSystem>("AchivementSystem");
        Root<AdManager>("AdManager");
        ui = Root<InteractiveManager>("Canvas");
        messages = Root<MessageManager>("MessageManager");
        Dialogue();
        WorldRun();
        People();
        Phone();
        Desk();
        Exams();
        Office();
    }

    // The pop-ups the whole game speaks through: the player's and the NPCs' words, options, event panels, toasts.
    static void Dialogue()
    {
        // Set is used for these fields so that non-public ones are reached as well.
        Set(dialogue, "myWordPrefabs", Words(Prefab<MyWord>("MyWord")));
        Set(dialogue, "characterWordPrefabs", Words(Prefab<CharacterWord>("CharacterWord")));
        NewOptionBox options = Prefab<NewOptionBox>("NewOptionBox");
        for (int i = 0; i < 4; i++)
        {
            options.OptionList.Add(Part<Option>(options.transform, "Option" + (i + 1)));
        }
        Set(dialogue, "newOptionBoxPrefabs", options);
        Set(dialogue, "iFSPrefabs", Prefab<IfFinishSubject>("IfFinishSubject"));
        // The event panel prefab is a plain root with an EventPanel child, and MessageManager
        // keeps the root.
        GameObject eventPanel = EngineHost.NewPrefab("EventPanel");
        Set(Part<EventPanel>(eventPanel.transform, "EventPanel"), "WriteCharacterSpeed", 60f);
        Set(messages, "EventPanelPrefabs", eventPanel);
        ShowAchivement toast = Prefab<ShowAchivement>("ShowAchivement");
        Set(toast, "Speed", 2000f);
        Set(toast, "Interval", 1f);
        // Finds the AchivementSystem that World created as a root just before.
        Set(Object.FindObjectOfType<AchivementSystem>(), "showAchivementPrefabs", toast.gameObject);
    }

    static T Words<T>(T word) where T : CharacterWord
    {
        // Gives MyWord and CharacterWord prefabs the same typing speed of 60.
        Set(word, "WriteCharacterSpeed", 60f);
        return word;
    }

    // The parts of the world scene, one file each.
    static partial void WorldRun();
    static partial void People();
    static partial void Phone();
    static partial void Desk();
    static partial void Exams();
    static partial void Office();

    static T Root<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    // A child object carrying T (and the extra components), as the scene lays it out.
    static T Part<T>(Transform parent, string name, params System.Type[] extra) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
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
        // A misspelled field name makes GetField return null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    static object Get(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }
}
