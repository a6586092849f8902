/*
 * Spins its object about the Y axis at 20 degrees per second.
 */
using UnityEngine;

public class turnCar : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		transform.Rotate(0, 20*Time.deltaTime, 0);
	}
}
