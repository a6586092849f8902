/*
 * Checks the main menu by driving the game with scripted commands passed to run and reading the
 * state that results. The tests cover what starts a run and what must not: a tap in the play area
 * starts it, while taps on the top buttons or with settings open do not. They also cover the cash
 * seeded on first launch, the shared objects kept once across scene reloads, and Escape quitting
 * from the menu.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void aTapInThePlayAreaStartsTheRun()
    {
        start();
        run("frames 30");
        Assert.Contains("button styleCar", gui);
        float cameraZ = GameObject.FindGameObjectWithTag("MainCamera").transform.position.z;
        // The cameraZ reading is taken before the tap, so the final assert can compare how far the
        // camera moved with where the car now is.
        run("touch 540 1000", "frames 60");
        Assert.True(find<eventManager>("eventManager").gameStarted);
        Assert.True(world.gameStarted);
        Assert.True(traffic.gameStarted);
        Assert.Equal(1, mainGui.aantalSterren);
        Assert.DoesNotContain("button styleCar", gui);
        // With the run started, one police car is expected 35 units down the road, which is
        // checked to the nearest whole unit.
        Assert.Equal(35, GameObject.FindGameObjectWithTag("policeCar").transform.position.z, 0);
        Assert.True(car.transform.position.z > 9);
        // The camera's z shift since the tap equals the car's z, so the camera follows the car one
        // to one along the road.
        Assert.Equal(car.transform.position.z, GameObject.FindGameObjectWithTag("MainCamera").transform.position.z - cameraZ, 1);
    }

    [Fact]
    public void firstLaunchSeedsCashThatCountsUpWhileTheCarButtonBlinks()
    {
        start();
        run("frames 30");
        // The gui text is stored so it can be compared 24 frames later: the difference shows the
        // car button blinking.
        string blink = gui;
        // At 30 frames the seeded cash is still counting up, so it reads below the final 100.
        Assert.True(mainGui.money < 100);
        run("frames 24");
        Assert.NotEqual(blink, gui);
        run("frames 100");
        Assert.Equal(100, mainGui.money);
        Assert.Equal(1, PlayerPrefs.GetInt("carLock0"));
    }

    [Fact]
    public void theSharedObjectsAreMadeOnceAndSurviveReloads()
    {
        start();
        run("frames 2");
        GameObject unibill = GameObject.FindGameObjectWithTag("unibill");
        load("Scene1");
        run("frames 2");
        // Same asserts reference identity, so the object from before the Scene1 reload must be the
        // very one found after it, not a new copy.
        Assert.Same(unibill, GameObject.FindGameObjectWithTag("unibill"));
        Assert.Equal(1, count("unibill"));
        Assert.Equal(1, count("admob"));
        Assert.Equal(1, count("gpgs"));
    }

    [Fact]
    public void tapsOnTheButtonsOrWithSettingsOpenDoNotStartTheRun()
    {
        start();
        // The touches at (100, 60) and (960, 60) land on the top buttons, and the last tap comes
        // while settings is open, so none of them may start the run.
        run("frames 30", "touch 100 60", "touch 960 60", "click styleSettings", "touch 540 1000");
        Assert.False(find<eventManager>("eventManager").gameStarted);
        run("click styleReturn", "touch 540 1000");
        Assert.True(find<eventManager>("eventManager").gameStarted);
    }

    [Fact]
    public void escapeOnTheMenuQuits()
    {
        start();
        run("frames 30", "key Escape");
        Assert.True(EngineHost.quit);
    }
}
