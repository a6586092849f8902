/*
 * Checks what the first frames set up for each kind of phone. A first launch turns the battery
 * saver on, gives quality 2, 50 fps and a fixed step of 0.03, loads level 1 and starts play
 * services. An 800 × 600 screen gets quality 0, 30 fps and no smoke. A phone with ft 1 and battery
 * 0 gets quality 1, 60 fps and a step of 0.02.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
    [Fact]
    public void firstLaunchTurnsTheBatterySaverOnAndLoadsTheRun()
    {
        start();
        run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("battery"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(50, Application.targetFrameRate);
        // Only the presence of the settings key is checked here; its value is left open on a
        // full-size screen.
        Assert.True(EngineHost.prefs.ContainsKey("settings"));
        Assert.Equal(0.03f, Time.fixedDeltaTime);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.FindGameObjectWithTag("gpgs").GetComponent<startGPGS>());
        Assert.True(logged("play services: started"));
    }

    [Fact]
    public void aLowResolutionScreenTurnsQualityAndEffectsDown()
    {
        EngineHost.screen(800, 600);
        start();
        run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("settings"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(30, Application.targetFrameRate);
        Assert.False(find<ParticleSystem>("smoke").enableEmission);
    }

    [Fact]
    public void aPhoneThatPlayedBeforeKeepsTheBatterySaverOffAndRunsAtFullRate()
    {
        start("ft 1", "battery 0");
        run("frames 2");
        Assert.Equal(0, PlayerPrefs.GetInt("battery"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.True(find<ParticleSystem>("smoke").enableEmission);
    }
}
