/*
 * Plays the car-selection screen, reached as scene 2 from the menu's styleCar button, through the
 * host's commands, and checks the drawn GUI and the prefs. Buying unlocks a car only when billing
 * answers paid, and Play or Escape leaves for scene 1 after a fade.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : GameTest
{
    [Fact]
    public void swipeToACarBuyItUnpaidAndPlayAnUnlockedOne()
    {
        start();
        run("frames 30", "click styleCar", "frames 2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("box \"car 0\" styleName\nbox \"a common car\" styleName\nbox \"common\" styleName2", gui);
        Assert.Contains("button stylePlay", gui);
        // A 500-pixel drag to the left on the 1080-wide screen moves from car 0 to car 1, which is
        // still locked.
        run("swipe 800 900 300 900", "frames 1");
        Assert.Contains("box \"car 1\"", gui);
        run("click styleBuy");
        Assert.Equal(0, PlayerPrefs.GetInt("carLock1"));
        Assert.Contains("button styleBuy", gui);
        Assert.DoesNotContain("stylePlay", gui);
        run("swipe 300 900 800 900", "frames 1", "click stylePlay", "frames 70");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, EngineHost.prefs["car"]);
    }

    [Fact]
    public void swipesMoveWithinTheListOnlyPastATenthOfTheWidth()
    {
        start("car 29");
        // From car 29 a left swipe goes nowhere, since 29 ends the list. The 100-pixel drag after
        // it is under a tenth of 1080, which is 108, so it moves nothing either.
        run("frames 30", "click styleCar", "frames 2", "swipe 800 900 300 900", "swipe 300 900 400 900", "frames 1");
        Assert.Contains("box \"car 29\"", gui);
        Assert.Contains("box \"legendary\"", gui);
        run("swipe 300 900 800 900", "swipe 300 900 800 900", "swipe 300 900 800 900", "frames 1");
        Assert.Contains("box \"car 26\"", gui);
        Assert.Contains("box \"epic\"", gui);
    }

    [Fact]
    public void escapeLeavesTheCarSelectionAfterTheFade()
    {
        start();
        run("frames 30", "click styleCar", "frames 2", "key Escape", "frames 40");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains(EngineHost.gui, g => g.kind == "texture");
        // Taken with the check above, the menu scene arrives between 40 and 65 frames after
        // Escape, and the fade's texture is drawn meanwhile.
        run("frames 25");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void aPaidPurchaseUnlocksTheCarAndARestoreBringsItBack()
    {
        Billing.answerPaid(true);
        start();
        run("frames 30", "click styleCar", "frames 2", "swipe 800 900 300 900", "frames 1", "click styleBuy");
        Assert.Equal(1, PlayerPrefs.GetInt("carLock1"));
        Assert.Contains("button stylePlay", gui);
        // Clearing the lock by hand shows that the restore on the settings screen is what sets it
        // back to 1.
        PlayerPrefs.SetInt("carLock1", 0);
        run("key Escape", "frames 70", "click styleSettings", "click styleEmpty");
        Assert.Equal(1, PlayerPrefs.GetInt("carLock1"));
    }
}
