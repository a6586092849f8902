/*
 * A tank turret that aims ahead of the car tagged mainCar and fires every two seconds. Update
 * eases a look target toward the car's position plus its velocity times factorForward, at height
 * 1. shoot is first called from Start and rescheduled by Invoke, and fires only when the car is
 * within 20 units.
 */
using UnityEngine;

public class tankShoot : MonoBehaviour {
	public GameObject parent;
	public Transform mainCar;
	public GameObject bullet;
	public float shootForce;
	public Transform shootPos;
	public ParticleSystem shootParticles;
	
	public float factorForward = 1f; //pas de rotatie van tank aan: 
	
	private Vector3 lookTarget;
	
	void Start () {
		mainCar = GameObject.FindGameObjectWithTag("mainCar").transform;
		
		shoot();
	}
	
	void Update () {
		Vector3 speed = mainCar.GetComponent<Rigidbody>().velocity; 
		lookTarget = Vector3.Lerp(lookTarget, new Vector3(mainCar.position.x+speed.x*factorForward, 1, mainCar.position.z + speed.z*factorForward), Time.deltaTime*0.75f);
		transform.LookAt(lookTarget);
	}
	
	void shoot() {
		if(Vector3.Distance(mainCar.position, transform.position) < 20) {
			
			// play particles
			shootParticles.Play();
			
			GameObject bulletClone = Instantiate (bullet, shootPos.position, Quaternion.identity) as GameObject;
			// The bullet first takes the parent's velocity so it moves with the tank; the forward
			// force is then added, and the second force pushes it downward.
			bulletClone.GetComponent<Rigidbody>().velocity = parent.GetComponent<Rigidbody>().velocity;
			bulletClone.GetComponent<Rigidbody>().AddForce(transform.forward*shootForce);
			bulletClone.GetComponent<Rigidbody>().AddForce(transform.up*-100);
		}
		
		Invoke ("shoot", 2);
	}
}
