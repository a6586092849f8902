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
        Assert.True(EngineHost.prefs.ContainsKey("settings"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.FindGameObjectWithTag("gpgs").GetComponent<startGPGS>());
        Assert.True(logged("play services: started"));
    }
}
