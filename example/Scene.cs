// The example's scene, laid out in code as the game's scene and prefab files would hold it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Holds one clip per name for the whole scene; at its end Load copies them all into
    /// AudioManager.clips, so any name asked for before then can be found by GetClipByName.
    /// </summary>
    static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    /// <summary>A placeholder clip of one second; the AudioManager gets each by name too.</summary>
    static AudioClip Clip(string name)
    {
        // A repeated name returns the first clip made: "open", for one, is a single clip shared by
        // the drawer, door, code box and clock.
        if (!clips.ContainsKey(name)) clips[name] = new AudioClip(name, 1);
        return clips[name];
    }

    /// <summary>
    /// With worldPositionStays false, the new object keeps its default local transform under the
    /// parent. The active argument sets only the object's own flag, so the object is still inactive
    /// in the hierarchy while the canvas or Prefabs above it is.
    /// </summary>
    static GameObject Go(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static T Go<T>(string name, Transform parent, bool active = true) where T : Component, new() => Go(name, parent, active).AddComponent<T>();

    /// <summary>
    /// The click is stored as a persistent call of method on target with the argument, as an
    /// inspector-set OnClick would be. The object's name is what the host's click command looks it
    /// up by.
    /// </summary>
    static GameObject Button(string name, Transform parent, Object target, string method, object argument = null, bool active = true)
    {
        GameObject go = Go(name, parent, active);
        go.AddComponent<Button>().onClick.AddPersistentListener(target, method, argument);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Go<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>A trigger opened by an item, which it uses up.</summary>
    static T Trigger<T>(string name, Transform room, int id, string falseDialogKey) where T : SimpleTrigger, new()
    {
        T trigger = Go<T>(name, room);
        trigger.ID = id;
        trigger.needToDestroyItem = true;
        trigger.Clip = Clip("open");
        trigger.mistkeClip = Clip("mistake");
        trigger.falseDialogKey = falseDialogKey;
        trigger.openDialogKey = "OPENED";
        return trigger;
    }

    /// <summary>A private [SerializeField], set as the scene file sets it.</summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>Builds the scene, wakes it, and makes the game from its prefab as SystemPanel.Reset does.</summary>
    public static void Load()
    {
        clips.Clear();
        GameObject canvas = new GameObject("Canvas");
        // The canvas stays inactive while it is filled, so no component below wakes before the
        // fields it reads are set; it is activated at the end of Load.
        canvas.SetActive(false);
        Transform c = canvas.transform;
        // Holds templates that are only copied: ItemUI and MainGame stay asleep here, while copies
        // instantiated under an active parent run.
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);

        Go<GameManager>("GameManager", c);
        AudioManager audio = Go<AudioManager>("AudioManager", c);
        audio.bgClip = Clip("bgm");
        LocalizationManager localization = Go<LocalizationManager>("LocalizationManager", c);
        // SetFont indexes this array by (int)languageType, so it needs an entry at each of the
        // three values LocalizationManager.Awake can choose, in the enum's order.
        localization.fonts = new[] { new Font("NotoSansSC"), new Font("Arial"), new Font("NotoSansJP") };
        Go<ItemManager>("ItemManager", c);
        AdmobInterface admob = Go<AdmobInterface>("AdmobInterface", c);
        admob.bannerID = "sample-banner";
        admob.fullID = "sample-interstitial";
        admob.videoID = "sample-video";
        admob.bannerPosition = AdmobInterface.BannerPosition.BOTTOM_CENTER;
        Go<EventSystem>("EventSystem", c);
        // BlackMask.Awake looks up its CanvasGroup, so the group is added here, before the canvas
        // wakes. blocksRaycasts false lets clicks pass through the black overlay.
        Go<BlackMask>("BlackMask", c).gameObject.AddComponent<CanvasGroup>().blocksRaycasts = false;
        DarkMask dark = Go<DarkMask>("DarkMask", c);
        dark.darkSprite = new Sprite { name = "dark" };
        dark.whiteSprite = new Sprite { name = "light" };
        dark.gameObject.AddComponent<Image>().sprite = dark.whiteSprite;
        DVMask dv = Go<DVMask>("DVMask", c);
        dv.ID = 1001;
        dv.gameObject.AddComponent<Image>().sprite = new Sprite { name = "dv view" };

        Knapsack knapsack = Go<Knapsack>("Knapsack", c);
        Go("ItemBg", knapsack.transform);
        Label("NameText", knapsack.transform, "").gameObject.SetActive(false);
        Button("Up", knapsack.transform, knapsack, "OnClickTopButton");
        Button("Down", knapsack.transform, knapsack, "OnClickBottomButton");
        Button("Equip", knapsack.transform, knapsack, "EquipItem");
        // The item slot template sits under the inactive Prefabs with an Image added, so the
        // template itself never shows.
        knapsack.itemUIPrefab = Go<ItemUI>("ItemUI", prefabs).gameObject;
        knapsack.itemUIPrefab.AddComponent<Image>();

        Go<Dialog>("Dialog", c).gameObject.AddComponent<Text>();
        EndAnimation end = Go<EndAnimation>("EndAnimation", c);
        end.gameObject.AddComponent<Image>();
        end.endSprite = new[] { new Sprite { name = "end1" }, new Sprite { name = "end2" }, new Sprite { name = "end3" } };

        // UIManager is made here but is moved to the end of the canvas's children further down,
        // before anything wakes.
        UIManager ui = Go<UIManager>("UIManager", c);
        StartPanel start = Go<StartPanel>(UIManager.StartPanelName, c);
        start.newGameButton = Button("New Game", start.transform, start, "StartNewGame");
        start.continueGameButton = Button("Continue", start.transform, start, "ContinueGame", null, false);
        Button("Shop", start.transform, start, "ShowShop");
        Button("System", start.transform, start, "ShowSystem");
        Button("Collection", start.transform, start, "ShowCollection");
        Button("Video", start.transform, start, "ShowAds");
        Button("Reward", start.transform, ui, "OnRewardBtnClick");

        SystemPanel system = Go<SystemPanel>(UIManager.SystemPanelName, c);
        Go("close", Button("audioBg", system.transform, system, "OnClickMuteAudio").transform, false);
        Go("close", Button("musicBg", system.transform, system, "OnClickMuteMusic").transform, false);
        // Each button is named after the SystemPanel method it calls, so the host command "click
        // Reset" runs SystemPanel.Reset.
        foreach (string method in new[] { "BackToStart", "ShowShop", "ContinueGame", "OnClickExit", "Reset" })
            Button(method, system.transform, system, method);

        ShopPanel shop = Go<ShopPanel>(UIManager.ShopPanelName, c);
        Button("CloseShop", shop.transform, shop, "Hide");

        CollectionPanel collection = Go<CollectionPanel>(UIManager.CollectionPanelName, c);
        collection.scrollRect = Go<ScrollRect>("Scroll", collection.transform);
        // itemNumList, itemArray, nameKeyArray and deskeyArray run in parallel, with three entries
        // each. Index 0 is DOLL, which the Doll button in room s1 unlocks with
        // UnlockCollection(0).
        collection.itemNumList = new int[3];
        collection.itemArray = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            collection.itemArray[i] = Go<Image>("Piece" + i, collection.scrollRect.transform).transform;
            collection.itemArray[i].GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        }
        collection.nameKeyArray = new[] { "DOLL", "PHOTO", "MUSICBOX" };
        collection.deskeyArray = new[] { "DOLL_DES", "PHOTO_DES", "MUSICBOX_DES" };
        collection.nameText = Label("CollectionName", collection.transform, "");
        collection.desText = Label("CollectionDes", collection.transform, "");
        // Both arrows call RollSrollRect and are told apart by the argument: true for Left, false
        // for Right.
        collection.leftButton = Button("Left", collection.transform, collection, "RollSrollRect", true).GetComponent<Button>();
        collection.rightButton = Button("Right", collection.transform, collection, "RollSrollRect", false).GetComponent<Button>();
        collection.speed = 1;
        Button("CollectionBack", collection.transform, ui, "ChangeShowPanel", UIManager.StartPanelName);
        // BasePanel fetches its CanvasGroup with GetComponent on the first Show or Hide, so each
        // panel needs one, or those calls fail on null.
        foreach (BasePanel panel in new BasePanel[] { start, system, shop, collection }) panel.gameObject.AddComponent<CanvasGroup>();

        // Last among the canvas's children, so that every panel is there for its Awake.
        ui.transform.SetParent(c, false);
        // UIManager keeps its panels in a private field, filled here as the scene file would fill
        // it, in the order start, system, shop, collection.
        Set(ui, "panelArray", new BasePanel[] { start, system, shop, collection });
        ui.collectionPanel = collection;
        ui.startPanel = start;

        // The game is built as a template under Prefabs and kept on SystemPanel, so Reset can make
        // a fresh copy the way Load does below.
        system.Gameperfab = MainGame(prefabs, knapsack, ui, end);
        // This runs after MainGame, so the clips its objects asked for are in the list too.
        audio.clips = new List<AudioClip>(clips.Values).ToArray();
        canvas.SetActive(true);
        GameObject game = Object.Instantiate(system.Gameperfab, c, false);
        // As first child, the game comes before the panels and masks and is drawn under them.
        game.transform.SetAsFirstSibling();
        // One frame runs before the first command so that Start methods run; AudioManager.Start
        // begins the background music there.
        Engine.Frame();
    }

    /// <summary>The MainGame prefab: ScenesManager and the two rooms, one of each game component.</summary>
    static GameObject MainGame(Transform prefabs, Knapsack knapsack, UIManager ui, EndAnimation end)
    {
        GameObject game = Go("MainGame", prefabs);
        game.tag = "MainGame";
        ScenesManager scenes = game.AddComponent<ScenesManager>();
        Transform s1 = Go("s1", game.transform).transform;
        Transform s2 = Go("s2", game.transform).transform;
        scenes._sceneList.Add(s1.gameObject);
        scenes._sceneList.Add(s2.gameObject);

        // A pickup button calls knapsack.GetItemByID(id) and then hides itself. Pickups made
        // inactive stay hidden until some trigger's Open list shows them.
        GameObject Pickup(string name, Transform room, int id, bool active = true)
        {
            GameObject go = Button(name, room, knapsack, "GetItemByID", id, active);
            go.GetComponent<Button>().onClick.AddPersistentListener(go, "SetActive", false);
            return go;
        }

        // Room s1
        Pickup("DV", s1, 1001);
        // The item chain runs as follows. SmallKey 1002 opens Drawer, which shows DoorKey 1003 for
        // Door. CodeBox shows Glass 1004 for Plate. Clock shows Tape 1006 for Recorder. Radio
        // shows Bottle 1005 for Bathtub. DV 1001 matches DVMask.
        Pickup("SmallKey", s1, 1002);
        SimpleTrigger drawer = Trigger<SimpleTrigger>("Drawer", s1, 1002, "LOCKED");
        drawer.Open = new[] { Pickup("DoorKey", s1, 1003, false) };

        DoorTrigger door = Trigger<DoorTrigger>("Door", s1, 1003, "LOCKED");
        door.handleTween = Go<HandleTween>("Handle", door.transform);
        door.batten = new[] { Go<Draw>("Batten", s1).gameObject };
        door.batten[0].GetComponent<Draw>().clip = Clip("draw");
        door.Close = new[] { Go("DoorShut", door.transform) };
        door.Open = new[] { Go("DoorOpen", door.transform, false) };

        CodeBox code = Go<CodeBox>("CodeBox", s1);
        code.Clip = Clip("open");
        code.clickClip = Clip("click");
        code.textList = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            code.textList[i] = Label("Digit" + i, code.transform, "0");
            code.textList[i].gameObject.AddComponent<Button>().onClick.AddPersistentListener(code, "OnNumClick", i);
        }
        // The combination is private to CodeBox, so it is set by reflection, as the scene file
        // would set it.
        Set(code, "rightNumArray", new[] { 1, 9, 8, 4 });
        Button("Check", code.transform, code, "CheckWin");
        code.Open = new[] { Pickup("Glass", s1, 1004, false) };

        HorologeNumberBox clock = Go<HorologeNumberBox>("Clock", s1);
        clock.Clip = Clip("open");
        clock.clickClip = Clip("click");
        clock.hour = Button("Hour", clock.transform, clock, "OnClickHour").transform;
        clock.minute = Button("Minute", clock.transform, clock, "OnClickMinute").transform;
        // The right time is hour 3, minute 2; the four wheels must reach 1, 2, 3, 4, and all start
        // at 0.
        clock.rightHour = 3;
        clock.rightMinute = 2;
        clock.numArray = new int[4];
        clock.rightNumArray = new[] { 1, 2, 3, 4 };
        clock.textArray = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            clock.textArray[i] = Label("Wheel" + i, clock.transform, "0");
            // The wheel handler is chosen by name, OnClickNum0 to OnClickNum3, and is called with
            // no argument.
            clock.textArray[i].gameObject.AddComponent<Button>().onClick.AddPersistentListener(clock, "OnClickNum" + i);
        }
        clock.Open = new[] { Pickup("Tape", s1, 1006, false) };

        Go<SteelWireTrigger>("SteelWire", s1).Clip = Clip("spark");

        // Shadow1 starts inactive and is shown by opening the wardrobe; its save ID 1 differs from
        // those of the other shadows, 2 and 3.
        BaseBlackShadow shadow1 = Go<BaseBlackShadow>("Shadow1", s1, false);
        shadow1.showLengthTime = 1;
        shadow1.clip = Clip("scream");
        shadow1.blackShadowSaveID = 1;
        SimpleScenry wardrobe = Go<SimpleScenry>("Wardrobe", s1);
        wardrobe.clip = Clip("creak");
        wardrobe.Open = new[] { shadow1.gameObject };

        DarkShadow3 shadow3 = Go<DarkShadow3>("Shadow3", s1, false);
        shadow3.showLengthTime = 1;
        shadow3.clip = Clip("scream");
        shadow3.blackShadowSaveID = 3;
        // Num6 starts inactive; the SimpleSave is handed it together with the key Num6.
        shadow3.Num6 = Go("Num6", s1, false);
        SimpleSave num6Save = Go<SimpleSave>("Num6Save", s1);
        num6Save.saveGo = shadow3.Num6;
        num6Save.saveIdString = "Num6";
        SimpleScenry window = Go<SimpleScenry>("Window", s1);
        window.isOnce = true;
        window.Close = new[] { Go("Curtain", window.transform) };
        window.Open = new[] { shadow3.gameObject };

        BathtubTrigger bathtub = Go<BathtubTrigger>("Bathtub", s1);
        bathtub.ID = 1005;
        bathtub.Clip = Clip("splash");
        // Tap is both a Button that calls bathtub.GetWater and a SimpleScenry, so the looping
        // water clip and the Water child belong to the same object.
        SimpleScenry tap = Button("Tap", s1, bathtub, "GetWater").AddComponent<SimpleScenry>();
        tap.clip = Clip("water");
        tap.clipIsLoop = true;
        tap.Open = new[] { Go("Water", tap.transform, false) };

        Audio1Trigger recorder = Trigger<Audio1Trigger>("Recorder", s1, 1006, "NOTHING");
        recorder.lid = Go("Lid", recorder.transform);
        recorder.Open = new[] { Go("Cassette", recorder.transform, false) };

        Audio2Button radio = Go<Audio2Button>("Radio", s1);
        radio.audioButton = Go("RadioOn", radio.transform, false);
        radio.Open = new[] { Pickup("Bottle", s1, 1005, false) };
        // These names are asked for only so they end up in audio.clips, where GetClipByName can
        // find them.
        foreach (string name in new[] { "audio", "互动音07", "玻璃碎裂", "心跳", "惊悚音效", "click2" }) Clip(name);

        Go<RotateSelf>("Fan", s1).speed = 90;
        // The doll is not a pickup: it unlocks collection entry 0 and then hides itself.
        GameObject doll = Button("Doll", s1, ui, "UnlockCollection", 0);
        doll.GetComponent<Button>().onClick.AddPersistentListener(doll, "SetActive", false);
        Button("Menu", s1, scenes, "ShowSystemButton");
        Button("ToS2", s1, scenes, "ChangeScene", "s2");

        // Room s2
        Button("ToS1", s2, scenes, "ChangeScene", "s1");
        BaseBlackShadow shadow2 = Go<BaseBlackShadow>("Shadow2", s2);
        shadow2.needDark = true;
        shadow2.showLengthTime = 1;
        shadow2.clip = Clip("scream");
        shadow2.blackShadowSaveID = 2;

        PlateTrigger plate = Go<PlateTrigger>("Plate", s2);
        plate.ID = 1004;
        plate.Clip = Clip("glass");
        HoleTrigger hole = Go<HoleTrigger>("Hole", s2);
        // The hole needs both the DV and the placed glass; its inside starts inactive.
        hole.needDV = true;
        hole.needGlass = true;
        hole.clip = Clip("rumble");
        hole.hole = Go("HoleInside", hole.transform, false);
        Go<OnDVToShow>("Ghost", s2).needDV = true;

        AudioSave boxes = Go<AudioSave>("Boxes", s2);
        // BoxA is shown and BoxB hidden at first. The shelf's Close and Open lists hold these same
        // two objects, so opening the shelf swaps them.
        boxes.audioList = new[] { Go("BoxA", boxes.transform), Go("BoxB", boxes.transform, false) };
        SimpleScenry shelf = Go<SimpleScenry>("Shelf", s2);
        shelf.Close = new[] { boxes.audioList[0] };
        shelf.Open = new[] { boxes.audioList[1] };

        Button("Exit", s2, end, "ShowEndAnimation");
        return game;
    }
}
