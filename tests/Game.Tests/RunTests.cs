/*
 * Checks a running game: the car drives forward, turns while a side of the screen is held and
 * scores points. Stars come at set scores, and pausing with the button or Escape stops time and
 * sound. Forward motion is checked in frames and turning in degrees of eulerAngles.y.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void theCarDrivesSteersByTouchesAndScores()
    {
        startRun();
        run("frames 60");
        // Sixty frames of driving carry the car 10 units forward.
        Assert.Equal(10, car.transform.position.z, 0);
        run("hold 100 1000", "frames 58", "release");
        // Holding the left side for 58 frames turns the car 60 degrees left, to 300. Holding the
        // right side for 118 frames then swings it 120 degrees, to 60.
        Assert.Equal(300, car.transform.eulerAngles.y, 0);
        run("hold 1000 1000", "frames 118", "release");
        Assert.Equal(60, car.transform.eulerAngles.y, 0);
        run("frames 10");
        Assert.Equal(4, mainGui.score);
        Assert.Contains("box \"4\" styleScore", gui);
    }

    [Fact]
    public void starsComeAtTheirScores()
    {
        startRun();
        // Each value is the score that gives the next star: a score one below leaves the count
        // alone, and reaching it adds one, so the 1 star at the start becomes 6.
        foreach (int stars in new[] { 30, 80, 150, 250, 400 })
        {
            int before = mainGui.aantalSterren;
            // addScore takes a difference, so it is handed the gap from the present score to one
            // below the threshold.
            mainGui.addScore(stars - 1 - mainGui.score);
            Assert.Equal(before, mainGui.aantalSterren);
            mainGui.addScore(1);
            Assert.Equal(before + 1, mainGui.aantalSterren);
        }
        Assert.Equal(6, mainGui.aantalSterren);
    }

    [Fact]
    public void thePauseButtonAndEscapeStopAndResumeTimeAndSound()
    {
        startRun();
        run("click pauseBtn");
        float z = car.transform.position.z;
        run("frames 60");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        // With timeScale at 0 the car doesn't move over 60 frames.
        Assert.Equal(z, car.transform.position.z);
        run("click pauseBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        run("key Escape");
        Assert.Equal(0, Time.timeScale);
        run("key Escape");
        Assert.Equal(1, Time.timeScale);
    }
}
