/*
 * Checks the traffic pool and the chase. Cars are added on new tiles up to amountToBeActive, and
 * ones far from the car are put away. A crash or a trafficStopper frees a car's constraints, and
 * putting it away restores them. The police cars at the first star and the vehicles topped up at
 * each wanted level are checked, as are roadblocks, whose kind follows aantalSterren and whose
 * position follows the angle and offset passed to addRoadBlock.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficAndPursuitTests : GameTest
{
    [Fact]
    public void trafficDrivesOffOnNewTilesAndIsPutAwayFarBehind()
    {
        startRun();
        // The run begins with 8 traffic cars.
        Assert.Equal(8, count("_trafficCar"));
        run("frames 1500");
        GameObject[] cars = GameObject.FindGameObjectsWithTag("_trafficCar");
        Assert.True(cars.Length > 8);
        // After 1500 frames no traffic car is 110 units or more from the player's car, and at
        // least one drives at a speed of 6.
        Assert.All(cars, c => Assert.True(Vector3.Distance(c.transform.position, car.transform.position) < 110));
        Assert.Contains(cars, c => Mathf.Abs(c.rigidbody.velocity.magnitude - 6) < 0.01f);
    }

    [Fact]
    public void noTrafficIsAddedWhileTheLimitIsReached()
    {
        startRun();
        // With the limit at 0, the cars present at the start are the only ones seen over 600
        // frames; raising it to 15 lets new ones appear.
        traffic.amountToBeActive = 0;
        GameObject[] opening = GameObject.FindGameObjectsWithTag("_trafficCar");
        run("frames 600");
        Assert.All(GameObject.FindGameObjectsWithTag("_trafficCar"), c => Assert.Contains(c, opening));
        traffic.amountToBeActive = 15;
        run("frames 600");
        Assert.Contains(GameObject.FindGameObjectsWithTag("_trafficCar"), c => !opening.Contains(c));
    }

    [Fact]
    public void aCrashOrAStopperFreesACarAndPuttingItAwayRestoresIt()
    {
        start();
        run("frames 5");
        GameObject first = GameObject.FindGameObjectWithTag("_trafficCar");
        run("enter _trafficCar trafficStopper");
        // Entering a trafficStopper clears all rigidbody constraints.
        Assert.Equal(RigidbodyConstraints.None, first.rigidbody.constraints);
        run("move _trafficCar 0 -6 0", "frames 65");
        Assert.False(first.activeSelf);
        // Once put away, the car gets back its freeze on y position and on x and z rotation.
        Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, first.rigidbody.constraints);
        GameObject second = GameObject.FindGameObjectWithTag("_trafficCar");
        run("hit _trafficCar mainCar");
        Assert.Equal(RigidbodyConstraints.None, second.rigidbody.constraints);
        // The car freed by the crash is moved 150 units on, well away from the car, and is put
        // away within 65 frames.
        run("move _trafficCar 0 0.5 150", "frames 65");
        Assert.False(second.activeSelf);
    }

    [Fact]
    public void policeCarsComeAtTheFirstStarRoundTheCornersBehindTheCar()
    {
        startRun();
        holdStill();
        Assert.Equal(0, count("_policeCar"));
        run("frames 100");
        Vector3[] police = GameObject.FindGameObjectsWithTag("_policeCar").Select(p => p.transform.position - car.transform.position).OrderBy(p => p.x).ToArray();
        // The offsets from the car are sorted by x so the order is fixed: one police car 20 units
        // to each side, both 30 units behind.
        Assert.Equal(new[] { new Vector3(-20, 0, -30), new Vector3(20, 0, -30) }, police);
    }

    [Fact]
    public void eachWantedLevelTopsUpItsVehiclesWithinThePools()
    {
        startRun();
        holdStill();
        string[] tags = { "_policeCar", "_heliPolice", "_swat", "_armyJeep", "_heliArmy", "_tank" };
        // Rows are levels 2 to 6, columns follow the tags. Level 3 adds 2 swat and level 4 takes
        // it to 4. Level 5 drops the police helicopter and brings 3 army jeeps and an army
        // helicopter. Level 6 adds 3 tanks.
        int[][] expected = {
            new[] { 4, 1, 0, 0, 0, 0 }, new[] { 4, 1, 2, 0, 0, 0 }, new[] { 4, 1, 4, 0, 0, 0 },
            new[] { 4, 0, 4, 3, 1, 0 }, new[] { 4, 0, 4, 3, 1, 3 } };
        for (int level = 2; level <= 6; level++)
        {
            mainGui.aantalSterren = level;
            run("frames 130");
            // tags.Select(count) calls count on each tag in order, so the sequence lines up with
            // the expected row.
            Assert.Equal(expected[level - 2], tags.Select(count));
        }
    }

    [Fact]
    public void roadblocksAreOfTheLevelsTypeOnTheSideTheRoadConnects()
    {
        startRun();
        holdStill();
        Transform tile = world.omgeving[4];
        foreach ((int level, string kind) in new[] { (2, "roadBlockPolice"), (3, "roadBlockSwat"), (5, "roadBlockJeep"), (6, "roadBlockTank") })
        {
            mainGui.aantalSterren = level;
            run("frames 130");
            int before = count("roadBlock");
            // An angle of 90 with offset 20 places the block 20 units along x from the tile, one
            // unit up; the check after the loop shows that angle 0 with offset -20 puts it 20
            // units back along z.
            pursuit.addRoadBlock(tile, 90, 20);
            Assert.Equal(before + 1, count("roadBlock"));
            Assert.Contains(EngineHost.objects, o => o.name == kind + "(Clone)" && Vector3.Distance(o.transform.position, tile.position + new Vector3(20, 1, 0)) < 0.01f);
        }
        pursuit.addRoadBlock(tile, 0, -20);
        Assert.Contains(EngineHost.objects, o => o.name == "roadBlockTank(Clone)" && Vector3.Distance(o.transform.position, tile.position + new Vector3(0, 1, -20)) < 0.01f);
    }
}
