// The world scene's people part: the places (GameScenes prefabs) with their NPC, item and passer-by labels, the zone
// the current place lives in, and the older dialogue panel some activities speak through.
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    /// <summary>
    /// Makes sure every place has a GameScenes prefab, adds the labels all worlds share and then
    /// those of the current hero, builds the older dialogue panel, and finally puts a copy of the
    /// dormitory into GameZone.
    /// </summary>
    static partial void People()
    {
        PlaceManager places = Object.FindObjectOfType<PlaceManager>();
        places.GameZone = new GameObject("GameZone");
        // A name that is already registered keeps its prefab, so the labels below land on it; only
        // missing names get a fresh prefab with a fixed camera.
        foreach (string place in new[] { "宿舍", "食堂", "图书馆", "操场", "教学楼", "湖边", "网吧", "酒吧", "咖啡厅", "学生会" })
        {
            if (places.GetSceneByPlaceName(place) == null)
            {
                GameScenes scene = Prefab<GameScenes>(place);
                scene.PlaceName = place;
                scene.IsCameraFix = true;
                places.GameScenesList.Add(scene);
            }
        }

        // Options are passed in the order the label lists them, and Npc numbers them 1, 2, 3.
        Npc("食堂", NpcLabelType.Character, "大阿姨", LabelDisplayType.Character, Pick("打饭", "Dafan"), Chat(), Pick("离开", "TalkEnd"));
        // Pick's numbers are action points, money and patience, in that order: 两荤两素 costs no
        // action points and 20 money.
        Npc("食堂", NpcLabelType.Nobody, "小阿姨", LabelDisplayType.Always, Pick("一荤一素", "一荤一素", 0, 10), Pick("两荤两素", "两荤两素", 0, 20),
            Pick("买可乐", "买可乐", 0, 3), Pick("买绿豆沙", "买绿豆沙", 0, 5));
        // Event labels get no options; OnEvent ties them to the named event.
        OnEvent(Npc("食堂", NpcLabelType.Nobody, "新菜窗口", LabelDisplayType.Event), "食堂新菜");
        switch (who)
        {
            case MainCharacterName.Pipi:
                foreach (string place in new[] { "宿舍", "网吧" })
                {
                    // The same character stands in two places as two separate labels, and each
                    // label has its own copy of the options.
                    Npc(place, NpcLabelType.Character, "阿宅", LabelDisplayType.Character, Chat(), Pick("开黑双排", "开黑双排", 30), Pick("讨论游戏", "讨论游戏", 20));
                }
                // 闲聊 spends only 1 patience, with no action points or money.
                Npc("宿舍", NpcLabelType.Character, "王大可", LabelDisplayType.Character, Pick("打招呼", "CommonGreeting"), Pick("闲聊", "TalkingWithRedHair", 0, 0, 1));
                Npc("网吧", NpcLabelType.Character, "寒川", LabelDisplayType.Character, Chat(), Pick("邀请双排", "邀请双排", 30, 10));
                Npc("图书馆", NpcLabelType.Character, "静静", LabelDisplayType.Character, Chat(), Pick("推荐好书", "推荐好书", 10), Pick("聊书的话题", "聊书的话题", 20));
                foreach (string place in new[] { "图书馆", "教学楼" })
                {
                    // Need marks only the option it wraps; the Chat before it carries no
                    // condition.
                    Npc(place, NpcLabelType.Character, "聪聪", LabelDisplayType.Character, Chat(), Need(Pick("请教难题", "请教难题", 20), PlayerPropertiseName.Wisdom, 40));
                }
                Npc("图书馆", NpcLabelType.Item, "书架", LabelDisplayType.Always);
                OnEvent(Npc("图书馆", NpcLabelType.Nobody, "讲座嘉宾", LabelDisplayType.Event), "图书馆讲座");
                Npc("教学楼", NpcLabelType.Item, "自动售货机", LabelDisplayType.Always, Pick("买可乐", "买可乐", 0, 3));
                Npc("湖边", NpcLabelType.Character, "小伟", LabelDisplayType.Character, Chat(), Pick("聊摄影", "聊摄影", 20));
                Npc("湖边", NpcLabelType.Character, "阿华", LabelDisplayType.Character, Chat(), Pick("欣赏画作", "欣赏画作", 10));
                // Npc returns the LabelDisplayInfo, so display settings such as RandomRate are set
                // on its result.
                Npc("湖边", NpcLabelType.Nobody, "钓鱼的大爷", LabelDisplayType.Random).RandomRate = 4;
                foreach (string place in new[] { "湖边", "操场" })
                {
                    Npc(place, NpcLabelType.Character, "菲菲", LabelDisplayType.Character, Chat(), Need(Pick("请喝饮料", "请喝饮料", 0, 5), PlayerPropertiseName.Charm, 10));
                }
                Npc("操场", NpcLabelType.Character, "海佑", LabelDisplayType.Character, Chat(), Pick("学棒球", "学棒球", 20), Pick("篮球Solo", "篮球Solo", 20));
                Npc("操场", NpcLabelType.Character, "冰冰", LabelDisplayType.Character, Chat(), Pick("约跑", "约跑", 20));
                OnEvent(Npc("操场", NpcLabelType.Nobody, "篮球队员", LabelDisplayType.Event), "篮球友谊赛");
                Npc("咖啡厅", NpcLabelType.Character, "springfield", LabelDisplayType.Character, Chat(), Pick("买杯咖啡", "买杯咖啡", 0, 15));
                break;
            case MainCharacterName.Taldaria:
                Npc("咖啡厅", NpcLabelType.Character, "小芸", LabelDisplayType.Character, Chat(), Pick("草莓泡芙", "草莓泡芙", 0, 15), Pick("提拉米苏", "提拉米苏", 0, 25));
                OnEvent(Npc("咖啡厅", NpcLabelType.Nobody, "沙龙主持", LabelDisplayType.Event), "程序员沙龙");
                Npc("酒吧", NpcLabelType.Character, "美女姐姐", LabelDisplayType.Character, Chat(), Pick("请喝酒", "请喝酒", 10, 50));
                break;
            case MainCharacterName.Feifei:
                foreach (string place in new[] { "宿舍", "食堂" })
                {
                    Npc(place, NpcLabelType.Character, "闺蜜", LabelDisplayType.Character, Chat(), Pick("聊八卦", "聊八卦", 5));
                }
                foreach (string place in new[] { "湖边", "学生会" })
                {
                    // The option text matches Pipi's 小伟, but the activity name differs, so each
                    // world runs its own activity behind the same option.
                    Npc(place, NpcLabelType.Character, "小伟", LabelDisplayType.Character, Chat(), Pick("聊摄影", "菲菲聊摄影", 10));
                }
                Npc("学生会", NpcLabelType.Character, "阿成", LabelDisplayType.Character, Chat(), Pick("买束花", "买束花", 0, 20));
                OnEvent(Npc("学生会", NpcLabelType.Nobody, "例会主持", LabelDisplayType.Event), "学生会例会");
                break;
        }

        // the older dialogue panel (DialogueBox + OptionBox)
        GameObject panel = Part<UIAnimation>(ui.transform, "DialoguePanel").gameObject;
        Set(dialogue, "dialoguePanel", panel);
        Set(Part<DialogueBox>(panel.transform, "DialogueBox"), "WriteCharacterSpeed", 60f);
        OptionBox box = Part<OptionBox>(panel.transform, "OptionBox");
        // OptionList[i] reads the option just added, which holds only if the list starts empty.
        for (int i = 0; i < 3; i++)
        {
            box.OptionList.Add(Part<Option>(box.transform, "Option" + (i + 1)));
            box.OptionList[i].gameObject.SetActive(false);
        }
        Set(dialogue, "optionbox", box);
        // The older box's options and the options of the newOptionBoxPrefabs that dialogue already
        // holds each get a MoneySpend coin with a Text under it.
        foreach (Option option in box.OptionList.Concat(((NewOptionBox)Get(dialogue, "newOptionBoxPrefabs")).OptionList))
        {
            Image coin = Part<Image>(option.transform, "MoneySpend");
            Part<Text>(coin.transform, "Text");
            Set(option, "MoneySpend", coin);
        }
        panel.SetActive(false);

        // A copy of the dormitory prefab is made under GameZone; the registered prefab itself
        // stays outside it.
        Object.Instantiate(places.GetSceneByPlaceName("宿舍"), places.GameZone.transform);
    }

    // A labelled NPC, item or passer-by in a place, with the options its label offers in order.
    static LabelDisplayInfo Npc(string place, NpcLabelType type, string name, LabelDisplayType display, params OptionInfo[] options)
    {
        GameScenes scene = Object.FindObjectOfType<PlaceManager>().GetSceneByPlaceName(place);
        NpcLabel label = Part<NpcLabel>(scene.transform, name, typeof(BoxCollider2D));
        // A place takes at most four labels: x comes from four slots indexed by the count of
        // labels already there, so the first sits at -3, the second at 0.8, the third at 3.4 and
        // the fourth at -1.6.
        label.transform.localPosition = new Vector3(new[] { -3f, 0.8f, 3.4f, -1.6f }[scene.LabelDisplayInfoList.Count], 0, 0);
        label.GetComponent<BoxCollider2D>().isTrigger = true;
        label.npcLabelType = type;
        // Characters store the name as CharacterName, and items and nobodies store it as ItemName,
        // so info.CharacterName below is filled only for characters.
        if (type == NpcLabelType.Character)
        {
            label.CharacterName = name;
        }
        else
        {
            label.ItemName = name;
        }
        // The talk icon is an empty hidden child of the label.
        label.TalkingIcon = new GameObject("TalkingIcon");
        label.TalkingIcon.transform.SetParent(label.transform, false);
        label.TalkingIcon.SetActive(false);
        foreach (OptionInfo option in options)
        {
            // Options on Nobody labels are filed as Item options.
            option.InfoType = type == NpcLabelType.Character ? NpcLabelType.Character : NpcLabelType.Item;
            option.CharacterOrItemName = name;
            // OptionOrder counts from 1 and continues the label's OptionCount.
            option.OptionOrder = ++label.OptionCount;
            label.OptionInfoList.Add(option);
        }
        LabelDisplayInfo info = new LabelDisplayInfo();
        // LabelNum is read before the add, so it counts from 1 in the order labels are added.
        info.LabelNum = scene.LabelDisplayInfoList.Count + 1;
        info.labelDisplayType = display;
        info.CharacterName = label.CharacterName;
        info.NpcLabel.Add(label.gameObject);
        scene.LabelDisplayInfoList.Add(info);
        return info;
    }

    static void OnEvent(LabelDisplayInfo info, string eventName)
    {
        info.AppearWhenEventHappen = true;
        info.AppearEventName = eventName;
    }

    /// <summary>
    /// Costs default to 0, so a Pick with only two strings gives a free option.
    /// </summary>
    static OptionInfo Pick(string option, string activity, int actionPoint = 0, int money = 0, int patience = 0)
    {
        OptionInfo info = new OptionInfo();
        info.OptionName = option;
        info.ActivityName = activity;
        info.ActionPointComsume = actionPoint;
        info.MoneySpend = money;
        info.PatienceSpend = patience;
        return info;
    }

    /// <summary>
    /// This is the shared chat option: it costs 5 action points and 1 patience and runs the
    /// activity TalkingWithNormalNpc.
    /// </summary>
    static OptionInfo Chat()
    {
        return Pick("聊天", "TalkingWithNormalNpc", 5, 0, 1);
    }

    /// <summary>
    /// Adds a single-property condition with a minimum, for example Wisdom 40 for 请教难题 in Pipi's
    /// world.
    /// </summary>
    static OptionInfo Need(OptionInfo info, PlayerPropertiseName propertise, int min)
    {
        info.optionConditionType = OptionConditionType.OnePropertise;
        info.PropertiseOne = propertise;
        info.propertiseOneMinValue = min;
        return info;
    }
}
