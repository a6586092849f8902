using UnityEngine;

public class destroyParticles : MonoBehaviour {		// script that destroys the gameObject after its particle system has stopped emitting
	
	void Start () {
	}
	
	void Update () {
		// Removes the effect object once no particles remain, so finished one-shot effects don't
		// pile up.
		if(!gameObject.particleSystem.IsAlive()) {	// if it's not alive anymore, destroy it
			Destroy(gameObject);
		}
	}
}
