/*
 * Starts the GPGSUnityPlugin on Awake and keeps this object alive across scene loads.
 */
using UnityEngine;

public class startGPGS : MonoBehaviour {
	void Awake(){
		GPGSUnityPlugin.StartPlay(true);
		DontDestroyOnLoad(transform.gameObject);
	}
}
