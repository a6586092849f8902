/*
 * Each time it is enabled, finds the object tagged eventManager and, only if its game has started,
 * spawns a police car at the position and rotation of policeCarTarget.
 */
using UnityEngine;

public class roadSideScript : MonoBehaviour {
	
	public Transform policeCarPrefab;
	
	[HideInInspector]
	public Transform policeCar;
	public Transform policeCarTarget;
	
	public GameObject eventManager;
	
	void Start () {
		
	}
	
	void OnEnable() {
		eventManager = GameObject.FindGameObjectWithTag("eventManager");
		
		if(eventManager.GetComponent<eventManager>().gameStarted) {
			// policecarTarget
			policeCar = Instantiate(policeCarPrefab, policeCarTarget.position, policeCarTarget.rotation) as Transform;
		}
	}
}
