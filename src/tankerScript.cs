/*
 * An explodable tanker truck. Its first collision with the car tagged mainCar, or with a
 * _armyJeep, _policeCar, _swat or _tank, pushes every rigidbody within radius away from it. It
 * also starts the fire and explosion particles, plays the sound and swaps in the black texture.
 * hasExploded blocks repeats until the object is enabled again, when OnEnable clears the flag,
 * restores the original texture and stops fire emission.
 */
using UnityEngine;

public class tankerScript : MonoBehaviour {
	
	public ParticleSystem explosie, fire;
	
	public Renderer truckRenderer;
	
	public Texture blackTexture;
	private Texture startTexture;
	
	private AudioSource boemSound;
	
	public float power, radius;
	
	/// <summary>
	/// OnEnable runs before Start on the first activation, so this flag keeps it from restoring
	/// startTexture before Start has captured it.
	/// </summary>
	private bool isStarted;
	private bool hasExploded = false;
	
	void Start () {
		startTexture = truckRenderer.material.mainTexture;
		boemSound = GameObject.FindGameObjectWithTag("boemSound").audio;
		
		isStarted = true;
	}
	
	void OnEnable() {
		hasExploded = false;
		
		if(isStarted) {
			truckRenderer.material.mainTexture = startTexture;
		}
		
		fire.enableEmission = false;
	}
	
	void OnCollisionEnter(Collision other) {
		if(!hasExploded) {
			if(other.gameObject.tag == "mainCar" || other.transform.tag == "_armyJeep" || other.transform.tag == "_policeCar" || other.transform.tag == "_swat" || other.transform.tag == "_tank") {
				// explosion
				Vector3 explosionPos = transform.position;
				Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
				foreach (Collider hit in colliders) {
				    Rigidbody rb = hit.GetComponent<Rigidbody>();
				
				    if (rb != null)
				        rb.AddExplosionForce(power, explosionPos, radius, 3.0F);
				}
				
				// play particles
				fire.enableEmission = true;
				fire.Play();
				
				explosie.Play();
				boemSound.Play();
				truckRenderer.material.mainTexture = blackTexture;
				
				// settings
				hasExploded = true;

			}
		}
	}
}
