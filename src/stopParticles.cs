using UnityEngine;

public class stopParticles : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// settings is 1 only in the low-resolution mode written by settingsManager.
		if(PlayerPrefs.GetInt("settings") == 1) {
			gameObject.particleSystem.enableEmission = false;
		}
	}
}
