// The host's part: the game's four scenes, in build order, each built from the fewest plain objects
// (no art: blank placeholders) that let every script of the scene run, wired as the inspector would.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene from code. register pairs each scene name with a builder, and each builder
/// creates GameObjects through make or prefab, adds the game's scripts and assigns their public
/// fields. The helpers keep the pieces uniform: model adds a Renderer, effect a ParticleSystem,
/// sounds one tagged AudioSource object per name, and texture a blank named texture. scene1 builds
/// the car, traffic, pursuit and world managers first, then hands them to eventManager and
/// omgevingManager. The car constants give carSelectScene and carWinScene the same rarity blocks,
/// so an index means the same car and rarity in both.
/// </summary>
public static class Scenes
{
    // Car indices, names and rarity blocks shared by every scene.
    public const int commonAmount = 12, rareAmount = 9, epicAmount = 6, legendaryAmount = 3;
    /// <summary>
    /// 12 + 9 + 6 + 3 = 30 cars: indices 0–11 are common, 12–20 rare, 21–26 epic and 27–29
    /// legendary.
    /// </summary>
    public const int carCount = commonAmount + rareAmount + epicAmount + legendaryAmount;

    public static void register()
    {
        EngineHost.scene("startScene", startScene);
        EngineHost.scene("Scene1", scene1);
        EngineHost.scene("carSelectScene", carSelectScene);
        EngineHost.scene("carWinScene", carWinScene);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y, z are an offset from the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Takes the object EngineHost.template gives for the name and overwrites its tag, which is
    /// Untagged unless one is passed.
    /// </summary>
    static GameObject prefab(string name, string tag = "Untagged")
    {
        GameObject g = EngineHost.template(name);
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Adds a Renderer so scripts that read renderer find one, as tankerScript's truckRenderer does
    /// in scene1.
    /// </summary>
    static GameObject model(GameObject g)
    {
        g.AddComponent<Renderer>();
        return g;
    }

    /// <summary>
    /// A blank 1×1 texture; its name is the only thing that tells these textures apart.
    /// </summary>
    static Texture2D texture(string name) { return new Texture2D(1, 1) { name = name }; }

    /// <summary>
    /// Each word becomes both the object's name and its tag, with an AudioSource on it.
    /// </summary>
    static void sounds(params string[] tags)
    {
        foreach (string tag in tags) make(tag, tag).AddComponent<AudioSource>();
    }

    /// <summary>
    /// loop decides whether the effect repeats and playOnAwake whether it starts by itself; with
    /// both false the effect waits to be played once. With a null parent it stands at the world
    /// origin.
    /// </summary>
    static ParticleSystem effect(string name, GameObject parent, bool loop = true, bool playOnAwake = true, string tag = "Untagged")
    {
        ParticleSystem p = make(name, tag, parent).AddComponent<ParticleSystem>();
        p.loop = loop;
        p.playOnAwake = playOnAwake;
        return p;
    }

    static GameObject camera()
    {
        // In scene1 the car is made at (0, 0.5, 0), so if neither has moved,
        // cameraScript.startGame measures an offset of (0, 19.5, −12).
        GameObject cam = make("camera", "MainCamera", null, 0, 20, -12);
        // Size 10 equals cameraScript's default targetSize, so the camera does not zoom when a
        // scene starts.
        cam.AddComponent<Camera>().orthographicSize = 10;
        // cameraScript.OnGUI draws fadeTexture whenever the fade's alpha is above zero.
        cam.AddComponent<cameraScript>().fadeTexture = texture("fade");
        return cam;
    }

    static string[] carNames()
    {
        string[] names = new string[carCount];
        for (int i = 0; i < carCount; i++) names[i] = "car " + i;
        return names;
    }

    static string rarity(int car)
    {
        // Same block boundaries as carSelector.setRarity: car 11 is common, 12 rare, 21 epic and
        // 27 legendary.
        return car < commonAmount ? "common" : car < commonAmount + rareAmount ? "rare" : car < carCount - legendaryAmount ? "epic" : "legendary";
    }

    static void startScene()
    {
        make("settingsManager").AddComponent<settingsManager>();
        make("gpgs", "gpgs").AddComponent<startGPGS>();
    }

    static void scene1()
    {
        // The unibill, admob and gpgs objects come from templates and are handed to eventManager
        // below, with the other objects it refers to.
        GameObject unibill = prefab("unibill", "unibill");
        unibill.AddComponent<IAPscript>();
        GameObject admob = prefab("admob", "admob");
        admob.AddComponent<admobScript>();
        GameObject gpgs = prefab("gpgs", "gpgs");
        gpgs.AddComponent<startGPGS>();

        // eventManager's Start makes the "admob" object that GUIScript's Start looks for.
        eventManager events = make("eventManager", "eventManager").AddComponent<eventManager>();
        GameObject mainGui = make("mainGui", "mainGui");
        GUIScript gui = mainGui.AddComponent<GUIScript>();
        GameObject cam = camera();
        // CC_Vintage is added but off.
        cam.AddComponent<CC_Vintage>().enabled = false;
        GameObject car = mainCar();
        // Built with lights by vehicle, placed at (2, 0.5, −10) beside and behind the car, and
        // inactive at the start.
        GameObject policeCar = vehicle(make("policeCar", "policeCar", null, 2, 0.5f, -10), true);
        policeCar.SetActive(false);

        events.unibill = unibill.transform;
        events.admob = admob.transform;
        events.GPGS = gpgs.transform;
        events.GUIObject = mainGui.transform;
        events.policeCar = policeCar.transform;
        events.mainCamera = cam.transform;
        events.mainCar = car.transform;

        gui.gameMusic = mainGui.AddComponent<AudioSource>();
        // Every public Texture2D field of GUIScript gets a blank texture named after the field, so
        // none of them is null, however many such fields GUIScript has.
        foreach (FieldInfo f in typeof(GUIScript).GetFields())
            if (f.FieldType == typeof(Texture2D)) f.SetValue(gui, texture(f.Name));
        gui.leaderboardid = "leaderboard";
        gui.camm = cam.transform;
        gui.mainCam = cam;
        gui.kado = model(prefab("present"));

        sounds("btnSound", "slideInSound", "wastedSound", "openSound", "addMoneySound", "drumRoll", "waterSound", "bubbleSound", "boemSound");
        // Neither loops nor plays on awake, so they show only once started; their tags let them be
        // found.
        effect("waterParticles", null, false, false, "waterParticles");
        effect("bubbleParticles", null, false, false, "bubbleParticles");

        // Traffic and pursuit are built first because omgevingManager takes both.
        GameObject traffic = trafficManager();
        GameObject pursuit = policeAndArmyManager(car);
        events.trafficManager = traffic.transform;
        events.omgevingManager = omgevingManager(car, traffic, pursuit).transform;

        // Ground beside the road for the rear wheels' effects: verges and the four shield pads.
        foreach (string ground in new[] { "grass", "sand", "sh1", "sh2", "sh3", "sh4" })
            make(ground + "Ground", ground, null, -8, 0, 0).AddComponent<Collider>();

        // Water stands away from the start at (60, 0, 60), with a collider and waterTrigger.
        GameObject water = make("water", "water", null, 60, 0, 60);
        water.AddComponent<Collider>();
        water.AddComponent<waterTrigger>();

        // The tanker stands ahead of the car at (4, 0.5, 12). Its explosion plays once and its
        // fire loops, and both wait until played.
        GameObject tanker = model(make("tanker", "tanker", null, 4, 0.5f, 12));
        tanker.AddComponent<Collider>();
        tanker.AddComponent<Rigidbody>();
        tankerScript tankerScript = tanker.AddComponent<tankerScript>();
        tankerScript.explosie = effect("explosion", tanker, false, false);
        tankerScript.fire = effect("fire", tanker, true, false);
        tankerScript.truckRenderer = tanker.renderer;
        tankerScript.blackTexture = texture("burnt");
        tankerScript.power = 500;
        tankerScript.radius = 15;

        // At z 80, further along the road than the car's start at z 0.
        GameObject stopper = make("trafficStopper", "trafficStopper", null, 0, 0.5f, 80);
        stopper.AddComponent<Collider>();
        stopper.AddComponent<trafficStopper>();

        GameObject animals = make("animals");
        // munt holds the one animal, at (−20, 1, 30).
        animals.AddComponent<animalScript>().munt = new Transform[] { model(make("animal", "animal", null, -20, 1, 30)).transform };

        notificationSender notification = make("notificationSender").AddComponent<notificationSender>();
        // 5 * 60 * 60 = 18000.
        notification.notification.delay = 5 * 60 * 60;
        notification.GUIObject = mainGui.transform;

        // A non-looping one-shot effect with destroyParticles and a smoke effect with
        // stopParticles, both at z 5.
        GameObject oneShot = make("oneShotEffect", "oneShotEffect", null, 0, 1, 5);
        oneShot.AddComponent<ParticleSystem>().loop = false;
        oneShot.AddComponent<destroyParticles>();
        GameObject smoke = make("smoke", "smoke", null, -6, 1, 5);
        smoke.AddComponent<ParticleSystem>();
        smoke.AddComponent<stopParticles>();
    }

    static GameObject mainCar()
    {
        GameObject car = model(make("car", "mainCar", null, 0, 0.5f, 0));
        // Its height is frozen, so the car stays at y 0.5 while carController turns it and sets
        // its velocity.
        car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
        car.AddComponent<Collider>();
        car.AddComponent<carController>();
        // checkGroundmaterial gets the two rear wheels, at x 1 and −1 and 1.5 back, then one
        // ParticleSystem for each of its public ParticleSystem fields, named after the field. A
        // field name that starts with SH or holds a lowercase w makes that effect wait instead of
        // playing on awake.
        checkGroundmaterial ground = car.AddComponent<checkGroundmaterial>();
        ground.RR = make("wheelRR", "Untagged", car, 1, -0.3f, -1.5f).AddComponent<WheelCollider>();
        ground.RL = make("wheelRL", "Untagged", car, -1, -0.3f, -1.5f).AddComponent<WheelCollider>();
        // The shield and water effects wait to be played; the dust plays, its emission set by the script.
        foreach (FieldInfo f in typeof(checkGroundmaterial).GetFields())
            if (f.FieldType == typeof(ParticleSystem)) f.SetValue(ground, effect(f.Name, car, true, !f.Name.StartsWith("SH") && !f.Name.Contains('w')));
        // A child collider tagged carTrigger at the car's origin.
        make("carTrigger", "carTrigger", car).AddComponent<Collider>();
        return car;
    }

    /// <summary>
    /// Gives a vehicle a Renderer, Rigidbody and Collider. With lights, policeLightsScript gets one
    /// red and one blue light object above it, at x −0.5 and 0.5, and each of its arrays holds a
    /// single entry.
    /// </summary>
    static GameObject vehicle(GameObject v, bool lights)
    {
        model(v);
        v.AddComponent<Rigidbody>();
        v.AddComponent<Collider>();
        if (lights)
        {
            policeLightsScript flasher = v.AddComponent<policeLightsScript>();
            GameObject red = make("redLight", "Untagged", v, -0.5f, 1, 0);
            GameObject blue = make("blueLight", "Untagged", v, 0.5f, 1, 0);
            flasher.redLight = new GameObject[] { red };
            flasher.blueLight = new GameObject[] { blue };
            flasher.red = new Light[] { red.AddComponent<Light>() };
            flasher.blue = new Light[] { blue.AddComponent<Light>() };
        }
        return v;
    }

    static GameObject helicopter(string name, string tag)
    {
        GameObject heli = model(prefab(name, tag));
        heli.AddComponent<heliGedrag>();
        // The rotor spins with asY set and snelheid 50; the search light sits below and ahead of
        // the body.
        propellorScript rotor = make("rotor", "Untagged", heli, 0, 1, 0).AddComponent<propellorScript>();
        rotor.asY = true;
        rotor.snelheid = 50;
        GameObject searchLight = make("searchLight", "Untagged", heli, 0, -0.5f, 1);
        searchLight.AddComponent<Light>();
        searchLight.AddComponent<heliLightGedrag>();
        return heli;
    }

    static GameObject roadBlock(string name)
    {
        GameObject block = prefab(name, "roadBlock");
        block.AddComponent<disableRoadblock>();
        // objectToSet, objectPosition and objectRotation are parallel arrays: index 0 is the
        // barrier, made at (0, 0, 0), and index 1 the pilon, made at (2, 0, 0). The positions are
        // read back right after the parts are made, so they hold the parts' starting local
        // positions.
        objectPositionReset reset = block.AddComponent<objectPositionReset>();
        GameObject barrier = model(make("barrier", "Untagged", block, 0, 0, 0));
        GameObject pilon = model(make("pilon", "pilon", block, 2, 0, 0));
        reset.objectToSet = new Transform[] { barrier.transform, pilon.transform };
        reset.objectPosition = new Vector3[] { barrier.transform.localPosition, pilon.transform.localPosition };
        reset.objectRotation = new Vector3[] { Vector3.zero, Vector3.zero };
        // The Rigidbodies come after the positions are recorded.
        foreach (Transform part in reset.objectToSet) part.gameObject.AddComponent<Rigidbody>();
        reset.block = true;
        reset.pilon = pilon.transform;
        return block;
    }

    static GameObject policeAndArmyManager(GameObject car)
    {
        // Each pursuit unit is a template with its own tag; police and swat carry lights, while
        // the jeep and the tank do not.
        GameObject manager = make("policeAndArmyManager");
        policeAndArmyManager pursuit = manager.AddComponent<policeAndArmyManager>();
        pursuit.mainCar = car.transform;
        pursuit.police = vehicle(prefab("police", "_policeCar"), true);
        pursuit.swat = vehicle(prefab("swat", "_swat"), true);
        pursuit.armyJeep = vehicle(prefab("jeep", "_armyJeep"), false);
        pursuit.policeHeli = helicopter("policeHeli", "_heliPolice");
        pursuit.armyHeli = helicopter("armyHeli", "_heliArmy");

        // The turret is a child at height 1. tankShoot fires the bullet template from shootPos, 2
        // ahead of the turret, with force 2000 and the shootFlash effect.
        GameObject tank = vehicle(prefab("tank", "_tank"), false);
        GameObject turret = make("turret", "Untagged", tank, 0, 1, 0);
        tankShoot gun = turret.AddComponent<tankShoot>();
        gun.parent = tank;
        gun.bullet = model(prefab("bullet", "bullet"));
        gun.bullet.AddComponent<Rigidbody>();
        gun.shootForce = 2000;
        gun.shootPos = make("shootPos", "Untagged", turret, 0, 0, 2).transform;
        gun.shootParticles = effect("shootFlash", turret, false, false);
        pursuit.tank = tank;

        pursuit.roadBlockPolice = roadBlock("roadBlockPolice");
        pursuit.roadBlockSwat = roadBlock("roadBlockSwat");
        pursuit.roadBlockJeep = roadBlock("roadBlockJeep");
        pursuit.roadBlockTank = roadBlock("roadBlockTank");
        // At most 6 police cars, 4 swat, 3 jeeps and 3 tanks, and 2 road blocks of each kind.
        pursuit.policeMax = 6;
        pursuit.swatMax = 4;
        pursuit.jeepMax = 3;
        pursuit.tankMax = 3;
        pursuit.blockPoliceMax = pursuit.blockSwatMax = pursuit.blockJeepMax = pursuit.blockTankMax = 2;
        return manager;
    }

    static GameObject trafficManager()
    {
        GameObject manager = make("trafficManager");
        trafficManager traffic = manager.AddComponent<trafficManager>();
        GameObject trafficCar = model(prefab("trafficCar", "_trafficCar"));
        // Height and the X and Z rotations are frozen, so traffic cars only turn about the
        // vertical axis.
        trafficCar.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        trafficCar.AddComponent<Collider>();
        trafficCar.AddComponent<giveTrafficSpeed>();
        traffic.traffc = new GameObject[] { trafficCar };
        traffic.trafficAmount = 20;
        traffic.amountToBeActive = 15;
        // Lanes 0 and 1, at x 2 and 4.35, face 0°; lanes 2 and 3, at x −2 and −4.35, face 180°, so
        // the two sides of the road run opposite ways.
        float[] lanes = { 2, 4.35f, -2, -4.35f };
        traffic.startSpawnLanes = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            traffic.startSpawnLanes[i] = make("lane", "Untagged", manager, lanes[i], 0.9f, 0).transform;
            traffic.startSpawnLanes[i].eulerAngles = new Vector3(0, i < 2 ? 0 : 180, 0);
        }
        traffic.startPos = make("startPos", "Untagged", manager).transform;
        return manager;
    }

    // A road's edges: 1 joins a road, 2 joins one where the scenery may switch.
    static readonly int[][] roadEdges = { new[] { 1, 1, 1, 1 }, new[] { 2, 1, 1, 1 }, new[] { 1, 1, 2, 1 }, new[] { 2, 1, 2, 1 } };

    static Transform road(int[] edges, bool active)
    {
        GameObject r = model(make("road", "grass"));
        r.SetActive(active);
        r.AddComponent<Collider>();
        omgevingValues values = r.AddComponent<omgevingValues>();
        // shape 1, with all four sides connected.
        values.shape = 1;
        values.connectedTo = new bool[] { true, true, true, true };
        // Cloned, so no road shares an edge array with roadEdges or with another road.
        values.connectedTo2 = (int[])edges.Clone();
        // Crossroads through rows and columns 3 and 4; buildings stand on the rest.
        values.hokjesLijst = new omgevingValues.BooleanList[8];
        // Of the 64 cells, rows 3 and 4 and columns 3 and 4 stay false, so 64 − 28 = 36 are true;
        // for example, cell [0][0] is true and [3][7] is false.
        for (int i = 0; i < 8; i++)
        {
            values.hokjesLijst[i] = new omgevingValues.BooleanList { hokje = new bool[8] };
            for (int j = 0; j < 8; j++) values.hokjesLijst[i].hokje[j] = i != 3 && i != 4 && j != 3 && j != 4;
        }
        return r.transform;
    }

    static GameObject[] buildings(string name, int kinds)
    {
        GameObject[] set = new GameObject[kinds];
        // Templates named house0, house1 and so on, each tagged building and given a Renderer.
        for (int i = 0; i < kinds; i++) set[i] = model(prefab(name + i, "building"));
        return set;
    }

    static GameObject omgevingManager(GameObject car, GameObject traffic, GameObject pursuit)
    {
        GameObject manager = make("omgevingsManager", "omgevingsManager");
        omgevingManager world = manager.AddComponent<omgevingManager>();
        world.mainCar = car.transform;
        world.trafficManager = traffic.transform;
        world.policeArmyManager = pursuit.transform;
        // Only the first of the three scenery kinds is on, with one road texture for each kind.
        world.omgevingSoort = new bool[] { true, false, false };
        world.texNormal = new Texture[] { texture("cityRoad") };
        world.texDessert = new Texture[] { texture("desertRoad") };
        world.texGrass = new Texture[] { texture("grassRoad") };

        // Nine tiles, 3 x 3 and 51.2 apart, each with a crossroads on it.
        world.omgeving = new Transform[9];
        world.newRoad = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            // i % 3 picks the column and i / 3 the row: i 0 is at (−51.2, 0, −51.2), i 4 at the
            // origin and i 8 at (51.2, 0, 51.2).
            GameObject tile = make("omgeving", "Untagged", null, (i % 3 - 1) * 51.2f, 0, (i / 3 - 1) * 51.2f);
            omgevingValues values = tile.AddComponent<omgevingValues>();
            values.omgeving = true;
            values.connectedTo = new bool[] { true, true, true, true };
            // Every tile starts with the all-1 edges of roadEdges[0], and its road in newRoad is
            // active.
            values.connectedTo2 = (int[])roadEdges[0].Clone();
            world.omgeving[i] = tile.transform;
            world.newRoad[i] = road(roadEdges[0], true);
        }
        // Nine of each kind, so a road that fits its neighbours is always free.
        world.wegdeel = new Transform[9 * roadEdges.Length];
        // i % 4 cycles through the four edge kinds, so each kind gets 9 of the 36 roads, all
        // inactive.
        for (int i = 0; i < world.wegdeel.Length; i++) world.wegdeel[i] = road(roadEdges[i % roadEdges.Length], false);
        // wegdeelStart is the same array, not a copy, so a change through either shows in both.
        world.wegdeelStart = world.wegdeel;

        // Six coins at (0, 0.2, 25), only the first active; moveMunt holds the same array as
        // world.munt.
        world.munt = new Transform[6];
        for (int i = 0; i < world.munt.Length; i++)
        {
            GameObject coin = make("munt", "munt", null, 0, 0.2f, 25);
            coin.AddComponent<Collider>();
            coin.AddComponent<AudioSource>();
            coin.AddComponent<muntTrigger>().child = model(make("muntModel", "Untagged", coin));
            coin.SetActive(i == 0);
            world.munt[i] = coin.transform;
        }
        moveMunt bob = make("muntManager").AddComponent<moveMunt>();
        bob.munt = world.munt;
        bob.mainCar = car.transform;

        world.gebouw1 = buildings("house", 2);
        world.gebouwhoek1 = buildings("corner", 1);
        world.gebouwrecht1 = buildings("roadSide", 1);
        // The roadSide template carries roadSideScript, with a police car template and a target 3
        // ahead of it in z.
        roadSideScript roadSide = world.gebouwrecht1[0].AddComponent<roadSideScript>();
        roadSide.policeCarPrefab = model(prefab("roadSidePolice", "roadSidePolice")).transform;
        roadSide.policeCarTarget = make("policeCarTarget", "Untagged", world.gebouwrecht1[0], 0, 0, 3).transform;
        world.gebouw4 = buildings("block", 1);
        world.gebouw1Woestijn = buildings("cactus", 1);
        world.gebouw1WoestijnRock = buildings("desertRock", 1);
        world.gebouw4Woestijn = buildings("desertBlock", 1);
        world.gebouw1Land = buildings("tree", 1);
        world.gebouw1LandRock = buildings("rock", 1);
        world.gebouw4Land = buildings("farm", 1);
        world.gebouwen1Amound = world.gebouwen1AmoundWoestijn = world.gebouwen1AmoundLand = 60;
        world.gebouwenhoek1Amound = world.gebouwenrecht1Amound = 12;
        world.gebouwen4Amound = world.gebouwen4AmoundWoestijn = world.gebouwen4AmoundLand = 12;
        world.gebouwen9Amound = world.gebouwenLangAmound = 0;
        return manager;
    }

