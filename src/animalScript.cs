/*
 * Bobs every Transform in munt vertically between heights 0.8 and 1.3.
 */
using UnityEngine;

public class animalScript : MonoBehaviour {

	public Transform[] munt;
	float posx;

	float muntYtarget;
	
	float target;

	// Use this for initialization
	void Start () {
		setMunt();
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0;i<munt.Length;i++){
			// One shared height is eased once per element each frame, so more elements converge
			// faster.
			target = Mathf.Lerp(target, muntYtarget, 5 * Time.deltaTime);
			munt[i].transform.position = new Vector3(munt[i].transform.position.x,target,munt[i].transform.position.z);
		}
	}
	
	public void setMunt(){
		muntYtarget = 0.8f;
		muntDown();
	}
	void muntDown(){
		muntYtarget = 0.8f;
		// muntDown and muntUp reschedule each other, flipping the target every 0.3 seconds without
		// end.
		Invoke("muntUp", 0.3F);
	}
	void muntUp(){
		muntYtarget = 1.3f;
		Invoke("muntDown", 0.3F);
	}
}
