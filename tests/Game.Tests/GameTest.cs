using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as examples/Play does, with its scenes, and plays it with its commands. Each test
// ends by checking that the game logged no error.
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.reset();
        EngineHost.output = null;
        Billing.answerPaid(false);
        AdColony.videoAvailable = false;
        Advertisement.ready = false;
        GPGSUnityPlugin.scores.Clear();
        Scenes.register();
    }

    public void Dispose()
    {
        Assert.Empty(EngineHost.log.Where(l => l.StartsWith("Error")));
    }

    // Loads scene 0; prefs given as "key value" are set first, as on a phone that has played before.
    protected void start(params string[] prefs)
    {
        foreach (string p in prefs) Commands.run("pref " + p);
        EngineHost.start();
    }

    protected static string run(params string[] commands)
    {
        return string.Join("\n", commands.Select(Commands.run).Where(a => a.Length > 0));
    }

    // Starts the game and a run: the menu shows, then a tap in the play area.
    protected void startRun(params string[] prefs)
    {
        start(prefs);
        run("frames 30", "touch 540 1000");
    }

    protected static string gui { get { return Commands.run("gui"); } }
    protected static T find<T>(string tag) where T : Component { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }
    protected static int count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
    protected static bool logged(string text) { return EngineHost.log.Any(l => l.Contains(text)); }
}
