using UnityEngine;

/// <summary>
/// Drives the main car once eventManager has sent setValues: forward at speed, turning at turnSpeed
/// degrees a second while a touch is held on the left or the right half of the screen.
/// </summary>
public class carController : MonoBehaviour {

	public float speed = 10;
	public float turnSpeed = 60;

	bool canDrive;

	void setValues () {
		canDrive = true;
	}

	void Update () {
		if (canDrive) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).position.x < Screen.width/2) {
					transform.Rotate(0, -turnSpeed * Time.deltaTime, 0);
				} else if (Input.GetTouch(i).position.x > Screen.width/2) {
					transform.Rotate(0, turnSpeed * Time.deltaTime, 0);
				}
			}
			rigidbody.velocity = transform.forward * speed;
		}
	}
}
