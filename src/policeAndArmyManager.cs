/*
 * Keeps police and army pursuers around the player's car at a strength set by the GUI's star
 * count. Start finds the GUI object, fills pools of inactive ground vehicles and roadblocks, then
 * calls checkValues, which calls itself again every two seconds. Each pass turns the star level
 * into target counts and adds only the shortfall against active objects with each kind's tag:
 * ground units come from the pools, helicopters are new instances. Spawn points circle four
 * corners of the car, and roadblocks appear only when another script calls addRoadBlock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class policeAndArmyManager : MonoBehaviour
{
    /// <summary>
    /// Every spawn point is measured from this transform's localPosition, so it must be set before
    /// the first checkValues pass.
    /// </summary>
    public Transform mainCar;
    /// <summary>
    /// Sign pair for the next spawn corner; getSpawnPoint flips one sign per call, so the state
    /// carries over from one spawn to the next.
    /// </summary>
    private int xDir = 1;
    private int zDir = 1;

    //car prefabs
    public GameObject police;
    public GameObject policeHeli;
    public GameObject swat;
    public GameObject armyJeep;
    public GameObject armyHeli;
    public GameObject tank;
    public GameObject roadBlockPolice;
    public GameObject roadBlockSwat;
    public GameObject roadBlockJeep;
    public GameObject roadBlockTank;
    //lists with cars that are in the game
    private List<GameObject> policeList;
    private List<GameObject> swatList;
    private List<GameObject> jeepList;
    private List<GameObject> tankList;
    private List<GameObject> blockPoliceList;
    private List<GameObject> blockSwatList;
    private List<GameObject> blockJeepList;
    private List<GameObject> blockTankList;
    //maximum amount of cars in the game
    public int policeMax;
    public int swatMax;
    public int jeepMax;
    public int tankMax;
    public int blockPoliceMax;
    public int blockSwatMax;
    public int blockJeepMax;
    public int blockTankMax;
    //amount level bases ( police / 2stars )
    public int policeAmount;
    public int policeHeliAmount;
    public int swatAmount;
    public int armyJeepAmount;
    public int armyHeliAmount;
    public int tankAmount;
    //ammount level based roadblocks ( police roadblock ( 3 star ) )
    public int blockPoliceAmount;
    public int blockSwatAmount;
    public int blockJeepAmount;
    public int blockTankAmount;

    //gui
    public GameObject GuiObject;

    void Start()
    {
        // Must run before checkValues, which reads GUIScript from this object; any value set in
        // the inspector is replaced.
        GuiObject = GameObject.FindGameObjectWithTag("mainGui");
        //fill the prefab lists with the whole list for caching purposes
        cacheVehicles();
        // Runs after cacheVehicles because the coroutines it starts index the pools.
        checkValues();//start asking for police or army vehicles
    }

    /// <summary>
    /// Creates the Max count of inactive copies of each prefab. A Max of zero or below leaves that
    /// list empty, and every request of that kind then places nothing.
    /// </summary>
    void cacheVehicles()
    {
        policeList = new List<GameObject>();
        swatList = new List<GameObject>();
        jeepList = new List<GameObject>();
        tankList = new List<GameObject>();
        blockPoliceList = new List<GameObject>();
        blockSwatList = new List<GameObject>();
        blockJeepList = new List<GameObject>();
        blockTankList = new List<GameObject>();

        for (int i = 0; i < policeMax; i++)
        {
            GameObject police1 = (GameObject)Instantiate(police);
            police1.SetActive(false);
            policeList.Add(police1);
        }

        for (int i = 0; i < swatMax; i++)
        {
            GameObject swat1 = (GameObject)Instantiate(swat);
            swat1.SetActive(false);
            swatList.Add(swat1);
        }

        for (int i = 0; i < jeepMax; i++)
        {
            GameObject jeep1 = (GameObject)Instantiate(armyJeep);
            jeep1.SetActive(false);
            jeepList.Add(jeep1);
        }

        for (int i = 0; i < tankMax; i++)
        {
            GameObject tank1 = (GameObject)Instantiate(tank);
            tank1.SetActive(false);
            tankList.Add(tank1);
        }

        for (int i = 0; i < blockPoliceMax; i++)
        {
            GameObject block1 = (GameObject)Instantiate(roadBlockPolice);
            block1.SetActive(false);
            blockPoliceList.Add(block1);
        }

        for (int i = 0; i < blockSwatMax; i++)
        {
            GameObject block1 = (GameObject)Instantiate(roadBlockSwat);
            block1.SetActive(false);
            blockSwatList.Add(block1);
        }

        for (int i = 0; i < blockJeepMax; i++)
        {
            GameObject block1 = (GameObject)Instantiate(roadBlockJeep);
            block1.SetActive(false);
            blockJeepList.Add(block1);
        }

        for (int i = 0; i < blockTankMax; i++)
        {
            GameObject block1 = (GameObject)Instantiate(roadBlockTank);
            block1.SetActive(false);
            blockTankList.Add(block1);
        }
    }

    /// <summary>
    /// Reads the star count and sets this level's targets; a level outside 1 to 6 spawns nothing
    /// but still reschedules. New coroutines start on every pass, and each measures its shortfall
    /// once, when it starts.
    /// </summary>
    void checkValues() //level 1-6 for police / army
    {
        int level = GuiObject.GetComponent<GUIScript>().aantalSterren;
        if(level == 1)
        {
            policeAmount = 2; 
            StartCoroutine (getPoliceCarAmount(policeAmount)); //spawn 2 police cars

        }else if(level == 2)
        {
            policeAmount = 4;
            policeHeliAmount = 1; blockPoliceAmount = 1;
            getPoliceHeliAmount(policeHeliAmount);    //spawn 4 tot 5 police cars
            StartCoroutine (getPoliceCarAmount(policeAmount)); 

        } else if(level == 3)
        {
            // Level 3 does not assign policeAmount or policeHeliAmount, so after a level-2 pass it
            // keeps 4 cars and 1 helicopter.
            swatAmount = 2; blockPoliceAmount = 0; blockSwatAmount = 1;
            StartCoroutine (getSwatAmount(swatAmount));  //spawn 2 swat vehicles
            getPoliceHeliAmount(policeHeliAmount);
            StartCoroutine (getPoliceCarAmount(policeAmount));

        } else if(level == 4)
        {
            swatAmount = 4; policeAmount = 3;
            StartCoroutine (getSwatAmount (swatAmount)); //spawn 3 tot 4 swat vehicles
            getPoliceHeliAmount(policeHeliAmount);
            StartCoroutine (getPoliceCarAmount(policeAmount)); 

        } else if( level == 5)
        {
            // A zero target adds no new units but removes none either; police helicopters are
            // removed only by getArmyHeliAmount.
            policeHeliAmount = 0; swatAmount = 2; policeAmount = 0; tankAmount = 1; armyJeepAmount = 4; armyHeliAmount = 1; blockSwatAmount = 0; blockJeepAmount = 1;
            StartCoroutine (getSwatAmount (swatAmount));//spawn swat vehicles and army vehicles
            StartCoroutine (getArmyJeepAmount(armyJeepAmount));
            getArmyHeliAmount(armyHeliAmount);

        } else if (level == 6)
        {
            // swatAmount and armyHeliAmount are not assigned here, so after a level-5 pass they
            // stay at 2 and 1.
            tankAmount = 3; armyJeepAmount = 4; blockJeepAmount = 0; blockTankAmount = 1;
            StartCoroutine (getSwatAmount(swatAmount));
            StartCoroutine (getArmyJeepAmount(armyJeepAmount));
            getArmyHeliAmount(armyHeliAmount);
            StartCoroutine (getTankAmount(tankAmount));//spawn all the vehicles
        }
        // The Invoke by name keeps the loop running every 2 seconds for the object's lifetime;
        // each pass adds only the missing count, so repeated passes top the totals up rather than
        // stacking them.
        Invoke ("checkValues", 2.0f); //start over in 2 seconds
    }

    /// <summary>
    /// Activates pooled police cars until the number of active _policeCar objects reaches amount.
    /// It places one car per frame and never rechecks the count between spawns.
    /// </summary>
    private IEnumerator getPoliceCarAmount(int amount)
    {
        // FindGameObjectsWithTag finds only active objects: with amount 4 and 3 active cars, one
        // is spawned; with 5 active, amount becomes -1 and the loop never runs.
        amount -= GameObject.FindGameObjectsWithTag("_policeCar").Length; 
        for (int i = 0; i < amount; i++)
        {
            for (int j = 0; j < policeList.Count; j++)
            {
                // Takes the first inactive car; when all are active, this iteration places
                // nothing.
                if(!policeList[j].activeInHierarchy)
                {
                    // Uses the next corner from getSpawnPoint, moved 10 units toward negative z,
                    // and resets the rotation so a reused car loses its old heading.
                    policeList[j].transform.position = getSpawnPoint() + Vector3.forward * -10;
                    policeList[j].transform.eulerAngles = new Vector3(0,0,0);
                    policeList[j].SetActive(true);
                    break;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Helicopters are not pooled: each missing one is a new Instantiate, all in the same frame,
    /// each at the next corner.
    /// </summary>
    private void getPoliceHeliAmount(int amount)
    {
        amount -= GameObject.FindGameObjectsWithTag("_heliPolice").Length;
        for (int i = 0; i < amount; i++)
        {
            Instantiate(policeHeli, getSpawnPoint() + Vector3.forward * -10, Quaternion.identity);
        }
    }

    /// <summary>
    /// Same top-up pattern as getPoliceCarAmount, using the SWAT pool and the _swat tag.
    /// </summary>
    private IEnumerator getSwatAmount(int amount)
    {
        amount -= GameObject.FindGameObjectsWithTag("_swat").Length;
        for (int i = 0; i < amount; i++)
        {
            for (int j = 0; j < swatList.Count; j++)
            {
                if (!swatList[j].activeInHierarchy)
                {
                    swatList[j].transform.position = getSpawnPoint() + Vector3.forward * -10;
                    swatList[j].transform.eulerAngles = new Vector3(0, 0, 0);
                    swatList[j].SetActive(true);
                    break;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Same top-up pattern for army jeeps, tag _armyJeep.
    /// </summary>
    private IEnumerator getArmyJeepAmount(int amount)
    {
        amount -= GameObject.FindGameObjectsWithTag("_armyJeep").Length;
        for (int i = 0; i < amount; i++)
        {
            for (int j = 0; j < jeepList.Count; j++)
            {
                if (!jeepList[j].activeInHierarchy)
                {
                    jeepList[j].transform.position = getSpawnPoint() + Vector3.forward * -10;
                    jeepList[j].transform.eulerAngles = new Vector3(0, 0, 0);
                    jeepList[j].SetActive(true);
                    break;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Adds new army helicopters up to amount, then destroys one object tagged _heliPolice if one
    /// exists. Levels 5 and 6 call this on every pass, so police helicopters are removed one per 2
    /// seconds.
    /// </summary>
    private void getArmyHeliAmount(int amount)
    {
        amount -= GameObject.FindGameObjectsWithTag("_heliArmy").Length;
        for (int i = 0; i < amount; i++)
        {
            Instantiate(armyHeli, getSpawnPoint() + Vector3.forward * -10, Quaternion.identity);
        }

        if(GameObject.FindGameObjectWithTag("_heliPolice"))
            Destroy(GameObject.FindGameObjectWithTag("_heliPolice"));
    }

    /// <summary>
    /// Same top-up pattern for tanks, tag _tank.
    /// </summary>
    private IEnumerator getTankAmount(int amount)
    {
        amount -= GameObject.FindGameObjectsWithTag("_tank").Length;
        for (int i = 0; i < amount; i++)
        {
            for (int j = 0; j < tankList.Count; j++)
            {
                if (!tankList[j].activeInHierarchy)
                {
                    tankList[j].transform.position = getSpawnPoint() + Vector3.forward * -10;
                    tankList[j].transform.eulerAngles = new Vector3(0, 0, 0);
                    tankList[j].SetActive(true);
                    break;
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Places roadblocks on a road piece using the current block amounts, taking them from the
    /// police, SWAT, jeep and tank pools in that order. With rotation 0 the offset is along z by
    /// direction; any other rotation puts it along x; the block is always 1 unit up and turned to
    /// rotation about y. For example, direction -5 with rotation 90 gives road + (-5, 1, 0).
    /// Several blocks of one kind land on the same spot.
    /// </summary>
    public void addRoadBlock(Transform road, int rotation, int direction) //called by roadBlock script on a prefab
    {
        Debug.Log("add roadblock");
        for (int i = 0; i < blockPoliceAmount; i++)
        {
            for (int j = 0; j < blockPoliceList.Count; j++)
            {
                if (!blockPoliceList[j].activeInHierarchy)
                {
                    if(rotation == 0)
                    {
                        blockPoliceList[j].transform.position = road.transform.position + new Vector3(0, 1, direction);
                    } else
                    {
                        blockPoliceList[j].transform.position = road.transform.position + new Vector3( direction, 1 , 0);
                    }

                    blockPoliceList[j].transform.eulerAngles = new Vector3(0, rotation, 0);
                    blockPoliceList[j].SetActive(true);
                    break;
                }
            }
        }

        for (int i = 0; i < blockSwatAmount; i++)
        {
            for (int j = 0; j < blockSwatList.Count; j++)
            {
                if (!blockSwatList[j].activeInHierarchy)
                {
                    if (rotation == 0)
                    {
                        blockSwatList[j].transform.position = road.transform.position + new Vector3(0, 1, direction);
                    }else
                    {
                        blockSwatList[j].transform.position = road.transform.position + new Vector3(direction, 1, 0);
                    }

                    blockSwatList[j].transform.eulerAngles = new Vector3(0, rotation, 0);
                    blockSwatList[j].SetActive(true);
                    break;
                }
            }
        }

        for (int i = 0; i < blockJeepAmount; i++)
        {
            for (int j = 0; j < blockJeepList.Count; j++)
            {
                if (!blockJeepList[j].activeInHierarchy)
                {
                    if (rotation == 0)
                    {
                        blockJeepList[j].transform.position = road.transform.position + new Vector3(0, 1, direction);
                    } else 
                    {
                        blockJeepList[j].transform.position = road.transform.position + new Vector3(direction, 1, 0);
                    }

                    blockJeepList[j].transform.eulerAngles = new Vector3(0, rotation, 0);
                    blockJeepList[j].SetActive(true);
                    break;
                }
            }
        }

        for (int i = 0; i < blockTankAmount; i++)
        {
            for (int j = 0; j < blockTankList.Count; j++)
            {
                if (!blockTankList[j].activeInHierarchy)
                {
                    if (rotation == 0)
                    {
                        blockTankList[j].transform.position = road.transform.position + new Vector3(0, 1, direction);
                    } else
                    {
                        blockTankList[j].transform.position = road.transform.position + new Vector3(direction, 1, 0);
                    }

                    blockTankList[j].transform.eulerAngles = new Vector3(0, rotation, 0);
                    blockTankList[j].SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Advances the sign pair one corner per call and returns a point 20 units out in x and z from
    /// the car. Starting from (1,1), the offsets run (+20,-20), (-20,-20), (-20,+20), (+20,+20) and
    /// then repeat, so spawns in a row go round the car.
    /// </summary>
    private Vector3 getSpawnPoint()
    {
        if ((xDir == 1 && zDir == -1) || (xDir == -1 && zDir == 1))
        {
            xDir *= -1;

        } else {
            zDir *= -1;
        }
        Vector3 spawnPoint = new Vector3(mainCar.localPosition.x + (20 * xDir), mainCar.localPosition.y, mainCar.localPosition.z + (20 * zDir));
        return spawnPoint;

    }
}
