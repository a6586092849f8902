/*
 * On the first run, the gift timer pref is set to 1, a sysString stamp is written and the
 * notification is scheduled. Reloading Scene1 must not schedule it again, which is why the log is
 * checked for exactly one scheduling line, 18000 s ahead with no repeat.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NotificationTests : GameTest
{
    [Fact]
    public void theFirstRunSchedulesTheNotificationOnceAndStampsTheGiftTimer()
    {
        start();
        run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("timer"));
        Assert.NotEqual("", PlayerPrefs.GetString("sysString"));
        load("Scene1");
        run("frames 2");
        Assert.Single(EngineHost.log, l => l == "notification: scheduled in 18000 s, repeating every 0 s");
    }
}
