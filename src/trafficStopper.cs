/*
 * Releases every Rigidbody constraint on a traffic car entering this trigger.
 */
using UnityEngine;

public class trafficStopper : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "_trafficCar") {
			other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
	}
}
