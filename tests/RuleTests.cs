/*
 * Checks game rules through the GameTest helpers, clicking, waiting and running steps, then
 * asserting on text, visibility or saved prefs.
 */
using System.Reflection;
using Xunit;

/// <summary>The rules the jobs rest on, where a fault would not show in the jobs' own tests.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void UsingUpTheLastItemLeavesNothingSelected()
    {
        // After Equip, the second Drawer click must get the locked reply, so no item stays
        // selected.
        Hold(1002);
        Run("click Drawer", "click Equip", "click Drawer");
        Assert.Equal("It is locked.", TextOf("Dialog"));
    }

    [Fact]
    public void CodeDigitsWrapAndAWrongCodeStaysShut()
    {
        // Ten clicks bring the digit back round to 0.
        Click("Digit1", 10);
        Assert.Equal("0", TextOf("Digit1"));
        Click("Digit0");
        Run("click Check");
        Assert.False(Shown("Glass"));
    }

    [Fact]
    public void ClockDropsClicksInItsCooldownAndStaysShutHalfSet()
    {
        // The second Hour click falls inside the cooldown, so hourNum counts one.
        Run("wait 0.3", "click Hour", "click Hour");
        Assert.Equal(1, Get<HorologeNumberBox>("Clock").hourNum);
        Click("Wheel0", 2);
        Click("Wheel2", 4);
        Assert.Equal("0", TextOf("Wheel0"));
        Assert.Equal("0", TextOf("Wheel2"));
        Click("Wheel0");
        Click("Wheel1", 2);
        Click("Wheel2", 3);
        Click("Wheel3", 4);
        Run("wait 1.5");
        Assert.False(Shown("Tape"));
    }

    [Fact]
    public void AVideoClosedBeforeItsRewardGivesNothing()
    {
        // The handler is non-public, so reflection fetches it and feeds event names directly.
        MethodInfo onEvent = typeof(AdmobInterface).GetMethod("onRewardedVideoEvent", BindingFlags.Instance | BindingFlags.NonPublic);
        // A start then a close, with no reward event, must leave TipsCount at 0.
        foreach (string e in new[] { "onRewardedVideoStarted", "onAdClosed" }) onEvent.Invoke(AdmobInterface.instance, new object[] { e, "" });
        Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("TipsCount"));
    }
}
