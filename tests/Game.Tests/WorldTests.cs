/*
 * Checks the 3 × 3 set of tiles that move ahead of the car. Each tile takes a free road from
 * wegdeel into newRoad, and the road's edge codes must fit its neighbours, with code 2 eventually
 * taken as closed. Buildings are placed from each road's cell grid until the pool runs out, and
 * the scenery kind picks the road texture and tag. The tests edit connectedTo2, hokjesLijst or
 * omgevingSoort on the live objects, then move the car to make the tiles shift.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// The scenery index is the position of the true entry in omgevingSoort, or -1 if none is set.
    /// </summary>
    static int scenery() { return System.Array.IndexOf(world.omgevingSoort, true); }

    // Every free road gets the build grid with these cells (row, column) free for buildings.
    static void buildGrid(params int[] cells)
    {
        foreach (Transform road in world.wegdeel)
        {
            omgevingValues values = road.GetComponent<omgevingValues>();
            // Every row is cleared to 8 free-of-nothing cells first, so only the pairs passed in
            // are marked as buildable.
            foreach (omgevingValues.BooleanList row in values.hokjesLijst) row.hokje = new bool[8];
            for (int c = 0; c < cells.Length; c += 2) values.hokjesLijst[cells[c]].hokje[cells[c + 1]] = true;
        }
    }

    static GameObject buildingAt(Transform road, float x, float z)
    {
        return EngineHost.objects.Find(o => o.tag == "building" && Vector3.Distance(o.transform.position, road.position + new Vector3(x, 0, z)) < 0.01f);
    }

    [Fact]
    public void tilesMoveAheadOfTheCarWithNewRoadsBuildingsAndCoins()
    {
        startRun();
        run("frames 600");
        float z = car.transform.position.z;
        // 76.8 is one and a half tiles of 51.2, so every tile is either on the car's tile or right
        // next to it.
        Assert.All(world.omgeving, t => Assert.True(Mathf.Abs(t.position.z - z) < 76.8f));
        for (int i = 0; i < 9; i++)
            Assert.Equal(0, Vector3.Distance(world.omgeving[i].position + new Vector3(0, 0.5f, 0), world.newRoad[i].position), 3);
        Assert.Equal(6, world.newRoad.Count(r => r.GetComponent<omgevingValues>().notAvailable));
        Assert.True(count("building") > 30);
        // Exactly 3 coins are active on the same x and z as a road in newRoad.
        Assert.Equal(3, world.munt.Count(m => m.gameObject.activeSelf && world.newRoad.Any(r => r.position.x == m.position.x && r.position.z == m.position.z)));
    }

    [Fact]
    public void newRoadsFitTheirNeighboursAndNoRoadServesTwoTiles()
    {
        startRun();
        for (int i = 0; i < 6; i++) run("hold 100 1000", "frames 40", "release", "frames 300");
        foreach (Transform a in world.omgeving)
            foreach (Transform b in world.omgeving)
            {
                int[] edgesA = a.GetComponent<omgevingValues>().connectedTo2, edgesB = b.GetComponent<omgevingValues>().connectedTo2;
                // A tile and its neighbour 51.2 along x must agree on the edge between them: index
                // 1 of the left one with index 3 of the right. Along z, index 0 of the lower one
                // must agree with index 2 of the upper.
                if (a.position.z == b.position.z && Mathf.Abs(b.position.x - a.position.x - 51.2f) < 0.01f) Assert.Equal(edgesA[1], edgesB[3]);
                if (a.position.x == b.position.x && Mathf.Abs(b.position.z - a.position.z - 51.2f) < 0.01f) Assert.Equal(edgesA[0], edgesB[2]);
            }
        // Nine distinct entries mean no free road is used by two tiles.
        Assert.Equal(9, world.newRoad.Distinct().Count());
    }

    // The tiles that move take the three free roads whose edge on the side of the neighbour fits.
    [Theory]
    [InlineData(0, 30, 0, 2)]
    [InlineData(0, -30, 2, 0)]
    [InlineData(30, 0, 1, 3)]
    [InlineData(-30, 0, 3, 1)]
    public void eachNeighbourDecidesTheEdgeOnItsSide(int x, int z, int neighbourEdge, int roadEdge)
    {
        start();
        run("frames 2");
        foreach (Transform road in world.wegdeel) road.GetComponent<omgevingValues>().connectedTo2 = new[] { 1, 1, 1, 1 };
        // Every road is made a plain 1 on all edges except three, which are given a 2 on the edge
        // facing the neighbour. The moving tiles must pick those three.
        Transform[] fitting = world.wegdeel.Skip(5).Take(3).ToArray();
        foreach (Transform road in fitting) road.GetComponent<omgevingValues>().connectedTo2[roadEdge] = 2;
        foreach (Transform tile in world.omgeving) tile.GetComponent<omgevingValues>().connectedTo2[neighbourEdge] = 2;
        run("move mainCar " + x + " 0.5 " + z, "frames 1");
        Assert.Equal(3, world.newRoad.Intersect(fitting).Count());
    }

    [Fact]
    public void afterAHundredTriesAnEdgeCode2IsTakenAsClosed()
    {
        start();
        run("frames 2");
        foreach (Transform road in world.wegdeel) road.GetComponent<omgevingValues>().connectedTo2[2] = 1;
        Transform[] closed = world.wegdeel.Skip(5).Take(3).ToArray();
        foreach (Transform road in closed) road.GetComponent<omgevingValues>().connectedTo2[2] = 0;
        // Tiles ask for a 2 toward +z, but no road offers one; the three roads with a 0 on that
        // edge are taken in the end, as the first three of newRoad.
        foreach (Transform tile in world.omgeving) tile.GetComponent<omgevingValues>().connectedTo2[0] = 2;
        run("move mainCar 0 0.5 30", "frames 1");
        Assert.Equal(closed.OrderBy(r => r.GetHashCode()), world.newRoad.Take(3).OrderBy(r => r.GetHashCode()));
    }

    [Fact]
    public void theScenerySwitchesOnlyAtAnEdgeCode2AfterSwitchTime()
    {
        startRun();
        world.switchTime = 5;
        int[][] edges = world.wegdeel.Select(r => r.GetComponent<omgevingValues>().connectedTo2).ToArray();
        // The real edge codes are saved and replaced by 1s, so over 1200 frames no edge code 2 can
        // switch the scenery, even with switchTime at 5.
        foreach (Transform road in world.wegdeel) road.GetComponent<omgevingValues>().connectedTo2 = new[] { 1, 1, 1, 1 };
        int first = scenery();
        run("frames 1200");
        Assert.Equal(first, scenery());
        for (int i = 0; i < edges.Length; i++) world.wegdeel[i].GetComponent<omgevingValues>().connectedTo2 = edges[i];
        // After the codes are restored, the scenery is sampled every 60 frames, 40 times, and more
        // than one value must be seen.
        var seen = Enumerable.Range(0, 40).Select(i => { run("frames 60"); return scenery(); }).Distinct();
        Assert.True(seen.Count() > 1);
    }

    [Fact]
    public void buildingsFollowTheGridUntilTheirPoolIsSpent()
    {
        start();
        run("frames 2");
        world.omgevingSoort = new bool[] { true, false, false };
        // a single cell, a row of three, and six cells on their own
        buildGrid(0, 0, 2, 1, 2, 2, 2, 3, 4, 1, 4, 3, 4, 5, 6, 1, 6, 3, 6, 5);
        run("move mainCar 0 0.5 30", "frames 40");
        Transform road = world.newRoad[0];
        Assert.StartsWith("house", buildingAt(road, -22.4f, 22.4f).name);
        GameObject corner = buildingAt(road, -16, 9.6f), straight = buildingAt(road, -9.6f, 9.6f), end = buildingAt(road, -3.2f, 9.6f);
        // The ends of the row of three become corners turned 90 and 0 degrees, and the middle
        // becomes a roadSide turned 270.
        Assert.Equal(("corner0(Clone)", 90f), (corner.name, corner.transform.eulerAngles.y));
        Assert.Equal(("roadSide0(Clone)", 270f), (straight.name, straight.transform.eulerAngles.y));
        Assert.Equal(("corner0(Clone)", 0f), (end.name, end.transform.eulerAngles.y));
        // The twelve corners of the pool go to the cells up to (4,3); later corner cells stay empty.
        Assert.Equal(12, countNamed("corner0(Clone)"));
        Assert.Equal("corner0(Clone)", buildingAt(world.newRoad[2], -3.2f, -3.2f).name);
        Assert.Null(buildingAt(world.newRoad[0], 9.6f, -3.2f));
    }

    [Fact]
    public void twoByTwoBuildingsTakeFourFreeCells()
    {
        start();
        run("frames 2");
        world.omgevingSoort = new bool[] { true, false, false };
        // Two groups of four cells, (1,1) to (2,2) and (4,4) to (5,5), each give room for a
        // building two cells wide and deep; a block0 is expected, turned 270 degrees.
        buildGrid(1, 1, 1, 2, 2, 1, 2, 2, 4, 4, 4, 5, 5, 4, 5, 5);
        run("move mainCar 0 0.5 30", "frames 40");
        GameObject block = named("block0(Clone)");
        Assert.NotNull(block);
        Assert.Equal(270, block.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void roadsTakeTheTextureAndTagOfTheirScenery()
    {
        start();
        run("frames 2");
        string[] textures = { "cityRoad", "desertRoad", "grassRoad" }, tags = { "grass", "sand", "grass" };
        for (int s = 0; s < 3; s++)
        {
            world.omgevingSoort = new bool[] { s == 0, s == 1, s == 2 };
            // Each pass moves the car 153.6 further, three tiles of 51.2, so new roads are taken
            // under the scenery just set.
            run("move mainCar 0 0.5 " + (30 + 153.6f * s), "frames 2");
            Transform road = world.newRoad[3 * (s % 3)];
            // City and grass roads are tagged grass, and desert roads are tagged sand.
            Assert.Equal((textures[s], tags[s]), (road.renderer.material.mainTexture.name, road.tag));
        }
    }
}
