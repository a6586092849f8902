/*
 * Checks the prize screens that a cash spin opens, reaching them through carWinScene or through
 * the Win button after a game over. The slot tests cover the cost of 100 per spin, the tick sound
 * while the drum turns, and how the kans chances pick a rarity. A car that is already unlocked
 * gives "try again". The wheel tests check that 7 frames sit evenly on a circle with cars of the
 * matching rarity, that the wheel stays empty when its chances don't add up to 100, and that
 * makeRadGo lifts the camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PrizeTests : GameTest
{
    /// <summary>
    /// Both properties look the controller up again on every use, so each call sees the instance in
    /// the scene that is loaded now.
    /// </summary>
    static slotController slot { get { return named("slotController").GetComponent<slotController>(); } }
    static radController wheel { get { return named("radController").GetComponent<radController>(); } }

    [Fact]
    public void aSpinCosts100AndGivesACarOfTheDrumsRarity()
    {
        startRun();
        gameOver();
        run("click styleWin", "frames 2");
        Assert.Equal(3, Application.loadedLevel);
        run("click styleSpin");
        // The run's 100 cash is fully spent by one spin, leaving 0.
        Assert.Equal(0, PlayerPrefs.GetInt("money"));
        AudioSource tick = find<AudioSource>("tikSound");
        // The tick is sampled every 10 frames, 60 times over; it must be playing in more than 5
        // samples while the drum turns.
        Assert.True(Enumerable.Range(0, 60).Count(i => { run("frames 10"); return tick.isPlaying; }) > 5);
        int car = PlayerPrefs.GetInt("car");
        Assert.Equal(1, PlayerPrefs.GetInt("carLock" + car));
        Assert.Contains("box \"car " + car + "\" styleName\nbox \"new\" styleName", gui);
        run("click stylePlay", "frames 70");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void theChancesPickTheRarityAndAKnownCarTriesAgain()
    {
        // Starting with 200 cash pays for two spins, and carLock1 to carLock11 set to 1 mark every
        // car in that range as already owned.
        start(new[] { "firstGame 1", "money 200" }.Concat(Enumerable.Range(1, 11).Select(c => "carLock" + c + " 1")).ToArray());
        run("frames 2");
        load("carWinScene");
        // With kansCommon at 100 every spin is common, so the car drawn is one of 1 to 11, which
        // are all owned, and the screen offers "try again".
        slot.kansCommon = 100;
        run("frames 2", "click styleSpin", "frames 600");
        Assert.InRange(PlayerPrefs.GetInt("car"), 1, 11);
        Assert.Contains("box \"try again\"", gui);
        // Setting the common, rare and epic chances to 0 leaves only the legendary range, cars 27
        // to 29. Those are new, and with the cash now spent there is no further spin button.
        slot.kansCommon = 0;
        slot.kansRare = 0;
        slot.kansEpic = 0;
        run("click styleSpin", "frames 600");
        Assert.InRange(PlayerPrefs.GetInt("car"), 27, 29);
        Assert.Contains("box \"new\"", gui);
        Assert.DoesNotContain("styleSpin", gui);
    }

    [Fact]
    public void noSpinBelow100Cash()
    {
        start("firstGame 1", "money 99");
        run("frames 2");
        load("carWinScene");
        run("frames 2");
        Assert.DoesNotContain("styleSpin", gui);
    }

    [Fact]
    public void theWheelHoldsItsCarsEvenlyInTheFramesOfTheirRarity()
    {
        start();
        run("frames 2");
        load("carWinScene");
        run("frames 1");
        GameObject[] frames = EngineHost.objects.Where(o => o.name.StartsWith("frame")).ToArray();
        Assert.Equal(7, frames.Length);
        for (int i = 0; i < 7; i++)
            Assert.Equal(2 * 25 * Mathf.Sin(Mathf.PI / 7), Vector3.Distance(frames[i].transform.position, frames[(i + 1) % 7].transform.position), 3);
        Transform[][] rarities = { wheel.commonCar, wheel.rareCar, wheel.epicCar, wheel.legendaryCar };
        foreach (GameObject frame in frames)
        {
            GameObject shown = EngineHost.objects.Single(o => o.tag == "prizeCar" && o.transform.position.Equals(frame.transform.position));
            // The character at index 5 of a frame's name is a digit from 0 to 3 that picks the
            // rarity array, so frame2 must show one of the epicCar entries as its "(Clone)".
            Assert.Contains(rarities[frame.name[5] - '0'], c => c.name + "(Clone)" == shown.name);
        }
    }

    [Theory]
    [InlineData("kansCommon", "de kansen opgeteld")]
    [InlineData("echtekansCommon", "de echte kansen opgeteld")]
    public void theWheelStaysEmptyAndSaysSoWhenItsChancesDoNotAddUpTo100(string chance, string message)
    {
        start();
        run("frames 2");
        load("carWinScene");
        // The field is set by name through reflection; giving one chance 50 breaks the sum of 100,
        // so the wheel logs the message and builds no frames.
        typeof(radController).GetField(chance).SetValue(wheel, 50);
        run("frames 1");
        Assert.True(logged(message));
        Assert.Equal(0, EngineHost.objects.Count(o => o.name.StartsWith("frame")));
    }

    [Fact]
    public void makeRadGoLiftsTheCamera()
    {
        start();
        run("frames 2");
        load("carWinScene");
        find<radCameraScript>("MainCamera").makeRadGo();
        run("frames 120");
        // After 120 frames the camera has risen to a height of 132, checked to the nearest unit.
        Assert.Equal(132, GameObject.FindGameObjectWithTag("MainCamera").transform.position.y, 0);
    }
}
