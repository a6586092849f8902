/*
 * Ends runs with a fall into the water, entered through the car's trigger. It checks the slowed
 * time, the wasted text and the panels after it, the score saved and sent to the leaderboard, the
 * cash still missing, the interstitial count and the restart. loads counts the AdColony
 * configuration lines in the host's log, so a count of 2 after a restart shows one more
 * configuration.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    static int loads { get { return EngineHost.log.Count(l => l == "AdColony: configured"); } }

    [Fact]
    public void fallingInTheWaterEndsTheRunWithTheGameOverPanels()
    {
        startRun();
        run("frames 200");
        Transform cam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Vector3 camera = cam.position, tile = world.omgeving[0].position;
        run("enter carTrigger water");
        Assert.True(find<ParticleSystem>("waterParticles").isPlaying && find<AudioSource>("bubbleSound").isPlaying);
        run("frames 60");
        // Sixty frames after the fall, time runs at a fifth of normal speed.
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.Contains("box \"wasted\" styleGameOverText", gui);
        run("frames 340");
        string screen = gui;
        foreach (string shown in new[] { "top# 3", "win a new car", "free cash in 4#59", "button styleWin", "button stylePlay", "button styleSettings", "button styleLeaderboard" })
            Assert.Contains(shown, screen);
        Assert.Equal(3, PlayerPrefs.GetInt("bestScore"));
        Assert.Equal(3, GPGSUnityPlugin.scores["leaderboard"]);
        Assert.True(mainGui.gameMusic.volume < 0.5f);
        Assert.True(cam.GetComponent<CC_Vintage>().enabled);
        Assert.InRange(cam.GetComponent<Camera>().orthographicSize, 5, 6);
        // The camera and the first surroundings tile stay where they were when the car fell.
        Assert.Equal(camera, cam.position);
        Assert.Equal(tile, world.omgeving[0].position);
        run("click styleLeaderboard", "click stylePlay", "frames 70");
        Assert.True(logged("showing leaderboard"));
        Assert.Equal(2, loads);
        Assert.False(mainGui.GameOver || mainGui.start);
    }

    [Fact]
    public void belowAHundredCashTheScreenCountsWhatIsMissing()
    {
        startRun("firstGame 1", "money 70");
        gameOver();
        // 70 cash against the 100 needed leaves 30 to go, and no win button shows.
        Assert.Contains("30 cash to go", gui);
        Assert.DoesNotContain("styleWin", gui);
    }

    [Fact]
    public void anInterstitialShowsFromTheThirdGameOver()
    {
        startRun();
        for (int game = 1; game <= 3; game++)
        {
            Assert.False(logged("interstitial"));
            gameOver();
            run("click stylePlay", "frames 70", "touch 540 1000");
        }
        // The loop checks before each of the three game overs that no interstitial has been logged
        // yet, so the single one came with the third.
        Assert.Single(EngineHost.log, l => l == "admob: interstitial shown");
    }

    [Fact]
    public void escapeAtGameOverRestartsOnce()
    {
        startRun();
        gameOver();
        run("key Escape");
        // The flag clears at once on Escape. After 70 frames the log shows one reload, not two.
        Assert.False(mainGui.GameOver);
        run("frames 70");
        Assert.Equal(2, loads);
        Assert.False(mainGui.start);
    }
}
