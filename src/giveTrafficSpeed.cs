/*
 * Drives a pooled traffic car. Each time it is enabled, it is pushed forward at 6 units per
 * second. Once a second it checks the car tagged mainCar, and if this car is more than 100 units
 * away or has fallen below y = -5, it is frozen, stopped and deactivated. Any collision frees it
 * to tumble.
 */
using UnityEngine;

public class giveTrafficSpeed : MonoBehaviour {
    
    public Transform mainCar;
    
    void Start () {
        // check ever 1 second if car is too far away
        Invoke("checkDistance", 1);
        // Assigning this after the Invoke above is fine because the first check only runs one
        // second later.
        mainCar = GameObject.FindGameObjectWithTag("mainCar").transform;
    }

    void OnEnable () {
        gameObject.GetComponent<Rigidbody>().velocity = transform.forward * 6;
    }

    // check if traffic cars are close, if not --> disable them
    void checkDistance() {
        // Rescheduling before the checks keeps the once-per-second polling going whichever branch
        // runs.
        Invoke("checkDistance", 1);
        
        if(Vector3.Distance(mainCar.position, transform.position) > 100) {
            disableCar();
        }
		
		else if(transform.position.y < -5) {
			disableCar();
		}
    }
    
    void disableCar() {
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        gameObject.rigidbody.velocity = Vector3.zero;
        gameObject.SetActive(false);
    }
    
    void OnCollisionEnter(Collision collision) {
        // Clearing every constraint lets a hit car move and rotate freely on all axes.
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }
}
