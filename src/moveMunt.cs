/*
 * Bobs a set of coins up and down and deactivates any coin more than 120 units from mainCar.
 * setMunt starts a pair of Invokes that switch muntYtarget between 0.2 and 0.65 every 0.3 s.
 * Update eases one shared height toward that value and applies it to every coin.
 */
using UnityEngine;

public class moveMunt : MonoBehaviour {

    public Transform[] munt;
    public Transform mainCar;

    float posx;
    float muntYtarget;
    float target;
	// Use this for initialization
	void Start () {
        setMunt();
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < munt.Length; i++)
        {
            target = Mathf.Lerp(target, muntYtarget, Time.deltaTime * 5);

            munt[i].transform.position = new Vector3(munt[i].transform.position.x, target, munt[i].transform.position.z);
            if (Vector3.Distance(munt[i].position, mainCar.position) > 120)
            {
                munt[i].gameObject.SetActive(false);
            }
        }
	}

    public void setMunt()
    {
        // The 0.15 is replaced at once by muntDown.
        muntYtarget = .15f;
        muntDown();
        
    }
    void muntDown()
    {
        muntYtarget = .2f;
        Invoke("muntUp", 0.3f);
    }
    void muntUp()
    {
        muntYtarget = .65f;
        Invoke("muntDown", 0.3f);
    }
}
