/*
 * Checks the cash rewards after a game over. The free gift is due five hours after the time
 * stamped in sysString: it pays between 70 and 149 and then restarts its timer. Before that the
 * screen counts down the time left. A video pays by its result and brings the sound back.
 */
using System;
using UnityEngine;
using Xunit;

public class RewardTests : GameTest
{
    /// <summary>
    /// Stores the stamp as DateTime.ToBinary text, the form the assert at the end of the first test
    /// parses back with long.Parse and DateTime.FromBinary.
    /// </summary>
    static string stampedMinutesAgo(int minutes)
    {
        return "sysString " + DateTime.Now.AddMinutes(-minutes).ToBinary();
    }

    [Fact]
    public void aDueFreeGiftPaysAndRestartsTheTimer()
    {
        startRun("timer 1", "firstPlay 1", stampedMinutesAgo(301));
        gameOver();
        run("click styleKado", "frames 300");
        // The run starts with 100 cash, so anything above that is the gift.
        int won = PlayerPrefs.GetInt("money") - 100;
        Assert.InRange(won, 70, 149);
        Assert.Contains(won + " cash earned", gui);
        Assert.Equal(0, PlayerPrefs.GetInt("timer"));
        Assert.True(DateTime.Now - DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("sysString"))) < TimeSpan.FromMinutes(1));
    }

    [Theory]
    [InlineData(80, "free cash in 3#39")]
    [InlineData(295, "free cash in 0#04")]
    [InlineData(300, "free gift")]
    public void theGiftIsDueFiveHoursAfterItsStamp(int minutesAgo, string shown)
    {
        startRun("timer 1", "firstPlay 1", stampedMinutesAgo(minutesAgo));
        gameOver();
        Assert.Contains(shown, gui);
    }

    [Theory]
    [InlineData("ads adcolony", 20)]
    [InlineData("ads unity Finished", 20)]
    [InlineData("ads unity Skipped", 10)]
    [InlineData("ads unity Failed", 0)]
    public void aVideoPaysByItsResultAndBringsTheSoundBack(string ads, int reward)
    {
        startRun();
        run(ads);
        gameOver();
        Assert.Contains("earn cash", gui);
        run("click styleEarn", "frames 150");
        // A finished video from either source pays 20, a skipped one 10 and a failed one nothing,
        // added to the starting 100.
        Assert.Equal(100 + reward, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, AudioListener.volume);
    }
}
