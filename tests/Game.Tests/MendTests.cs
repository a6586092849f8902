using System.Linq;
using UnityEngine;
using Xunit;

// Scratch: the seven slips, to be spread over the part tests.
public class MendTests : GameTest
{
    [Fact]
    public void aTapOnTheSettingsButtonDoesNotStartTheRun()
    {
        start();
        run("frames 30", "touch 960 60");
        Assert.False(find<eventManager>("eventManager").gameStarted);
    }

    [Fact]
    public void theFirstPressOfTheBatterySaverTurnsItOff()
    {
        start();
        run("frames 30", "click styleSettings", "click styleGraphics");
        Assert.Equal(0, PlayerPrefs.GetInt("battery"));
    }

    [Fact]
    public void soundIsOnInTheRunWhenNotMuted()
    {
        start();
        run("frames 3");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void wheelCarsAreEvenlySpaced()
    {
        start();
        run("frames 30", "key Escape");
        Application.LoadLevel("carWinScene");
        run("frames 2");
        var frames = EngineHost.objects.Where(o => o.name.StartsWith("frame")).Select(o => o.transform.position).ToList();
        Assert.Equal(7, frames.Count);
        for (int i = 0; i < 7; i++)
            Assert.Equal(2 * 25 * Mathf.Sin(Mathf.PI / 7), Vector3.Distance(frames[i], frames[(i + 1) % 7]), 3);
    }

    [Fact]
    public void armyRoadblocksStandOnTheSideTheRoadConnects()
    {
        startRun();
        find<GUIScript>("mainGui").aantalSterren = 5;
        run("frames 130");
        omgevingManager world = find<omgevingManager>("omgevingsManager");
        world.policeArmyManager.GetComponent<policeAndArmyManager>().addRoadBlock(world.omgeving[4], 90, 20);
        GameObject block = EngineHost.objects.Single(o => o.name == "roadBlockJeep(Clone)");
        Assert.Equal(world.omgeving[4].position.x + 20, block.transform.position.x, 3);
    }

    [Fact]
    public void cityRoadsTakeTheCityTexture()
    {
        start();
        run("frames 2");
        omgevingManager world = find<omgevingManager>("omgevingsManager");
        world.omgevingSoort = new bool[] { true, false, false };
        run("move mainCar 0 0.5 30", "frames 2");
        Assert.All(world.newRoad.Take(3), r => Assert.Equal("cityRoad", r.renderer.material.mainTexture.name));
    }
}
