/*
 * Checks the settings screen and how the saved settings are applied. Mute switches the mute pref
 * and the listener volume. Graphics switches the battery pref between quality levels 1 and 2. The
 * empty-styled button restores purchases and closes settings. A low-resolution screen hides the
 * battery saver row.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void theSettingsScreenMutesSwitchesTheBatterySaverAndRestores()
    {
        start();
        run("frames 30", "click styleSettings", "click styleMute");
        Assert.Equal((1, 0f), (PlayerPrefs.GetInt("mute"), AudioListener.volume));
        run("click styleMute");
        Assert.Equal((0, 1f), (PlayerPrefs.GetInt("mute"), AudioListener.volume));
        run("click styleGraphics");
        // Turning the battery saver off sets battery 0 and quality 1; turning it on again gives
        // battery 1 and quality 2.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("battery"), QualitySettings.GetQualityLevel()));
        run("click styleGraphics");
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("battery"), QualitySettings.GetQualityLevel()));
        run("click styleEmpty");
        Assert.True(logged("billing: restored 0 purchases"));
        Assert.False(mainGui.settings);
        run("click styleSettings", "click styleReturn");
        Assert.False(mainGui.settings);
    }

    [Theory]
    [InlineData(0, 1f, "button styleMute\n")]
    [InlineData(1, 0f, "button styleMute (orangeEmpty)")]
    public void theRunStartsWithTheSavedSound(int mute, float volume, string button)
    {
        start("mute " + mute);
        run("frames 30", "click styleSettings");
        Assert.Equal(volume, AudioListener.volume);
        Assert.Contains(button, gui);
    }

    [Fact]
    public void theBatterySaverRowShowsOnlyAtTheHighParticleSetting()
    {
        // An 800 × 600 screen is set before start.
        EngineHost.screen(800, 600);
        start();
        run("frames 30", "click styleSettings");
        Assert.Contains("mute", gui);
        Assert.DoesNotContain("battery saver", gui);
    }
}