    static void carSelectScene()
    {
        GameObject cam = camera();
        sounds("btnSound");
        GameObject controller = make("controller");
        carSelector selector = controller.AddComponent<carSelector>();
        // Names and descriptions are index-aligned, so car 12 gets "a rare car".
        selector.carName = carNames();
        selector.carDescription = new string[carCount];
        for (int i = 0; i < carCount; i++) selector.carDescription[i] = "a " + rarity(i) + " car";
        // carSelector has no legendary count; there, every index past the epic block is legendary.
        selector.commonAmount = commonAmount;
        selector.rareAmount = rareAmount;
        selector.epicAmount = epicAmount;
        guiCarSel gui = make("guiCarSel").AddComponent<guiCarSel>();
        gui.controller = controller;
        gui.camm = cam.transform;
        model(make("turntableCar")).AddComponent<turnCar>();
    }

    static void carWinScene()
    {
        GameObject cam = camera();
        cam.AddComponent<radCameraScript>();
        sounds("btnSound", "tikSound", "openSound", "upSound", "downSound");

        GameObject slotObject = make("slotController");
        slotController slot = slotObject.AddComponent<slotController>();
        // The four chances add up to 100.
        slot.kansCommon = 60;
        slot.kansRare = 25;
        slot.kansEpic = 10;
        slot.kansLegendary = 5;
        slot.kadootjes = buildings("present", 4);
        slot.kadoSpawn = make("kadoSpawn", "Untagged", null, 0, -5, 10).transform;
        slot.kadoTarget = make("kadoTarget", "Untagged", null, 0, 2, 10).transform;
        slot.secondTarget = make("secondTarget", "Untagged", null, 0, 4, 6).transform;
        slot.carName = carNames();
        slot.cars = new Transform[carCount];
        // One prize car per name, in index order, so slot.cars[i] is the car named carName[i].
        for (int i = 0; i < carCount; i++) slot.cars[i] = model(prefab(slot.carName[i], "prizeCar")).transform;
        slot.commonAmount = commonAmount;
        slot.rareAmount = rareAmount;
        slot.epicAmount = epicAmount;
        slot.legendaryAmount = legendaryAmount;
        // A child of the slot controller at height 1.55.
        slot.button = make("spinButton", "Untagged", slotObject, 0, 1.55f, 0).transform;
        slot.spinningObj = model(make("drum")).transform;
        slot.transPlane = model(make("transPlane")).transform;

        radGui gui = make("radGui").AddComponent<radGui>();
        gui.slot = slotObject;
        gui.camm = cam.transform;

        radController wheel = make("radController").AddComponent<radController>();
        GameObject[] frames = buildings("frame", 4);
        wheel.frameGroen = frames[0].transform;
        wheel.frameBlauw = frames[1].transform;
        wheel.framePaars = frames[2].transform;
        wheel.frameGoud = frames[3].transform;
        // Ranges copy the blocks out of slot.cars: [..12] is 0–11, [12..21] is 12–20, [21..27] is
        // 21–26 and [27..] is 27–29. These are the same Transforms as in slot.cars.
        wheel.commonCar = slot.cars[..commonAmount];
        wheel.rareCar = slot.cars[commonAmount..(commonAmount + rareAmount)];
        wheel.epicCar = slot.cars[(commonAmount + rareAmount)..(carCount - legendaryAmount)];
        wheel.legendaryCar = slot.cars[(carCount - legendaryAmount)..];
        // Each chance and its echtekans start equal, again 60, 25, 10 and 5, adding up to 100.
        wheel.kansCommon = wheel.echtekansCommon = 60;
        wheel.kansRare = wheel.echtekansRare = 25;
        wheel.kansEpic = wheel.echtekansEpic = 10;
        wheel.kansLegendary = wheel.echtekansLegendary = 5;
        wheel.aantalInRad = 7;
    }
}
