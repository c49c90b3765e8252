// The host example's world-run part: the player, the dormitory's desk and bed, the day's covers, the HUD, settings and the ad panel.
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    /// <summary>
    /// Wires the world's game cover, the timer's travel cover, the player's physics, the dormitory
    /// with desk, bed and walls, the end-day cover, the bed, settings and ad panels, the stat bars,
    /// the reminders and the student card.
    /// </summary>
    static partial void WorldRun()
    {
        game.gameCover = Part<GameCover>(ui.transform, "GameCover");
        Set(game.gameCover, "BegginButton", Part<UIAnimation>(game.gameCover.transform, "BegginButton"));

        Timer timer = Object.FindObjectOfType<Timer>();
        // The travel cover is a prefab kept on the timer, not an object placed in the scene.
        GameObject travelCover = EngineHost.NewPrefab("BlackCover");
        AnimationClip fade = new AnimationClip();
        // An animation event calls the named method on components of the animated object, here 1.5
        // s into the clip, so the handler of DestroyItself must sit on travelCover itself.
        fade.AddEvent(new AnimationEvent { functionName = "DestroyItself", time = 1.5f });
        travelCover.AddComponent<Animation>().clip = fade;
        travelCover.AddComponent<BlackCover>();
        Part<RollingText>(travelCover.transform, "RollingText");
        Set(timer, "BlackCover", travelCover);
        Set(timer, "Canvas", ui.gameObject);

        Player player = Object.FindObjectOfType<Player>();
        // The player's box and Rigidbody2D let it register the trigger colliders of the desk, bed,
        // door and labels; Unity reports trigger contacts only when one side has a rigidbody.
        player.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 2f);
        player.gameObject.AddComponent<Rigidbody2D>();
        Set(player, "MovingSpeed", 0.05f);
        player.MinDistance = 0.05f;

        GameScenes dormitory = Prefab<GameScenes>("宿舍");
        dormitory.PlaceName = "宿舍";
        dormitory.IsCameraFix = true;
        // The desk at x = -1 and the bed at 2.5 both lie between the walls at -4 and 4.
        WorldObject<MyTable>(dormitory.transform, "MyTable", -1f).TalkingIcon = Hidden(dormitory.transform, "TableIcon");
        WorldObject<MyBed>(dormitory.transform, "MyBed", 2.5f).TalkingIcon = Hidden(dormitory.transform, "BedIcon");
        Part<BoxCollider2D>(dormitory.transform, "LeftWall").transform.localPosition = new Vector3(-4f, 0, 0);
        Part<BoxCollider2D>(dormitory.transform, "RightWall").transform.localPosition = new Vector3(4f, 0, 0);
        Object.FindObjectOfType<PlaceManager>().GameScenesList.Add(dormitory);

        GameObject endDayCover = EngineHost.NewPrefab("EndDayCover");
        endDayCover.AddComponent<UIAnimation>();
        endDayCover.AddComponent<BlackCover>();
        ui.EndDayCoverPrefabs = endDayCover;
        // UICanvas is the manager's own transform.
        ui.UICanvas = ui.transform;
        ui.Mbp = Part<MyBedPanel>(ui.transform, "MyBedPanel");
        // Sleep first closes the bed panel and then ends the day, in the order the listeners are
        // added.
        Button sleep = Part<Button>(ui.Mbp.transform, "SleepButton");
        Part<Text>(sleep.transform, "Text").text = "睡觉";
        sleep.onClick.AddListener(ui.CloseMyBedPanel);
        sleep.onClick.AddListener(ui.EndDay);
        ui.Mbp.gameObject.SetActive(false);
        ui.settingPanel = Part<SettingPanel>(ui.transform, "SettingPanel", typeof(UIAnimation)).gameObject;
        ui.settingPanel.SetActive(false);
        ui.AdsPanel = Part<UIAnimation>(ui.transform, "AdsPanel").gameObject;
        Part<AdsBox>(ui.AdsPanel.transform, "AdsBox");
        ui.AdsPanel.SetActive(false);

        // The bars are made as ActionPointBar, HappinessBar and HealthBar, each with a Chinese
        // label.
        Bar(ui.transform, "ActionPoint", "行动力");
        Bar(ui.transform, "Happiness", "心情");
        Bar(ui.transform, "Health", "健康");
        Part<CorePropertiseDisplay>(ui.transform, "CorePropertiseDisplay");
        Part<Reminder>(ui.transform, "BookReminder").reminderType = ReminderType.Book;
        Part<Reminder>(ui.transform, "PhoneReminder").reminderType = ReminderType.Phone;

        StudentCard card = Part<StudentCard>(ui.transform, "StudentCard");
        // The card starts at y = -600, and OriginPos holds the same point, so both must change
        // together.
        card.transform.localPosition = new Vector3(0, -600, 0);
        Set(card, "OriginPos", new Vector2(0, -600));
        Set(card, "Speed", 60f);
        Set(card, "PutBack", Part<UIAnimation>(card.transform, "PutBack"));
        // StudentPanel starts hidden, and both info displays hang under it.
        GameObject studentPanel = Hidden(card.transform, "StudentPanel");
        Part<BaseInfoDisplay>(studentPanel.transform, "BaseInfoDisplay");
        Part<SkillsDisplay>(studentPanel.transform, "SkillsDisplay");
        Set(card, "StudentPanel", studentPanel);
        ui.StudentCardPanel = card;
    }

    // A world object at x on the floor line, with its box collider as a trigger.
    static T WorldObject<T>(Transform parent, string name, float x) where T : Component
    {
        T thing = Part<T>(parent, name, typeof(BoxCollider2D));
        thing.transform.localPosition = new Vector3(x, 0, 0);
        thing.GetComponent<BoxCollider2D>().isTrigger = true;
        return thing;
    }

    /// <summary>
    /// Makes an empty inactive child, used for icons and holders that start hidden.
    /// </summary>
    static GameObject Hidden(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(false);
        return go;
    }

    // A stat bar: its label first (DisplayBar reads the first Text below it), then the tip it shows.
    static void Bar(Transform parent, string property, string label)
    {
        // For example, Health gives the object HealthBar and the DisplayPropertyName Health.
        GameObject bar = new GameObject(property + "Bar");
        bar.transform.SetParent(parent, false);
        Part<Text>(bar.transform, "Label").text = label;
        Part<CharacterStatTips>(bar.transform, "CharacterStatTips");
        bar.AddComponent<DisplayBar>().DisplayPropertyName = property;
    }
}
