/*
 * Keeps a wrapping 3x3 grid of nine ground tiles around the main car and fills each tile with a
 * road piece and pooled buildings. Start picks a scenery type, fills inactive building pools for
 * each scenery and builds all nine tiles. Each frame, Update lets checkOmgeving jump any tile that
 * has fallen more than half a grid span behind the car to the far side. moveOmgeving then picks a
 * road piece whose sides match the neighbouring tiles, releases the tile's old buildings and
 * builds new ones. omgevingSoort holds the active scenery and is read while texturing and
 * building, so a switch only affects tiles built afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class omgevingManager : MonoBehaviour
{

	/// <summary>
	/// Its trafficManager component's placeTraffic coroutine is started for each new road piece
	/// whose centre cell is not buildable.
	/// </summary>
	public Transform trafficManager;

    /// <summary>
    /// Its addRoadBlock is called when a new road piece appears close to the car's row or column.
    /// </summary>
    public Transform policeArmyManager;

	/// <summary>
	/// While false, pickRandomRoad draws candidates from wegdeelStart; once true, from wegdeel.
	/// </summary>
	public bool gameStarted = false;

	/// <summary>
	/// False during Start, so the nine initial buildOmgeving coroutines run to completion inside
	/// Start; true afterwards, so later rebuilds place one building per frame.
	/// </summary>
	public bool canYield = false;

	/// <summary>
	/// When true, Update stops checking and moving tiles.
	/// </summary>
	public bool gameOver = false;

	/// <summary>
	/// Flipped on every tile move, so a coin is placed on every second new road piece.
	/// </summary>
	bool zetMunt = false;

	/// <summary>
	/// The nine tile anchors; the loops assume exactly nine entries, index-aligned with newRoad and
	/// gebruikteGebouwen.
	/// </summary>
	public Transform[] omgeving;

	public Transform mainCar;

	public Texture[] texDessert;

	public Texture[] texGrass;

	public Texture[] texNormal;

	Transform omgevingLeft;

	Transform omgevingRight;

	Transform omgevingUp;

	Transform omgevingDown;

	/// <summary>
	/// Coin pool; an inactive coin counts as free for getMunt.
	/// </summary>
	public Transform[] munt;

	/// <summary>
	/// Road piece currently on each tile; Start uses the assigned entries as they are, and
	/// moveOmgeving replaces entries with pickRandomRoad results.
	/// </summary>
	public Transform[] newRoad;

	public Transform[] wegdeel;

	public Transform[] wegdeelStart;

	/// <summary>
	/// One-hot scenery flags: index 0 selects the city pools, 1 the desert pools and 2 the land
	/// pools; switchOmgeving leaves exactly one true.
	/// </summary>
	public bool[] omgevingSoort;

	/// <summary>
	/// Minimum seconds between scenery switches; it is only checked when pickRandomRoad meets a
	/// neighbour side value of 2.
	/// </summary>
	public float switchTime = 60;
	float lastSwitch = 0;

	/// <summary>
	/// Pre-drawn values in 0..19, consumed cyclically by buildOmgeving through randomNr.
	/// </summary>
	List<int> randomLijst;

	List<GameObject> gebouwen1;

	List<GameObject> gebouwenhoek1;

	List<GameObject> gebouwenrecht1;

	List<GameObject> gebouwen4;

	List<GameObject> gebouwen9;

	List<GameObject> gebouwenLang;

	public GameObject[] gebouw1;

	public GameObject[] gebouwhoek1;

	public GameObject[] gebouwrecht1;

	public GameObject[] gebouw4;

	public GameObject[] gebouw9;

	public GameObject[] gebouwLang;

	/// <summary>
	/// Pool sizes; pools never grow, so when every object in a pool is active a requested building
	/// is simply not placed.
	/// </summary>
	public int gebouwen1Amound = 400;
	public int gebouwenhoek1Amound = 100;
	public int gebouwenrecht1Amound = 100;
	public int gebouwen4Amound = 100;
	public int gebouwen9Amound = 100;
	public int randomNrAmound = 1000;
	public int gebouwenLangAmound = 100;

	List<GameObject> gebouwen1Woestijn;

	List<GameObject> gebouwen1WoestijnRock;

	List<GameObject> gebouwen4Woestijn;

	public GameObject[] gebouw1Woestijn;

	public GameObject[] gebouw1WoestijnRock;

	public GameObject[] gebouw4Woestijn;

	public int gebouwen1AmoundWoestijn = 400;
	public int gebouwen4AmoundWoestijn = 100;

	List<GameObject> gebouwen1Land;

	List<GameObject> gebouwen1LandRock;
	
	List<GameObject> gebouwen4Land;
	
	public GameObject[] gebouw1Land;
	
	public GameObject[] gebouw1LandRock;
	
	public GameObject[] gebouw4Land;
	
	public int gebouwen1AmoundLand = 400;
	public int gebouwen4AmoundLand = 100;
	
	int randomNr = 0;

	/// <summary>
	/// One list per tile of the buildings activated on it, so they can be released when that tile
	/// moves.
	/// </summary>
	List<GameObject>[] gebruikteGebouwen = new List<GameObject>[9];

	/// <summary>
	/// Start index for the next search of the 2x2 city pool, advanced round-robin.
	/// </summary>
	int building4Nr;

	public int availablePolice;

	void Start ()
	{
		// Runs before any building so omgevingSoort already has a true entry when the pools and
		// tiles are used.
		switchOmgeving();

		cacheStad();
		cacheWoestijn();
		cacheLand();

		// randomLijst and gebruikteGebouwen must exist before the buildOmgeving coroutines below
		// read them.
		randomLijst = new List<int>();

		for(int i = 0; i < 9; i++){
			gebruikteGebouwen[i] = new List<GameObject>();
		}

		for (int i = 0; i < randomNrAmound; i++) {
			int r = Random.Range (0, 20);
			randomLijst.Add (r);
		}
	
		findGameObjects();
			
		// Because canYield is still false here, each StartCoroutine call builds its whole tile
		// before returning.
		for (int i = 0; i < 9; i++) {
            newRoad[i].gameObject.SetActive(true);
			newRoad[i].position = new Vector3 (omgeving [i].position.x, omgeving [i].position.y+0.5f, omgeving [i].position.z);
			giveTexture(newRoad[i].gameObject);
			StartCoroutine(buildOmgeving(newRoad[i], i));
		}
		
		canYield = true;
	}

	void cacheStad(){
		gebouwen1 = new List<GameObject>();
		
		gebouwenhoek1 = new List<GameObject>();

		gebouwenrecht1 = new List<GameObject>();
		
		gebouwen4 = new List<GameObject>();
		
		gebouwen9 = new List<GameObject>();

		gebouwenLang = new List<GameObject>();

		// Each clone uses a random prefab; e.g. 400 clones over three gebouw1 prefabs spread
		// randomly among those three, all inactive until placed.
		for (int i = 0; i < gebouwen1Amound; i++) {
			int gn = Random.Range(0, gebouw1.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouw1[gn]);
			newBuilding1.SetActive(false);
			
			gebouwen1.Add(newBuilding1);
		}

		for (int i = 0; i < gebouwenhoek1Amound; i++) {
			int gn = Random.Range(0, gebouwhoek1.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouwhoek1[gn]);
			newBuilding1.SetActive(false);
			
			gebouwenhoek1.Add(newBuilding1);
		}

		for (int i = 0; i < gebouwenrecht1Amound; i++) {
			// Straight pieces always clone the first gebouwrecht1 prefab.
			int gn = 0;
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouwrecht1[gn]);
			newBuilding1.SetActive(false);
			
			gebouwenrecht1.Add(newBuilding1);
		}
		
		for (int i = 0; i < gebouwen4Amound; i++) {
			int gn = Random.Range(0, gebouw4.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouw4[gn]);
			newBuilding1.SetActive(false);
			
			gebouwen4.Add(newBuilding1);
		}
		
		for (int i = 0; i < gebouwen9Amound; i++) {
			int gn = Random.Range(0, gebouw9.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouw9[gn]);
			newBuilding1.SetActive(false);
			
			gebouwen9.Add(newBuilding1);
		}
		
		for (int i = 0; i < gebouwenLangAmound; i++) {
			int gn = Random.Range(0, gebouwLang.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouwLang[gn]);
			newBuilding1.SetActive(false);
			
			gebouwenLang.Add(newBuilding1);
		}
	}

	void cacheWoestijn(){
		gebouwen1Woestijn = new List<GameObject>();

		gebouwen1WoestijnRock = new List<GameObject>();

		gebouwen4Woestijn = new List<GameObject>();


		for (int i = 0; i < gebouwen1AmoundWoestijn; i++) {
			
			// A draw of 15 from 0..19 makes about one in twenty desert singles a rock prefab;
			// rocks share the gebouwen1Woestijn pool.
			int isRock = Random.Range(0, 20);
			GameObject newBuilding1;
			
			if(isRock != 15){
			int gn = Random.Range(0, gebouw1Woestijn.Length);
			newBuilding1 = (GameObject)Instantiate(gebouw1Woestijn[gn]);
			}else{
				int gnRock = Random.Range(0, gebouw1WoestijnRock.Length);
				newBuilding1 = (GameObject)Instantiate(gebouw1WoestijnRock[gnRock]);
			}
			
			newBuilding1.SetActive(false);
			
			gebouwen1Woestijn.Add(newBuilding1);
		}

		for (int i = 0; i < gebouwen4AmoundWoestijn; i++) {
			int gn = Random.Range(0, gebouw4Woestijn.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouw4Woestijn[gn]);
			
			newBuilding1.SetActive(false);
			
			gebouwen4Woestijn.Add(newBuilding1);
		}
	}

	void cacheLand(){
		gebouwen1Land = new List<GameObject>();
		
		gebouwen1LandRock = new List<GameObject>();
		
		gebouwen4Land = new List<GameObject>();
		
		
		for (int i = 0; i < gebouwen1AmoundLand; i++) {
			
			// The same one-in-twenty rock choice as the desert pool.
			int isRock = Random.Range(0, 20);
			GameObject newBuilding1;
			
			if(isRock != 15){
				int gn = Random.Range(0, gebouw1Land.Length);
				newBuilding1 = (GameObject)Instantiate(gebouw1Land[gn]);
			}else{
				int gnRock = Random.Range(0, gebouw1LandRock.Length);
				newBuilding1 = (GameObject)Instantiate(gebouw1LandRock[gnRock]);
			}
			
			newBuilding1.SetActive(false);
			
			gebouwen1Land.Add(newBuilding1);
		}
		
		for (int i = 0; i < gebouwen4AmoundLand; i++) {
			int gn = Random.Range(0, gebouw4Land.Length);
			
			GameObject newBuilding1;
			newBuilding1 = (GameObject)Instantiate(gebouw4Land[gn]);
			
			newBuilding1.SetActive(false);
			
			gebouwen4Land.Add(newBuilding1);
		}
	}

	void checkToSwitchOmgeving(){
		if (Time.time > lastSwitch + switchTime) {
			switchOmgeving();
		}
	}

	void switchOmgeving(){
		// Resets the timer, clears all flags and sets one at random; e.g. length 3 and r = 1 gives
		// false, true, false.
		lastSwitch = Time.time;

		for (int i = 0; i < omgevingSoort.Length; i++) {

			omgevingSoort[i] = false;
		}
		
		int r = Random.Range (0, omgevingSoort.Length);		

		omgevingSoort[r] = true;
	}

	void findGameObjects ()
	{
	
	}

	void Update ()
	{
        if (!gameOver)
        {
            checkOmgeving();
        }
	}

	void checkPosition ()
	{
		Invoke ("checkPosition", 0.3f);
	}

	void checkOmgeving(){

		// 76.8 is half of 153.6, the distance a tile jumps, so a tile more than half a span behind
		// moves to the leading edge; e.g. car x 100, tile x 20 gives 80 > 76.8 and the tile moves
		// to x 173.6. The axes are checked separately, so a tile can move on both in one frame,
		// rebuilding each time.
		for (int i = 0; i < 9; i++) {

			if(mainCar.position.x - omgeving[i].position.x > 76.8f){
				moveOmgeving(i, 1, 'x');
			}

			if(mainCar.position.x - omgeving[i].position.x < -76.8f){
				moveOmgeving(i, -1, 'x');
			}

			if(mainCar.position.z - omgeving[i].position.z > 76.8f){
				moveOmgeving(i, 1, 'z');
			}

			
			if(mainCar.position.z - omgeving[i].position.z < -76.8f){
				moveOmgeving(i, -1, 'z');
			}
		}
	}

	void moveOmgeving(int i, int plusMinus, char xz){

        if (xz == 'x')
        {
            // 6.4 * 24 = 153.6, the full width of three tiles of eight 6.4-unit cells.
            omgeving[i].position = new Vector3(omgeving[i].position.x +( (6.4f * 24) * plusMinus),
                omgeving[i].position.y,
                omgeving[i].position.z);
        }
        else if (xz == 'z')
        {
            omgeving[i].position = new Vector3(omgeving[i].position.x,
                omgeving[i].position.y,
                omgeving[i].position.z + ((6.4f * 24) * plusMinus));
        }

        // Neighbours are looked up after the move and kept in fields that pickRandomRoad reads; a
        // null neighbour imposes no side constraint.
        omgevingLeft = findOmgeving(omgeving[i], 'l');
        omgevingRight = findOmgeving(omgeving[i], 'r');
        omgevingUp = findOmgeving(omgeving[i], 'u');
        omgevingDown = findOmgeving(omgeving[i], 'd');

        // Releasing the old piece first lets pickRandomRoad choose it again; it is parked at
        // height 500 and deactivated.
        newRoad[i].gameObject.GetComponent<omgevingValues>().notAvailable = false;
        newRoad[i].transform.position = new Vector3(0, 500, 0);
        newRoad[i].gameObject.SetActive(false);

        newRoad[i] = pickRandomRoad(0);

        // Marks the piece as in use so no other tile picks it while it sits here.
        newRoad[i].gameObject.GetComponent<omgevingValues>().notAvailable = true;
        newRoad[i].gameObject.SetActive(true);
        newRoad[i].position = new Vector3(omgeving[i].position.x, omgeving[i].position.y + 0.5f, omgeving[i].position.z);
        
        // Traffic and roadblocks are only set up when the piece's centre cell [4,4] is not
        // buildable.
        if (!newRoad[i].gameObject.GetComponent<omgevingValues>().bouwGrond[4, 4])
        {
            StartCoroutine(trafficManager.GetComponent<trafficManager>().placeTraffic(newRoad[i]));

            if (xz == 'x')
            {
                // A tile moved along x counts as in the car's row when within 30 units on z;
                // connectedTo[1] gives addRoadBlock(90, 20), otherwise connectedTo[3] gives (90,
                // -20), so at most one roadblock per move.
                if (Mathf.Abs(omgeving[i].position.z - mainCar.position.z) < 30)
                {
					if(newRoad[i].gameObject.GetComponent<omgevingValues>().connectedTo[1]){
						policeArmyManager.GetComponent<policeAndArmyManager>().addRoadBlock(omgeving[i], 90, 20);
					}else if(newRoad[i].gameObject.GetComponent<omgevingValues>().connectedTo[3]){
						policeArmyManager.GetComponent<policeAndArmyManager>().addRoadBlock(omgeving[i], 90, -20);
					}
                }
            }
            else if (xz == 'z')
            {
                // The same test for a z move, using x distance and connectedTo[0] or [2] with
                // angle 0.
                if (Mathf.Abs(omgeving[i].position.x - mainCar.position.x) < 30)
                {
					if(newRoad[i].gameObject.GetComponent<omgevingValues>().connectedTo[0]){
						policeArmyManager.GetComponent<policeAndArmyManager>().addRoadBlock(omgeving[i], 0, 20);
					}else if(newRoad[i].gameObject.GetComponent<omgevingValues>().connectedTo[2]){
						policeArmyManager.GetComponent<policeAndArmyManager>().addRoadBlock(omgeving[i], 0, -20);
					}
                }
            }
		}

		giveTexture(newRoad[i].gameObject);

        if (zetMunt)
        {
            // getMunt returns null when every coin is active, and then no coin is placed.
            Transform tempMunt = getMunt();
			if(tempMunt != null){
				tempMunt.position = newRoad[i].position;
			}
        }

        zetMunt = !zetMunt;

		// Must start before buildOmgeving: removeOmgevingOld snapshots and clears
		// gebruikteGebouwen[i] before its first yield, so the new buildings land in an empty list
		// and are not removed with the old ones.
		StartCoroutine(removeOmgevingOld(i));

		StartCoroutine(buildOmgeving(newRoad[i], i));

		// Copies the new piece's side values onto the tile, because findOmgeving returns tiles and
		// pickRandomRoad reads connectedTo2 from those.
		for (int ii = 0; ii < 4; ii++){
			omgeving[i].gameObject.GetComponent<omgevingValues>().connectedTo2[ii] = newRoad[i].gameObject.GetComponent<omgevingValues>().connectedTo2[ii];
		}
	}

	/// <summary>
	/// Shape 0 leaves the material and tag untouched. Other shapes use texture index shape - 1.
	/// Scenery type 0 (city) uses the normal set, 1 the desert set and 2 the grass set.
	/// </summary>
	void giveTexture(GameObject road){


		int sh = road.GetComponent<omgevingValues>().shape;
		
		if (sh != 0){


		// The three checks are independent, so the last true flag would win; switchOmgeving keeps
		// only one set. City roads get the same grass tag as land roads, and sh must not exceed
		// the texture array length.
		if (omgevingSoort[0]) {
			road.renderer.material.mainTexture = texNormal[sh-1];
			road.tag = "grass";
		}

		if (omgevingSoort[1]) {
			road.renderer.material.mainTexture = texDessert[sh-1];
			road.tag = "sand";
		}

		if (omgevingSoort[2]) {
			road.renderer.material.mainTexture = texGrass[sh-1];
			road.tag = "grass";
		}

		}
	}

    /// <summary>
    /// Activates and returns the first inactive coin; the caller only sets the position.
    /// </summary>
    Transform getMunt(){
        for (int i = 0; i < munt.Length; i++){
            if (!munt[i].gameObject.activeInHierarchy)
            {
                munt[i].gameObject.SetActive(true);
                return munt[i];
            }
        }
        return null;
    }

	Transform pickRandomRoad(int tries){
		// Draws a random candidate and checks it against every existing neighbour; a rejected
		// candidate leads to a recursive call with tries + 1, so tries counts rejections.
		Transform theNext = null;

		if(gameStarted == false){
			int rr = Random.Range(0, wegdeelStart.Length);
			theNext = wegdeelStart[rr];
		}else{
			int rr = Random.Range(0, wegdeel.Length);
			theNext = wegdeel[rr];
		}

		// tryAgain stays true while the candidate is acceptable; any failed check clears it.
		bool tryAgain = true;

		// A piece already placed on another tile is rejected.
		if(theNext.gameObject.GetComponent<omgevingValues>().notAvailable){
			tryAgain = false;
		}

        // Each neighbour's side facing this tile must equal the candidate's opposite side: left
        // [1] with [3], right [3] with [1], up [2] with [0], down [0] with [2]. E.g. left value 1
        // against candidate [3] = 0 rejects.
        if (omgevingLeft && tryAgain)
        {
			int w = omgevingLeft.gameObject.GetComponent<omgevingValues>().connectedTo2[1];
			
			// After more than 100 rejections a neighbour value of 2 is compared as 0, so
			// candidates with 0 on that side can match.
			if(tries > 100){
				if(w == 2){
					w = 0;
				}
			}

			if(w != theNext.gameObject.GetComponent<omgevingValues>().connectedTo2[3]){
				tryAgain = false;
			}

			// A neighbour value of 2 also lets the scenery switch once switchTime has passed, on
			// every attempt that reaches this check.
			if(w == 2){
				checkToSwitchOmgeving();
			}
        }

        // Once a check fails, the remaining neighbours, including their switch checks, are skipped
        // through the tryAgain condition.
        if (omgevingRight && tryAgain)
        {
			int w = omgevingRight.gameObject.GetComponent<omgevingValues>().connectedTo2[3];
			
			if(tries > 100){
				if(w == 2){
					w = 0;
				}
			}

			if(w != theNext.gameObject.GetComponent<omgevingValues>().connectedTo2[1]){
				tryAgain = false;
			}

			if(w == 2){
				checkToSwitchOmgeving();
			}
        }

        if (omgevingUp && tryAgain)
        {
			int w = omgevingUp.gameObject.GetComponent<omgevingValues>().connectedTo2[2];
			
			if(tries > 100){
				if(w == 2){
					w = 0;
				}
			}

			if(w != theNext.gameObject.GetComponent<omgevingValues>().connectedTo2[0]){
				tryAgain = false;
			}

			if(w == 2){
				checkToSwitchOmgeving();
			}
        }

        if (omgevingDown && tryAgain)
        {
			int w = omgevingDown.gameObject.GetComponent<omgevingValues>().connectedTo2[0];
			
			if(tries > 100){
				if(w == 2){
					w = 0;
				}
			}

			if(w != theNext.gameObject.GetComponent<omgevingValues>().connectedTo2[2]){
				tryAgain = false;
			}

			if(w == 2){
				checkToSwitchOmgeving();
			}
        }



		if(!tryAgain){		

			return pickRandomRoad(tries+1);
		}

		return theNext;
		



	}

	Transform findOmgeving(Transform deOmgeving, char richting){
		// Returns the first of the nine tiles on the requested side within 60 units along that
		// axis and at exactly the same coordinate on the other axis, or null. E.g. with centres
		// 51.2 apart the adjacent tile is found, while one 102.4 away is outside the window.
		Transform theOmgeving = null;

        float xx = deOmgeving.transform.position.x;
        float zz = deOmgeving.transform.position.z;

		// 'l' and 'r' search along x, 'd' and 'u' along z; any other char prints a message and
		// returns null.
		switch (richting) {
		case 'l':
            for (int i = 0; i < 9 && theOmgeving == null; i++)
            {
                if (omgeving[i].transform.position.x < xx)
                {
                    if (omgeving[i].transform.position.x > xx - 60)
                    {
                        if (omgeving[i].transform.position.z == zz)
                        {
                            if (omgeving[i] != deOmgeving)
                            {
								theOmgeving = omgeving[i];
                            }
                        }
                    }
                }
            }
			break;
		case 'r':

            for (int i = 0; i < 9 && theOmgeving == null; i++)
            {
                if (omgeving[i].transform.position.x > xx)
                {
                    if (omgeving[i].transform.position.x < xx + 60)
                    {
                        if (omgeving[i].transform.position.z == zz)
                        {
                            if (omgeving[i] != deOmgeving)
                            {
								theOmgeving = omgeving[i];
                            }
                        }
                    }
                }
            }

			break;
        case 'd':
            for (int i = 0; i < 9 && theOmgeving == null; i++)
            {
                if (omgeving[i].transform.position.z < zz)
                {
                    if (omgeving[i].transform.position.z > zz - 60)
                    {
                        if (omgeving[i].transform.position.x == xx)
                        {
                            if (omgeving[i] != deOmgeving)
                            {
								theOmgeving = omgeving[i];
                            }
                        }
                    }
                }
            }
            break;
        case 'u':
            for (int i = 0; i < 9 && theOmgeving == null; i++)
            {
                if (omgeving[i].transform.position.z > zz)
                {
                    if (omgeving[i].transform.position.z < zz + 60)
                    {
                        if (omgeving[i].transform.position.x == xx)
                        {
                            if (omgeving[i] != deOmgeving)
                            {
								theOmgeving = omgeving[i];
                            }
                        }
                    }
                }
            }
            break;
		default:
			print("Incorrect value passed trough");
			break;
		}

		return theOmgeving;
	}


	IEnumerator buildOmgeving(Transform deOmgeving, int p){

		// Works on a copy so that cells consumed by 2x2 buildings are not cleared in the road
		// piece's own bouwGrond.
		bool[,] kopie = new bool[8,8];
		for (int i = 0; i < 8; i++) {
			for (int j = 0; j < 8; j++) {
				kopie[i,j] = deOmgeving.gameObject.GetComponent<omgevingValues>().bouwGrond[i,j];
			}
		}

		for (int i = 0; i < 8; i++) {
			for (int j = 0; j < 8; j++) {
				if(kopie[i,j]){

					// Cycles through the pre-drawn list, wrapping to 0 after the last entry.
					int random = randomLijst[randomNr];
					randomNr++;
					if (randomNr > randomLijst.Count - 1){
						randomNr = 0;
					}

					int maat = 0;
					int rotation = 0;
					
					float xExtra = 0;
					float zExtra = 0;

					bool hoek = false;
					bool recht = false;

					// Bounds 1..5 keep i+2, j+2, i-1 and j-1 inside 0..7; random < 5 gives a
					// 5-in-20 chance when the 2x2 block is buildable.
					if(i < 6 && j < 6 && i > 0 && j > 0 && random < 5 && kopie[i+1,j] && kopie[i,j+1] && kopie[i+1,j+1]){
						maat = 4;

						// In the desert, draws 0..2 fall back to a single, leaving 2 of the 5
						// chances as 2x2.
						if(omgevingSoort[1] && random < 3){
							maat = 1;
						}

						// Orientation follows the first open side: j+2 gives -90 with z -6.4, j-1
						// gives 90 with x +6.4, i+2 gives 0 with no offset, i-1 gives 180 with
						// both offsets; with no open side it becomes a single.
						if(!kopie[i, j+2] && maat == 4){
							rotation = -90;
							zExtra = -6.4f;
						}else if(!kopie[i, j-1] && maat == 4){
							rotation = 90;
							xExtra = 6.4f;
						}else if(!kopie[i+2, j] && maat == 4){

						}else if(!kopie[i-1, j] && maat == 4){
							rotation = 180;
							xExtra = 6.4f;
							zExtra = -6.4f;
						}else{
							maat = 1;
						}

						// Consumes the other three cells; they come later in the scan, so they are
						// skipped when reached.
						if(maat == 4){
							kopie[i+1, j] = false;
							kopie[i, j+1] = false;
							kopie[i+1, j+1] = false;
						}
					}else if(	i > 0 &&
					            i < 7 &&
					            j > 0 &&
					            j < 7){

						// Inner cells become corner (hoek) or straight (recht) by their
						// non-buildable neighbours: two open orthogonal sides, then an open
						// diagonal between buildable sides, then one open side between buildable
						// flanks. With all other neighbours buildable, (3,3) with (4,3) and (3,4)
						// open is a corner at 0; with only (4,3) open it is straight at -90.
						if(!kopie[i+1, j] && !kopie[i, j+1]){
							hoek = true;

						}else if(!kopie[i+1, j] && !kopie[i, j-1]){
							hoek = true;
							rotation = 90;

						}else if(!kopie[i-1, j] && !kopie[i, j+1]){
							hoek = true;
							rotation = -90;

						}else if(!kopie[i-1, j] && !kopie[i, j-1]){
							hoek = true;
							rotation = 180;

						}else if(!kopie[i+1, j+1] && kopie[i+1, j] && kopie[i, j+1]){
							hoek = true;
							rotation = 180;
						}else if(!kopie[i+1, j-1] && kopie[i+1, j] && kopie[i, j-1]){
							hoek = true;
							rotation = -90;
						}else if(!kopie[i-1, j+1] && kopie[i-1, j] && kopie[i, j+1]){
							hoek = true;
							rotation = 90;
						}else if(!kopie[i-1, j-1] && kopie[i-1, j] && kopie[i, j-1]){
							hoek = true;
							rotation = 0;
						}else if(!kopie[i+1, j] && kopie[i, j-1] && kopie[i, j+1]){
							recht = true;
							rotation = -90;
						}else if(!kopie[i-1, j] && kopie[i, j+1] && kopie[i, j-1]){
							recht = true;
							rotation = 90;
						}else if(!kopie[i, j+1] && kopie[i-1, j] && kopie[i+1, j]){
							recht = true;
							rotation = 180;
						}else if(!kopie[i, j-1] && kopie[i+1, j] && kopie[i-1, j]){
							recht = true;
							rotation = 0;
						}

						maat = 1;
					}else if(i == 0 && 								j > 0 && 								j < 7){

						if(!kopie[i, j+1] && !kopie[i+1, j+1]){
							recht = true;
							rotation = 180;
						}else if(!kopie[i, j-1] && !kopie[i+1, j-1]){
							recht = true;
						}

						maat = 1;
					
					}else if(i == 7 && 								j > 0 && 								j < 7){
						if(!kopie[i, j+1] && !kopie[i-1, j+1]){
							recht = true;
							rotation = 180;
						}else if(!kopie[i, j-1] && !kopie[i-1, j-1]){
							recht = true;
						}
						
						maat = 1;

					}else if(j == 0 && i > 0 && i < 7){

						if(!kopie[i+1, j] && !kopie[i+1, j+1]){
							recht = true;
							rotation = -90;
						}else if(!kopie[i-1, j] && !kopie[i-1, j+1]){
							recht = true;
							rotation = 90;
						}
						
						maat = 1;
						
					}else if(j == 7 && i > 0 && i < 7){

						if(!kopie[i-1, j] && !kopie[i-1, j-1]){
							recht = true;
							rotation = -90;
						}else if(!kopie[i+1, j] && !kopie[i+1, j-1]){
							recht = true;
							rotation = 90;
						}
						
						maat = 1;

					}else if(	i > 0 &&
					        i < 7 &&
					        j > 0 &&
					        j < 7){

						if(!kopie[i+1, j]){
							recht = true;
						}else if(!kopie[i-1, j]){
							recht = true;
							rotation = 90;
						}else if(!kopie[i, j+1]){
							recht = true;
							rotation = -90;
						}else if(!kopie[i, j-1]){
							recht = true;
							rotation = 180;
						}
						
						maat = 1;
					}else{
						// The four grid corners always get a plain single.
						maat = 1;
					}

					// omgevingSoort is read per building, so a switch during a spread-out build
					// changes the style of the rest of this tile.
					if(maat > 0){
						if(omgevingSoort[0]){
							zetGebouwNeerStad(i, j, deOmgeving, p, maat, rotation, xExtra, zExtra, hoek, recht);
						}else if(omgevingSoort[1]){
							zetGebouwNeerWoestijn(i, j, deOmgeving, p, maat, rotation, xExtra, zExtra, hoek, recht);
						}else if(omgevingSoort[2]){
							zetGebouwNeerLand(i, j, deOmgeving, p, maat, rotation, xExtra, zExtra, hoek, recht);
						}
						
						// One frame per placed building, so a tile can take up to 64 frames to
						// fill.
						if(canYield){
							yield return new WaitForEndOfFrame();
						}
					}
				}
			}
		}
	}
	
	IEnumerator removeOmgevingOld(int p){
		// The old buildings are deactivated one per frame, which makes them free again for the
		// pool searches.
		List<GameObject> temp = new List<GameObject>();

		for (int i = 0; i < gebruikteGebouwen[p].Count; i++) {
			temp.Add(gebruikteGebouwen[p][i]);
		}

		gebruikteGebouwen[p].Clear();

		for (int i = 0; i < temp.Count; i++) {
			temp[i].SetActive(false);
			yield return new WaitForEndOfFrame();
		}

	}

	void zetGebouwNeerWoestijn(int i, int j, Transform deOmgeving, int p, int grootte, int rotation, float xExtra, float zExtra, bool hoek, bool recht){
		Vector3 nieuwePos;
		
		// Cell (i, j) maps to a 6.4-unit grid centred on the tile, x rising with j and z falling
		// with i; e.g. j = 0 gives x offset -22.4 and i = 0 gives z offset +22.4, before xExtra
		// and zExtra.
		nieuwePos = new Vector3(deOmgeving.transform.position.x+
		                        (3.2f)+
		                        ((j-4)*6.4f) +
		                        xExtra,
		                        deOmgeving.transform.position.y,
		                        deOmgeving.transform.position.z-
		                        (3.2f)-
		                        ((i-4)*6.4f)+
		                        zExtra);

		// Takes the first inactive pool entry; desert singles keep their current rotation, and
		// hoek and recht are not used here.
		if(grootte == 1){
			for (int a = 0; a < gebouwen1Woestijn.Count ; a++) {
				if(!gebouwen1Woestijn[a].activeInHierarchy){
					gebouwen1Woestijn[a].transform.position = nieuwePos;
					gebouwen1Woestijn[a].SetActive(true);
					gebruikteGebouwen[p].Add(gebouwen1Woestijn[a]);
					break;
				}
			}
		}else if(grootte == 4){
			
			for (int a = 0; a < gebouwen4Woestijn.Count ; a++) {
				if(!gebouwen4Woestijn[a].activeInHierarchy){
					gebouwen4Woestijn[a].transform.position = nieuwePos;
					gebouwen4Woestijn[a].transform.eulerAngles = new Vector3(0, rotation, 0);
					gebouwen4Woestijn[a].SetActive(true);
					gebruikteGebouwen[p].Add(gebouwen4Woestijn[a]);
					break;
				}
			}
		}
	}

	void zetGebouwNeerLand(int i, int j, Transform deOmgeving, int p, int grootte, int rotation, float xExtra, float zExtra, bool hoek, bool recht){
		Vector3 nieuwePos;
		
		nieuwePos = new Vector3(deOmgeving.transform.position.x+
		                        (3.2f)+
		                        ((j-4)*6.4f) +
		                        xExtra,
		                        deOmgeving.transform.position.y,
		                        deOmgeving.transform.position.z-
		                        (3.2f)-
		                        ((i-4)*6.4f)+
		                        zExtra);
		
		// Same placement as the desert version, drawing from the land pools.
		if(grootte == 1){
			for (int a = 0; a < gebouwen1Land.Count ; a++) {
				if(!gebouwen1Land[a].activeInHierarchy){
					gebouwen1Land[a].transform.position = nieuwePos;
					gebouwen1Land[a].SetActive(true);
					gebruikteGebouwen[p].Add(gebouwen1Land[a]);
					break;
				}
			}
		}else if(grootte == 4){
			
			for (int a = 0; a < gebouwen4Land.Count ; a++) {
				if(!gebouwen4Land[a].activeInHierarchy){
					gebouwen4Land[a].transform.position = nieuwePos;
					gebouwen4Land[a].transform.eulerAngles = new Vector3(0, rotation, 0);
					gebouwen4Land[a].SetActive(true);
					gebruikteGebouwen[p].Add(gebouwen4Land[a]);
					break;
				}
			}
		}
	}

	void zetGebouwNeerStad(int i, int j, Transform deOmgeving, int p, int grootte, int rotation, float xExtra, float zExtra, bool hoek, bool recht){
		Vector3 nieuwePos;
		
		nieuwePos = new Vector3(deOmgeving.transform.position.x+
		                        (3.2f)+
		                        ((j-4)*6.4f) +
		                        xExtra,
		                        deOmgeving.transform.position.y,
		                        deOmgeving.transform.position.z-
		                        (3.2f)-
		                        ((i-4)*6.4f)+
		                        zExtra);
		
		if(grootte == 1){
			// Singles go to the plain, corner or straight pool by hoek and recht; only corner and
			// straight pieces are rotated.
			if(!hoek && !recht){
				for (int a = 0; a < gebouwen1.Count ; a++) {
					if(!gebouwen1[a].activeInHierarchy){
						gebouwen1[a].transform.position = nieuwePos;
						gebouwen1[a].SetActive(true);
						gebruikteGebouwen[p].Add(gebouwen1[a]);
						break;
					}
				}
			}else if(!recht){
				for (int a = 0; a < gebouwenhoek1.Count ; a++) {
					if(!gebouwenhoek1[a].activeInHierarchy){
						gebouwenhoek1[a].transform.position = nieuwePos;
						gebouwenhoek1[a].transform.eulerAngles = new Vector3(0, rotation, 0);
						gebouwenhoek1[a].SetActive(true);
						gebruikteGebouwen[p].Add(gebouwenhoek1[a]);
						break;
					}
				}
			}else{
				for (int a = 0; a < gebouwenrecht1.Count ; a++) {
					if(!gebouwenrecht1[a].activeInHierarchy){
						gebouwenrecht1[a].transform.position = nieuwePos;
						gebouwenrecht1[a].transform.eulerAngles = new Vector3(0, rotation, 0);
						gebouwenrecht1[a].SetActive(true);
						gebruikteGebouwen[p].Add(gebouwenrecht1[a]);
						break;
					}
				}
			}
		}else if(grootte == 4){

			// The search starts at building4Nr, so free entries before it are not examined in this
			// call.
			for (int a = building4Nr; a < gebouwen4.Count ; a++) {
				if(!gebouwen4[a].activeInHierarchy){
					gebouwen4[a].transform.position = nieuwePos;
					gebouwen4[a].transform.eulerAngles = new Vector3(0, rotation, 0);
					gebouwen4[a].SetActive(true);
					gebruikteGebouwen[p].Add(gebouwen4[a]);
					break;
				}
			}
			
			// building4Nr moves on to the next entry and is set back to 0 once it has passed the
			// last index.
			building4Nr++;
			if(building4Nr > gebouwen4.Count -1){
				building4Nr = 0;
			}

		}
	}
}
