// The host example's phone part: the phone panel under the canvas, its apps (prefabs) and the map's place icons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the phone panel: the Phone body with a hidden map, two app icons, and each app prefab
    /// registered on the panel by name. Every app comes from App, so each one carries a PhoneApp
    /// pointing back at this panel.
    /// </summary>
    static partial void Phone()
    {
        PhonePanel phone = Part<PhonePanel>(ui.transform, "PhonePanel");
        Set(phone, "Speed", 20f);
        global::Phone body = Part<global::Phone>(phone.transform, "Phone");
        body.Map = Part<UIAnimation>(body.transform, "Map");
        body.Map.gameObject.SetActive(false);
        // Phone and Content both receive the body's transform.
        Set(phone, "Phone", body.transform);
        Set(phone, "Content", body.transform);
        Button tencent = Part<Button>(body.transform, "TencentVideoIcon");
        // The video icon shows only in Feifei's world; the BalaIcon below always starts hidden.
        tencent.gameObject.SetActive(who == MainCharacterName.Feifei);
        Set(phone, "TencentVideoBtn", tencent);
        Button bala = Part<Button>(body.transform, "BalaIcon");
        bala.gameObject.SetActive(false);
        Set(phone, "BalaIcon", bala);
        Set(phone, "WeChatPreFabs", WeChat(phone));
        Set(phone, "KuaibaoPrefabs", App<Kuaibao>("Kuaibao", phone).gameObject);
        // GameBoxPrefabs uses the same component type as the app above, only under another name.
        Set(phone, "GameBoxPrefabs", App<Kuaibao>("GameBox", phone).gameObject);
        Set(phone, "TencentVideoPrefabs", App<TencentVideo>("TencentVideo", phone).gameObject);
        Bilibili videos = App<Bilibili>("Balabala", phone);
        videos.BilibiliVideoList = new List<BiliBiliVideo>();
        for (int i = 0; i < 4; i++)
        {
            // Four videos named Video0 to Video3 are made, each with a Button beside the video
            // component.
            videos.BilibiliVideoList.Add(Part<BiliBiliVideo>(videos.transform, "Video" + i, typeof(Button)));
        }
        Set(phone, "BalabalaPrefabs", videos.gameObject);
        MapApp map = App<MapApp>("MapApp", phone);
        string[] places = { "宿舍", "食堂", "图书馆", "教学楼", "操场", "湖边", "网吧", "酒吧", "咖啡厅", "学生会" };
        // The coordinates come in pairs: place i sits at (xy[2i], xy[2i+1]), so 图书馆 at i = 2 gets
        // (12, 8). Adding a place means adding two numbers here as well as its name.
        float[] xy = { 0, 0, 6, 4, 12, 8, 16, 4, 8, -8, 18, -6, -8, 6, -12, -4, -6, -10, 14, 12 };
        for (int i = 0; i < places.Length; i++)
        {
            PlaceIcon icon = Part<PlaceIcon>(map.transform, places[i]);
            icon.PlaceName = places[i];
            icon.PlacePoint = new Vector2(xy[2 * i], xy[2 * i + 1]);
            // Each icon's Name text is its place name.
            Part<Text>(icon.transform, "Name").text = places[i];
        }
        Set(phone, "MapAppPreFabs", map.gameObject);
        phone.gameObject.SetActive(false);
        ui.phonePanel = phone;
    }

    /// <summary>
    /// Makes the app prefab and adds a PhoneApp linked to the panel.
    /// </summary>
    static T App<T>(string name, PhonePanel phone) where T : Component
    {
        T app = Prefab<T>(name);
        app.gameObject.AddComponent<PhoneApp>().phonePanel = phone;
        return app;
    }

    // WeChat: the list (conversations or contacts) on the left, the chat on the right, and the confession panel.
    static GameObject WeChat(PhonePanel phone)
    {
        WeChatApp app = App<WeChatApp>("WeChat", phone);
        app.MoveSpeed = 25f;
        app.Left = Pane(app.transform, "Left");
        app.Right = Pane(app.transform, "Right");
        app.Content = Part<MyCourseTaskBar>(app.Left, "List");
        app.Content.Content = (RectTransform)Pane(app.Content.transform, "Content");
        // The list's Content and MaiListContent refer to one and the same transform.
        app.MaiListContent = app.Content.Content;
        app.WeChatConversationPrefabs = Prefab<WeChatConversation>("WeChatConversation");
        app.ContactsPrefabs = Prefab<Contacts>("Contacts");
        app.characterInitialsPrefabs = EngineHost.NewPrefab("CharacterInitials");
        Part<Text>(app.characterInitialsPrefabs.transform, "Text");
        app.ConfessionPanel = Part<UIAnimation>(app.transform, "ConfessionPanel");
        app.ConfessionPanel.gameObject.SetActive(false);

        // The chat side lives on the Right pane, and the list lives on the Left.
        ChattingDirector director = Part<ChattingDirector>(app.Right, "ChattingDirector");
        Set(director, "Speed", 20f);
        app.chattingDirector = director;
        ChattingContent chat = Part<ChattingContent>(director.transform, "ChattingContent");
        chat.DialogueInterval = 0.3f;
        chat.CharacterMessagePrefabs = Bubble("CharacterMessage");
        chat.PlayerMessagePrefabs = Bubble("PlayerMessage");
        chat.transferMoneyImgPrefabs = Prefab<TransferMoneyMessage>("TransferMoneyMessage");
        chat.ShowDowmloadDataPrefabs = Prefab<ShowData>("ShowData");
        chat.NowTextPrefabs = EngineHost.NewPrefab("NowText");
        chat.RewardContentPrefabs = Prefab<RewardContent>("RewardContent");
        // The reward prefab's text sits on a child that also has a ContentSizeFitter.
        chat.RewardContentPrefabs.Ccontent = Part<Text>(chat.RewardContentPrefabs.transform, "Ccontent", typeof(ContentSizeFitter));
        chat.CompressTips = Part<UIAnimation>(chat.transform, "CompressTips");
        chat.CompressTips.gameObject.SetActive(false);
        Set(director, "chattingContent", chat);
        WeChatInputArea input = Part<WeChatInputArea>(director.transform, "WeChatInputArea");
        // WaittingForInput is a Text with a Button on the same object.
        Set(input, "WaittingForInput", Part<Text>(input.transform, "WaittingForInput", typeof(Button)));
        ResponeOption option = Prefab<ResponeOption>("ResponeOption");
        Part<Button>(option.transform, "Button");
        Set(input, "responeOption", option);
        Set(director, "weChatInputArea", input);
        return app.gameObject;
    }

    /// <summary>
    /// Makes an empty child. SetParent with false keeps the local position, rotation and scale as
    /// set, instead of keeping the world ones.
    /// </summary>
    static Transform Pane(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.transform;
    }

    /// <summary>
    /// Character and player messages both use this prefab shape: a content Text carrying a
    /// ContentSizeFitter.
    /// </summary>
    static WeChatSingelMessage Bubble(string name)
    {
        WeChatSingelMessage bubble = Prefab<WeChatSingelMessage>(name);
        bubble.content = Part<Text>(bubble.transform, "content", typeof(ContentSizeFitter));
        return bubble;
    }
}
