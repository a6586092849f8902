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
        Assert.DoesNotContain(EngineHost.log, l => l.StartsWith("Error"));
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

    // Falls in the water and waits until the game-over buttons have grown in.
    protected static void gameOver() { run("enter carTrigger water", "frames 400"); }

    // Loads a scene as the game does; its objects are there, their Start comes with the next frame.
    protected static void load(string scene)
    {
        Application.LoadLevel(scene);
        run("frames 1");
    }

    protected static string gui { get { return Commands.run("gui"); } }
    protected static GUIScript mainGui { get { return find<GUIScript>("mainGui"); } }
    protected static omgevingManager world { get { return find<omgevingManager>("omgevingsManager"); } }
    protected static GameObject car { get { return GameObject.FindGameObjectWithTag("mainCar"); } }
    protected static trafficManager traffic { get { return find<eventManager>("eventManager").trafficManager.GetComponent<trafficManager>(); } }
    protected static policeAndArmyManager pursuit { get { return world.policeArmyManager.GetComponent<policeAndArmyManager>(); } }

    // Keeps the car where it started, so that no tile moves.
    protected static void holdStill() { car.GetComponent<carController>().speed = 0; }
    protected static GameObject named(string name) { return EngineHost.objects.Find(o => o.name == name); }
    protected static Transform child(GameObject parent, string name) { return EngineHost.objects.Find(o => o.transform.parent == parent.transform && o.name == name).transform; }
    protected static int countNamed(string name) { return EngineHost.objects.Count(o => o.name == name); }
    protected static T find<T>(string tag) where T : Component { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }
    protected static int count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
    protected static bool logged(string text) { return EngineHost.log.Any(l => l.Contains(text)); }
}
