/*
 * Checks the props of a chase: helicopters, tanks, the tanker, roadside police and roadblocks.
 * Wanted levels are forced by setting aantalSterren, objects are placed with move commands and
 * contacts are triggered with hit, then positions, flags and effects are read back. The facing
 * helper scores how squarely a transform points at a target, and the heli and tank tests use it to
 * check aim.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PropsTests : GameTest
{
    /// <summary>
    /// Dot product of the forward vector with the unit vector to the target: 1 means pointing
    /// straight at it, 0 means at right angles. The tests accept 0.99 and 0.95.
    /// </summary>
    static float facing(Transform from, Vector3 to)
    {
        Vector3 f = from.forward, d = (to - from.position).normalized;
        return f.x * d.x + f.y * d.y + f.z * d.z;
    }

    [Fact]
    public void helicoptersFollowAndLightTheCarWhilePoliceLightsFlash()
    {
        startRun();
        mainGui.aantalSterren = 2;
        run("frames 130");
        GameObject heli = GameObject.FindGameObjectWithTag("_heliPolice");
        Transform rotor = child(heli, "rotor"), searchLight = child(heli, "searchLight");
        float turned = rotor.localEulerAngles.y;
        GameObject red = find<policeLightsScript>("_policeCar").redLight[0];
        bool wasRed = red.activeSelf;
        run("frames 21");
        // Over 21 frames the red police light must change its state and the rotor must turn.
        Assert.NotEqual(wasRed, red.activeSelf);
        Assert.NotEqual(turned, rotor.localEulerAngles.y);
        run("frames 279");
        Assert.True(heli.transform.position.z > 40);
        Assert.True(Vector3.Distance(heli.transform.position, car.transform.position) < 15);
        Assert.True(facing(searchLight, car.transform.position) > 0.99f);
    }

    [Fact]
    public void tanksAimAtTheCarAndShootOnlyWithin20Units()
    {
        startRun();
        // The car is held still so that the 3 tanks stay out of range; no bullets may appear until
        // one tank is moved to (8, 0.5, 8), close to the car.
        holdStill();
        mainGui.aantalSterren = 6;
        run("frames 130");
        Assert.Equal(3, count("_tank"));
        run("frames 130");
        Assert.Equal(0, count("bullet"));
        run("move _tank 8 0.5 8", "frames 240");
        GameObject tank = GameObject.FindGameObjectWithTag("_tank");
        Assert.InRange(count("bullet"), 1, 2);
        Assert.True(facing(child(tank, "turret"), car.transform.position) > 0.95f);
    }

    [Fact]
    public void aTankerExplodesOnceOnAVehicleAndPushesTheBodiesAround()
    {
        start();
        // A hit from a traffic car comes first to show that only a hit from mainCar sets off the
        // tanker.
        run("frames 2", "hit _trafficCar tanker");
        tankerScript tanker = find<tankerScript>("tanker");
        Assert.False(tanker.explosie.isPlaying);
        run("hit mainCar tanker");
        Vector3 push = car.rigidbody.velocity;
        Assert.True(tanker.explosie.isPlaying && tanker.fire.isPlaying && tanker.fire.enableEmission);
        Assert.Equal("burnt", tanker.truckRenderer.material.mainTexture.name);
        // The blast pushes the car toward negative x and negative z.
        Assert.True(push.x < 0 && push.z < 0);
        run("hit mainCar tanker");
        // A second hit leaves the car's velocity just as the first left it, so the tanker explodes
        // only once.
        Assert.Equal(push, car.rigidbody.velocity);
    }

    [Fact]
    public void roadsidePoliceAppearOnceTheRunStarted()
    {
        start();
        run("frames 2");
        world.omgevingSoort = new bool[] { true, false, false };
        // Before the tap the run hasn't started, so scenery 0 builds roadside pieces but no
        // roadside police.
        run("move mainCar 0 0.5 30", "frames 60");
        Assert.True(countNamed("roadSide0(Clone)") > 0);
        Assert.Equal(0, count("roadSidePolice"));
        // 183.6 is the earlier 30 plus 153.6, moving the car three tiles of 51.2 further on after
        // the tap starts the run.
        run("touch 540 1000", "move mainCar 0 0.5 183.6", "frames 120");
        Assert.True(count("roadSidePolice") > 0);
    }

    [Fact]
    public void fallenRoadblocksArePutAwayAndComeBackIntact()
    {
        startRun();
        mainGui.aantalSterren = 2;
        run("frames 130", "move mainCar 0 0.5 30", "frames 5");
        GameObject block = GameObject.FindGameObjectWithTag("roadBlock");
        // Dropping the cone 10 units below the road is enough to put its roadblock away on the
        // next frame.
        run("move pilon 0 -10 0", "frames 1");
        Assert.False(block.activeSelf);
        run("move mainCar 0 0.5 82", "frames 5");
        Assert.True(block.activeSelf);
        // The block comes back with its cone at its starting local position, (2, 0, 0).
        Assert.Equal(new Vector3(2, 0, 0), GameObject.FindGameObjectWithTag("pilon").transform.localPosition);
        // With block cleared, the roadblock itself falling 6 units puts it away.
        block.GetComponent<objectPositionReset>().block = false;
        run("move roadBlock 0 -6 0", "frames 1");
        Assert.False(block.activeSelf);
    }
}
