using UnityEngine;

public class disableRoadblock : MonoBehaviour {			// disable the roadblocks once they have dropped below the road

	void Update () {
		// Deactivated rather than destroyed, so the object can still be found and reactivated.
		if(transform.position.y < -5) {					// if it's dropped
			gameObject.SetActive(false);				// disable the gameObject
		}
	}
}
