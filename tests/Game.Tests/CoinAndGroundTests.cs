/*
 * Checks coin pickups (tag munt) and the ground effects under the car's rear wheels, driving the
 * game with the host's commands. A coin adds cash and hides its model, then deactivates itself and
 * shows the model again. Coins and animals bob. The road's tag picks which wheel particle systems
 * emit, and a smaller screen turns the dust off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinAndGroundTests : GameTest
{
    [Fact]
    public void theCarsTriggerPicksUpACoinForOneCash()
    {
        startRun();
        run("frames 120");
        GameObject coin = GameObject.FindGameObjectWithTag("munt");
        GameObject model = coin.GetComponent<muntTrigger>().child;
        // One pickup takes money to 101, one above a new game's 100. The next test shows that car
        // 29 makes it 105.
        run("enter carTrigger munt");
        Assert.Equal(101, PlayerPrefs.GetInt("money"));
        Assert.True(coin.audio.isPlaying);
        Assert.False(model.renderer.enabled);
        // Within 65 frames the coin is switched off, and its model is visible again.
        run("frames 65");
        Assert.False(coin.activeSelf);
        Assert.True(model.renderer.enabled);
    }

    [Fact]
    public void withCar29ACoinPaysFive()
    {
        startRun("car 29");
        run("frames 120", "enter carTrigger munt");
        Assert.Equal(105, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void coinsAndAnimalsBobAndFarCoinsAreHidden()
    {
        start();
        run("frames 60");
        Transform coin = GameObject.FindGameObjectWithTag("munt").transform, animal = GameObject.FindGameObjectWithTag("animal").transform;
        // Sixty one-frame steps each record the coin's and the animal's world heights, so the
        // spread between highest and lowest gives each bob's size.
        float[][] heights = Enumerable.Range(0, 60).Select(i => { run("frames 1"); return new[] { coin.position.y, animal.position.y }; }).ToArray();
        Assert.InRange(heights.Max(h => h[0]) - heights.Min(h => h[0]), 0.3f, 0.451f);
        Assert.InRange(heights.Max(h => h[1]) - heights.Min(h => h[1]), 0.3f, 0.501f);
        // Placed 130 units along z, the coin is far enough away to switch itself off.
        run("move munt 0 0.2 130", "frames 1");
        Assert.False(coin.gameObject.activeSelf);
    }

    static bool emitting(ParticleSystem p) { return p.isPlaying && p.enableEmission; }

    // The road in the middle takes the given tag, and the rear wheels rest on it.
    static void groundOn(string tag)
    {
        world.newRoad[4].tag = tag;
        run("ground " + tag, "frames 1");
    }

    [Fact]
    public void sandOrGrassUnderTheRearWheelsRaisesTheirDust()
    {
        startRun();
        checkGroundmaterial wheels = find<checkGroundmaterial>("mainCar");
        groundOn("sand");
        Assert.True(emitting(wheels.RRs2) && emitting(wheels.RLs2));
        Assert.False(emitting(wheels.RRg2) || emitting(wheels.RLg2));
        groundOn("grass");
        Assert.True(emitting(wheels.RRg2) && emitting(wheels.RLg2));
        Assert.False(emitting(wheels.RRs2) || emitting(wheels.RLs2));
        run("frames 60");
        Assert.Null(named("oneShotEffect"));
    }

    [Fact]
    public void waterKeepsTheEffectsShieldGroundPlaysItsOwnAndOtherGroundStopsThem()
    {
        startRun();
        checkGroundmaterial wheels = find<checkGroundmaterial>("mainCar");
        groundOn("grass");
        // Water after grass leaves the grass dust emitting.
        groundOn("water");
        Assert.True(emitting(wheels.RRg2) && emitting(wheels.RLg2));
        groundOn("sh3");
        Assert.True(emitting(wheels.SH3));
        Assert.False(emitting(wheels.SH1));
        groundOn("asphalt");
        Assert.False(emitting(wheels.SH3) || emitting(wheels.RRg2) || emitting(wheels.RLg2));
    }

    [Fact]
    public void atTheLowSettingTheGroundRaisesNoDust()
    {
        // An 800 by 600 screen replaces the default 1080 by 1920 before the game starts.
        EngineHost.screen(800, 600);
        startRun();
        checkGroundmaterial wheels = find<checkGroundmaterial>("mainCar");
        groundOn("sand");
        Assert.False(emitting(wheels.RRs2) || emitting(wheels.RLs2));
    }
}
