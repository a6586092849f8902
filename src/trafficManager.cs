/*
 * Keeps a pool of trafficAmount randomly chosen vehicle prefabs, created inactive in Start, and
 * places cars by activating the first inactive ones it finds. placeStartTraffic fills the opening
 * road. The public placeTraffic coroutine takes a road tile: before gameStarted it only calls
 * placeStartTraffic, and afterwards it adds two cars per connected side while fewer than
 * amountToBeActive are active. Nothing in this class deactivates a car, so a pooled car is reused
 * only after it becomes inactive again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class trafficManager : MonoBehaviour {

    /// <summary>
    /// Pool size, fixed in Start. Once every pooled car is active, the placement searches find
    /// nothing and place nothing.
    /// </summary>
    public int trafficAmount = 50;
    List<GameObject> trafficList;
    public GameObject[] traffc;
    /// <summary>
    /// Cap read by placeTraffic before it places a tile's cars.
    /// </summary>
    public int amountToBeActive = 15;
    /// <summary>
    /// Needs at least four entries. Entries 0 and 1 are lanes for the one-time opening cars;
    /// entries 2 and 3 give x, y and rotation for cars placed on every placeStartTraffic call.
    /// </summary>
    public Transform[] startSpawnLanes;
    public bool gameStarted;
    public GameObject[] latest;
    /// <summary>
    /// Set after the first placeStartTraffic call, so cars on lanes 0 and 1 are placed only once.
    /// </summary>
    bool rightSpawned;
    public Transform startPos;
	// Use this for initialization
	void Start () {
        trafficList = new List<GameObject>();
        for (int i = 0; i < trafficAmount; i++)
        {
            // Integer Random.Range excludes the upper bound, so any index from 0 to traffc.Length
            // - 1 can be picked. traffc must not be empty.
            int id = Random.Range(0, traffc.Length);
            GameObject obj = (GameObject)Instantiate(traffc[id]);
            // Created inactive so the whole pool starts out available to the placement searches.
            obj.SetActive(false);
            trafficList.Add(obj);
        }
        placeStartTraffic(startPos);
	}
    void placeStartTraffic(Transform roadPosition)
    {
        
        if (!rightSpawned)
        {
            // The outer loop picks lane 0 or 1 and the middle loop places two cars per lane. The
            // inner search takes the first inactive car and breaks, so each (i, j) pair uses at
            // most one car.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    for (int k = 0; k < trafficList.Count; k++)
                    {
                        if (!trafficList[k].activeInHierarchy)
                        {
                            trafficList[k].transform.position = startSpawnLanes[i].position;
                            // Lowered 0.4 and moved along world z by j × 45 plus 10..19. For
                            // example, the second car in a lane lands 55 to 64 ahead of the lane
                            // point.
                            trafficList[k].transform.position += new Vector3(0, -0.4f, j * 45 + Random.Range(10, 20));
                            trafficList[k].transform.eulerAngles = startSpawnLanes[i].eulerAngles;
                            trafficList[k].SetActive(true);
                            if (i == 1)
                            {
                                // Only lane 1 cars get a starting velocity: 8 units per second
                                // along this manager's forward axis, not the car's.
                                trafficList[k].GetComponent<Rigidbody>().velocity = transform.forward * 8;
                            }
                            break;
                        }
                    }
                }
            }
            rightSpawned = true;
        }
        Debug.Log("place traffic");
        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                for (int k = 0; k < trafficList.Count; k++)
                {
                    if (!trafficList[k].activeInHierarchy)
                    {
                        // Lanes 2 and 3 supply x and y, but z comes from roadPosition, so these
                        // cars are placed beside whichever road piece is passed in.
                        trafficList[k].transform.position = new Vector3(startSpawnLanes[i+2].position.x,startSpawnLanes[i+2].position.y, roadPosition.position.z);
                        // Offset is j × 45 + (-20..19) - 30. The first car lands 50 to 11 behind
                        // the road position, the second 5 behind to 34 ahead.
                        trafficList[k].transform.position += new Vector3(0, -0.4f, j * 45 + Random.Range(-20, 20)-30);
                        trafficList[k].transform.eulerAngles = startSpawnLanes[i+2].eulerAngles;
                        trafficList[k].SetActive(true);
                        break;
                    }
                }
            }
        }
    }
    int next(int current)
    {
        // Steps through 0..4, wrapping 4 back to 0.
        if (current == 4)
        {
            return 0;
        }
        else
        {
            return current + 1;
        }

    }
    Vector3 startSpawn()
    {
        Vector3 value = new Vector3(0, 0, 0);
        return value;
    }
    public IEnumerator placeTraffic(Transform roadPosition)
    {
        // Before the game starts this branch never yields, so all placement happens inside the
        // StartCoroutine call.
        if (!gameStarted)
        {
            placeStartTraffic(roadPosition);
        }
        else
        {

            // After 0.3 s the active count is read once and not rechecked between cars. One call
            // can therefore add up to eight cars; 14 of 15 active with four connected sides ends
            // at 22.
            yield return new WaitForSeconds(.3f);
            if (amountToBeActive > checkActive())
            {

                // The tile's omgevingValues must have at least four connectedTo entries, which
                // choose the sides that get traffic. Side 0 faces 0° with cars at x +2 and +4.35,
                // 12..19 ahead in z. Side 1 faces 90° at z -2 and -4.35. Sides 2 and 3 mirror
                // these at 180° and 270°.
                if (roadPosition.gameObject.GetComponent<omgevingValues>().connectedTo[0])
                {
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(2, 0.3f, Random.Range(12, 20));
                            trafficList[i].transform.eulerAngles = new Vector3(0, 0, 0);
                            trafficList[i].SetActive(true);
                            // Waiting two frames after each activation spreads one tile's
                            // placements over several frames.
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(4.35f, 0.3f, Random.Range(12, 20));
                            trafficList[i].transform.eulerAngles = new Vector3(0, 0, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                }
                if (roadPosition.gameObject.GetComponent<omgevingValues>().connectedTo[1])
                {
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(Random.Range(12, 20), 0.3f, -2);
                            trafficList[i].transform.eulerAngles = new Vector3(0, 90, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(Random.Range(12, 20), 0.3f, -4.35f);
                            trafficList[i].transform.eulerAngles = new Vector3(0, 90, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                }
                if (roadPosition.gameObject.GetComponent<omgevingValues>().connectedTo[2])
                {
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(-2, 0.3f, Random.Range(-12, -20));
                            trafficList[i].transform.eulerAngles = new Vector3(0, 180, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(-4.35f, 0.3f, Random.Range(-12, -20));
                            trafficList[i].transform.eulerAngles = new Vector3(0, 180, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                }
                if (roadPosition.gameObject.GetComponent<omgevingValues>().connectedTo[3])
                {
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(Random.Range(-12, -20), 0.3f, 2);
                            trafficList[i].transform.eulerAngles = new Vector3(0, 270, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                    for (int i = 0; i < trafficList.Count; i++)
                    {
                        if (!trafficList[i].activeInHierarchy)
                        {
                            trafficList[i].transform.position = roadPosition.position;
                            trafficList[i].transform.position += new Vector3(Random.Range(-12, -20), 0.3f, 4.35f);
                            trafficList[i].transform.eulerAngles = new Vector3(0, 270, 0);
                            trafficList[i].SetActive(true);
                            yield return new WaitForEndOfFrame();
                            yield return new WaitForEndOfFrame();
                            break;
                        }
                    }
                }
            }
        }

    }
    int checkActive()
    {
        // Linear scan of the pool counting cars active in the hierarchy; placeTraffic compares
        // this count with amountToBeActive.
        int amount = 0;
        for (int i = 0; i < trafficList.Count; i++)
        {
            if (trafficList[i].activeInHierarchy)
            {
                amount++;
            }
        }
        return amount;
    }
    Vector3 spawnPoint()
    {
        Vector3 value = new Vector3(0, 0, 0);

        return value;
    }
}
