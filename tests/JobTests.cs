using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job in JOBS.md, in its order, played as a player would.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Launch()
    {
        // The discarded result matters: later checks rely on each Heard() call returning only what
        // was logged since the previous call.
        string heard = Heard();
        Assert.Contains("♪ bgm", heard);
        Assert.Contains("[AdMob] initialised", heard);
        Assert.True(Shown("New Game"));
        Assert.False(Shown("Continue"));
        // A fresh start shows room s1 and keeps s2 hidden until the player moves there.
        Assert.True(Shown("s1"));
        Assert.False(Shown("s2"));
    }

    [Fact]
    public void NewGame()
    {
        Run("click New Game");
        Assert.Equal(1, PlayerPrefs.GetInt("hasSave"));
        Assert.True(Shown("Continue"));
        Assert.False(Shown("New Game"));
        // Starting a game must fade every overlay panel to alpha 0, or it would cover the room.
        foreach (string panel in new[] { "StartPanel", "SystemPanel", "ShopPanel", "CollectionPanel" }) Assert.Equal(0, Alpha(panel));
    }

    [Fact]
    public void ContinueAfterRestart()
    {
        // This sets up state that should outlive a restart: an item held, an item equipped and
        // spent, a collection piece and the wardrobe scare.
        Run("click New Game", "click DV", "click SmallKey", "click Equip", "click Drawer", "click Doll", "click Wardrobe");
        Restart();
        Assert.False(Shown("New Game"));
        Run("click Continue");
        Assert.Equal(0, Alpha("StartPanel"));
        Assert.Equal("dv", CurrentItem);
        // Items are item ids, each followed by a comma. The spent small key is gone, so only the
        // DV (1001) is left.
        Assert.Equal("1001,", Items);
        Assert.True(Shown("DoorKey"));
        Assert.True(UIManager.Instance.IsGetCollection(0));
        Heard();
        Run("click Wardrobe");
        // The wardrobe scare already fired before the restart and is saved, so it must not play
        // again.
        Assert.DoesNotContain("scream", Heard());
    }

    [Fact]
    public void Inventory()
    {
        Run("click DV", "click SmallKey");
        Assert.Equal("Small key", TextOf("Knapsack/NameText"));
        // Items keep the order they were picked up: DV first, then the small key.
        Assert.Equal("1001,1002,", Items);
        Assert.Equal("key", CurrentItem);
        // With two items, Up and Down step through them and wrap around, so each click toggles the
        // selection.
        Run("click Up");
        Assert.Equal("dv", CurrentItem);
        Run("click Up");
        Assert.Equal("key", CurrentItem);
        Run("click Down");
        Assert.Equal("dv", CurrentItem);
        Run("click Equip");
        // An equipped slot is tinted dark (red channel 0.2). Equipping again clears it back to 1.
        Assert.Equal(0.2f, Get<Image>("ItemBg/ItemUI(Clone)").color.r);
        Run("click Equip");
        Assert.Equal(1f, Get<Image>("ItemBg/ItemUI(Clone)").color.r);
        Run("wait 3");
        Assert.False(Shown("Knapsack/NameText"));
        // K is a key that clears the inventory.
        Run("key K");
        Assert.Equal("", Items);
    }

    [Fact]
    public void UseAnItem()
    {
        Heard();
        Run("click Drawer");
        Assert.Contains("♪ mistake", Heard());
        Assert.Equal("It is locked.", TextOf("Dialog"));
        // Only the equipped key opens the drawer. The key is then used up and its slot removed.
        Run("click SmallKey", "click Equip", "click Drawer");
        Assert.Contains("♪ open", Heard());
        Assert.True(Shown("DoorKey"));
        Assert.Equal("It opened.", TextOf("Dialog"));
        Assert.False(Shown("ItemBg/ItemUI(Clone)"));
        Assert.Equal("", Items);
        Assert.Equal(1, PlayerPrefs.GetInt("Drawer"));
    }

    [Fact]
    public void Door()
    {
        Hold(1003);
        Heard();
        Run("click Door");
        // Clicking the door only switches to the close-up view, which makes no sound.
        Assert.DoesNotContain("♪", Heard());
        Assert.True(Shown("DoorShut"));
        Run("click Batten");
        Assert.False(Shown("Batten"));
        Assert.Contains("♪ draw", Heard());
        Run("click Up", "click Door");
        Assert.NotEqual(0, Get<Transform>("Door/Handle").rotation.eulerAngles.z);
        Assert.Contains("♪ mistake", Heard());
        Assert.Equal("It is locked.", TextOf("Dialog"));
        Run("wait 0.5");
        // The handle rattles on a failed try and is back at rest within 0.5 s.
        Assert.Equal(0, Get<Transform>("Door/Handle").rotation.eulerAngles.z);
        Run("click Equip", "click Door");
        Assert.True(Shown("DoorOpen"));
        Assert.False(Shown("DoorShut"));
    }

    [Fact]
    public void CodeBox()
    {
        // Each click steps a digit up by one from 0, so these clicks enter 1, 9, 8, 4.
        Click("Digit0");
        Click("Digit1", 9);
        Click("Digit2", 8);
        Click("Digit3", 4);
        Heard();
        Run("click Check");
        Assert.True(Shown("Glass"));
        Assert.Equal(1, PlayerPrefs.GetInt("CodeBox"));
        string heard = Heard();
        Assert.Contains("♪ open", heard);
        // Solving a puzzle also loads an interstitial.
        Assert.Contains("[AdMob] interstitial loaded", heard);
    }

    [Fact]
    public void ClockLock()
    {
        // The clock ignores clicks for a short cooldown, so each click needs a 0.3 s wait after
        // it.
        Run("wait 0.3");
        for (int i = 0; i < 3; i++) Run("click Hour", "wait 0.3");
        for (int i = 0; i < 2; i++) Run("click Minute", "wait 0.3");
        Assert.Equal(-90, Get<Transform>("Clock/Hour").rotation.eulerAngles.z, 1);
        Click("Wheel0");
        // The wheels are set to 1, 2, 3, 4 after the hands. The tape only appears after a delay of
        // about 1 s.
        Click("Wheel1", 2);
        Click("Wheel2", 3);
        Click("Wheel3", 4);
        Assert.False(Shown("Tape"));
        Run("wait 1");
        Assert.True(Shown("Tape"));
        Assert.Equal(1, PlayerPrefs.GetInt("Clock"));
        Assert.Contains("[AdMob] interstitial loaded", Heard());
    }

    [Fact]
    public void LightsOut()
    {
        Heard();
        Run("click SteelWire");
        Assert.Equal("dark", Get<Image>("DarkMask").sprite.name);
        Assert.Contains("♪ spark", Heard());
        // Cutting the wire also readies the s2 shadow scare.
        Assert.Equal(1, GameObject.Find("MainGame(Clone)").transform.Find("s2/Shadow2").GetComponent<CanvasGroup>().alpha);
        Run("click SteelWire");
        Assert.Equal("dark", Get<Image>("DarkMask").sprite.name);
        // The spark is a one-time event. A second click keeps the room dark and silent.
        Assert.DoesNotContain("spark", Heard());
    }

    [Fact]
    public void Scares()
    {
        Heard();
        Run("click Wardrobe");
        Assert.True(Shown("Shadow1"));
        Assert.Contains("♪ scream", Heard());
        Run("wait 2");
        Assert.False(Shown("Shadow1"));
        // After it has fired once, the wardrobe scare stays spent for the rest of the game.
        Run("click Wardrobe", "click Wardrobe");
        Assert.False(Shown("Shadow1"));
        Assert.DoesNotContain("scream", Heard());

        Run("click Window");
        // Input is switched off while the window scare plays and comes back after it ends.
        Assert.False(EventSystem.current.enabled);
        Run("wait 1");
        Assert.Contains("♪ 玻璃碎裂", Heard());
        Assert.True(Shown("Num6"));
        Assert.True(EventSystem.current.enabled);

        Run("click ToS2", "click ToS1");
        // The s2 shadow only fires once the lights are out.
        Assert.DoesNotContain("scream", Heard());
        Run("click SteelWire", "click ToS2");
        Assert.Contains("♪ scream", Heard());
        Assert.Equal(1, PlayerPrefs.GetInt("BlackShadow2"));
    }

    [Fact]
    public void DVCamera()
    {
        Run("click ToS2", "click ToS1", "click DV", "click Equip");
        Assert.True(Shown("DVMask"));
        // Equipping twice turns the DV off and on again inside s2. The ghost is visible only
        // through the running DV.
        Run("click ToS2", "click Equip", "click Equip");
        Assert.Equal(1, Alpha("Ghost"));
        Run("click Up");
        Assert.False(Shown("DVMask"));
        // Changing the selection takes the DV off, which hides both the mask and the ghost.
        Assert.Equal(0, Alpha("Ghost"));
    }

    [Fact]
    public void PlateAndHole()
    {
        Run("click ToS2");
        Hold(1001);
        // The hole stays hidden until the plate puzzle is complete.
        Assert.Equal(0, Alpha("Hole"));
        Hold(1004);
        Heard();
        Run("click Plate");
        Assert.True(PlateTrigger.Instance.isComplete);
        Assert.Equal(1, PlayerPrefs.GetInt("Plate"));
        Assert.Contains("♪ glass", Heard());
        Assert.Equal(0, Alpha("Hole"));
        Run("click Up");
        Hold(1001);
        Assert.Equal(1, Alpha("Hole"));
        Assert.True(Shown("HoleInside"));
        Assert.Contains("♪ rumble", Heard());
        Run("click Equip");
        // Once revealed, the hole stays visible after the DV is unequipped.
        Assert.Equal(1, Alpha("Hole"));
    }

    [Fact]
    public void Bathtub()
    {
        Hold(1005);
        Run("click Bathtub");
        // Without running water the bathtub leaves item 1005 unchanged. With the tap on, it turns
        // it into 1008.
        Assert.Equal("1005,", Items);
        Run("click Tap", "click Bathtub");
        Assert.Equal("1008,", Items);
        Assert.Contains("♪ splash", Heard());
    }

    [Fact]
    public void Recorder()
    {
        Audio1Trigger recorder = Get<Audio1Trigger>("Recorder");
        // The pointer events are sent directly so the press and the release can be checked
        // separately.
        recorder.OnPointerDown(new PointerEventData());
        Assert.False(Shown("Recorder/Lid"));
        Assert.Equal("Nothing happens.", TextOf("Dialog"));
        Heard();
        recorder.OnPointerUp(new PointerEventData());
        Assert.True(Shown("Recorder/Lid"));
        Assert.Contains("♪ mistake", Heard());
        Hold(1006);
        Run("click Recorder");
        Assert.True(Shown("Cassette"));
        Assert.Equal("It opened.", TextOf("Dialog"));
    }

    [Fact]
    public void Radio()
    {
        Heard();
        Run("click Radio");
        Assert.Contains("♪ audio", Heard());
        Assert.True(Shown("RadioOn"));
        Assert.Equal("...is anyone there?", TextOf("Dialog"));
        // The radio lines come 1.8 s apart. A wardrobe click during the broadcast must not trigger
        // the scare.
        Run("click Wardrobe", "wait 1.8");
        Assert.False(Shown("Shadow1"));
        Assert.Equal("...the door... the door is locked...", TextOf("Dialog"));
        Run("wait 1.8");
        Assert.Equal("...don't look behind you.", TextOf("Dialog"));
        Assert.False(Shown("Bottle"));
        Run("wait 1.8");
        Assert.Contains("♪ 互动音07", Heard());
        Assert.True(Shown("Bottle"));
        Assert.True(EventSystem.current.enabled);
    }

    [Fact]
    public void Scenery()
    {
        Heard();
        Run("click Tap", "wait 2");
        Assert.True(Shown("Water"));
        Assert.Contains("♪ water", Heard());
        // Running water plays on its own AudioSource, so it can be stopped without touching the
        // music.
        AudioSource water = GameObject.Find("AudioManager/AudioSource").GetComponent<AudioSource>();
        Assert.True(water.isPlaying);
        Run("click Tap");
        Assert.False(Shown("Water"));
        Assert.False(water.isPlaying);

        Run("click Window", "wait 2", "click Window");
        Assert.False(Shown("Curtain"));
        Assert.True(Get<Transform>("Fan").rotation.eulerAngles.z > 0);
    }

    [Fact]
    public void KeptObjects()
    {
        Run("click ToS2", "click Shelf", "click ToS1", "click Window", "wait 1");
        Restart();
        // The broken window and the chosen box are saved and survive a restart.
        Assert.True(Shown("Num6"));
        Run("click ToS2");
        Assert.True(Shown("BoxB"));
        Assert.False(Shown("BoxA"));
    }

    [Fact]
    public void Rooms()
    {
        Run("click ToS2");
        Assert.False(Shown("s1"));
        Assert.True(Shown("s2"));
        Run("click ToS1", "click Menu");
        Assert.False(Shown("s1"));
        Assert.Equal(1, Alpha("SystemPanel"));
    }

    [Fact]
    public void SystemPanel()
    {
        Run("click New Game", "click Menu", "click musicBg");
        Assert.True(Shown("musicBg/close"));
        // Muting music mutes the AudioManager's own source.
        Assert.True(AudioManager.Instance.GetComponent<AudioSource>().mute);
        Run("click audioBg");
        Assert.True(Shown("audioBg/close"));
        Heard();
        Run("click ContinueGame");
        // Resuming from the menu must not restart any sound.
        Assert.DoesNotContain("♪", Heard());
        Assert.True(Shown("s1"));
        Assert.Equal(0, Alpha("SystemPanel"));
        Run("click Menu", "click BackToStart");
        Assert.Equal(1, Alpha("StartPanel"));
        Assert.False(Shown("s1"));
        Run("click System", "click ShowShop");
        Assert.Equal(1, Alpha("ShopPanel"));
        Run("click OnClickExit");
        Assert.Equal(0, Alpha("SystemPanel"));
    }

    [Fact]
    public void Reset()
    {
        Run("click New Game", "click DV", "click Doll", "click Menu", "click Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("hasSave"));
        Assert.False(Shown("ItemBg/ItemUI(Clone)"));
        Assert.True(Shown("New Game"));
        Assert.Equal(1, Alpha("StartPanel"));
        // Reset keeps collected pieces, one flag per piece. Only the doll has been found here, so
        // the value is "100".
        Assert.Equal("100", PlayerPrefs.GetString("collection"));
        Assert.True(Shown("MainGame(Clone)/s1/DV"));
    }

    [Fact]
    public void Collection()
    {
        Run("click Doll");
        Restart();
        Run("click Collection");
        Assert.Equal(Color.white, Get<Image>("Piece0").color);
        Assert.Equal("Old doll", TextOf("CollectionName"));
        Assert.Equal("A doll with one eye missing.", TextOf("CollectionDes"));
        Run("click Left", "wait 1");
        Assert.Equal("Old doll", TextOf("CollectionName"));
        Run("click Right", "wait 1");
        // A piece that has not been found shows an empty name.
        Assert.Equal("", TextOf("CollectionName"));
        Assert.Equal("Not found yet.", TextOf("CollectionDes"));
        Run("click Right", "wait 1", "click Right", "wait 1");
        // After moving right to the last piece, the scroll ends at its far end, position 1.
        Assert.Equal(1, Get<ScrollRect>("Scroll").horizontalNormalizedPosition, 3);
    }

    [Fact]
    public void ShopPanel()
    {
        Run("click Shop");
        Assert.Equal(1, Alpha("ShopPanel"));
        Run("click CloseShop");
        Assert.Equal(0, Alpha("ShopPanel"));
    }

    [Fact]
    public void MessagesAndLanguage()
    {
        // A second message restarts the fade. At 1.4 s after it, the text is still fully opaque,
        // and it is gone about 1.5 s later.
        Run("click Drawer", "wait 1", "click Drawer", "wait 1.4");
        Assert.Equal(1, Get<Text>("Dialog").color.a);
        Run("wait 1.5");
        Assert.False(Shown("Dialog"));

        // The language is read at start-up, so LANG has to be set before the restart.
        System.Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
        Restart();
        Run("click Drawer");
        Assert.Equal("鍵がかかっている。", TextOf("Dialog"));
        Assert.Equal("NotoSansJP", Get<Text>("Dialog").font.name);
    }

    [Fact]
    public void Ending()
    {
        Run("click ToS2");
        Heard();
        Run("click Exit");
        Assert.Contains("♪ 心跳", Heard());
        Assert.Equal("end1", Get<Image>("EndAnimation").sprite.name);
        // The ending stops the background music until its animation finishes, after about 8.5 s.
        Assert.False(AudioManager.Instance.GetComponent<AudioSource>().isPlaying);
        Run("wait 8.5");
        string heard = Heard();
        Assert.Contains("♪ 惊悚音效", heard);
        Assert.Contains("♪ bgm", heard);
        Assert.Contains("[AdMob] interstitial loaded", heard);
        Assert.False(Shown("EndAnimation"));
        Assert.Equal(1, Alpha("StartPanel"));
    }

    [Fact]
    public void RewardedVideo()
    {
        Run("click Reward");
        // The first reward goes through Unity Ads and the second through AdMob. Each grant adds
        // one to TipsCount.
        Assert.Contains("[Unity Ads]", Heard());
        Assert.Equal(1, PlayerPrefs.GetInt("TipsCount"));
        Run("click Reward");
        Assert.Contains("[AdMob] rewarded video shown", Heard());
        Assert.Equal(2, PlayerPrefs.GetInt("TipsCount"));
        Run("click Video");
        Assert.Equal(3, PlayerPrefs.GetInt("TipsCount"));
    }

    [Fact]
    public void InterstitialsBannerAndNoAds()
    {
        AdmobInterface ads = AdmobInterface.instance;
        Heard();
        ads.ShowInterstitialIE();
        // Only the second of two interstitial requests is expected to be shown.
        ads.ShowInterstitialIE();
        ads.ShowBanner();
        ads.RemoveBanner();
        string heard = Heard();
        Assert.Contains("interstitial shown", heard);
        Assert.Contains("banner sample-banner removed", heard);
        ads.ShowBanner();
        ads.RemoveAD();
        Assert.Contains("banner sample-banner removed", Heard());
        // RemoveAD is saved, so after a restart no banner or interstitial reaches AdMob.
        Restart();
        Heard();
        AdmobInterface.instance.ShowBanner();
        AdmobInterface.instance.ShowInterstitialIE();
        Assert.DoesNotContain("[AdMob]", Heard());
    }

    [Fact]
    public void Fades()
    {
        Run("click ToS2");
        // Changing rooms starts with a black screen, which fades out within 0.6 s.
        Assert.True(Alpha("BlackMask") > 0.9f);
        Run("wait 0.6");
        Assert.Equal(0, Alpha("BlackMask"));
        // Hide(1) fades the mask back in over about 1 s.
        BlackMask.Instance.Hide(1);
        Run("wait 1.1");
        Assert.Equal(1, Alpha("BlackMask"));
    }
}
