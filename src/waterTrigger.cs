/*
 * A water trigger that ends the game when an object tagged carTrigger enters it. Start looks up
 * the camera, sounds, particles and managers by tag. On entry, performWaterActions moves the
 * splash and bubble particles to the entering object and plays them, plays both sounds and stops
 * the camera. The GUI then shows the "wasted" game over, and the environment manager's gameOver
 * flag is set.
 */
using UnityEngine;

public class waterTrigger : MonoBehaviour {
	
	public GameObject mainCamera;
	
	public GameObject waterSound;
	
	public GameObject bubbleSound;
	
	public GameObject waterParticles;
	public GameObject bubbleParticles;
	
	public GameObject mainGui;
	
	public GameObject omgevingsManager;
	
	void Start () {
		// These lookups replace anything assigned to the public fields in the Inspector.
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		waterSound = GameObject.FindGameObjectWithTag("waterSound");
		bubbleSound = GameObject.FindGameObjectWithTag("bubbleSound");
		
		waterParticles = GameObject.FindGameObjectWithTag("waterParticles");
		bubbleParticles = GameObject.FindGameObjectWithTag("bubbleParticles");
		
		mainGui = GameObject.FindGameObjectWithTag("mainGui");
		
		omgevingsManager = GameObject.FindGameObjectWithTag("omgevingsManager");
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "carTrigger") {
			performWaterActions(other);
			mainGui.GetComponent<GUIScript>().gameOver("wasted");
			omgevingsManager.GetComponent<omgevingManager>().gameOver = true;
		}
	}
	
	void performWaterActions(Collider other) {
		// particles
		waterParticles.transform.position = other.transform.position;
		waterParticles.particleSystem.Play();
		
		bubbleParticles.transform.position = other.transform.position;
		bubbleParticles.particleSystem.Play();

		// sounds
		waterSound.audio.Play();
		bubbleSound.audio.Play();

		// stop the camera
		mainCamera.GetComponent<cameraScript>().stopMovement();
		
		print("valt in water");
	}
}
