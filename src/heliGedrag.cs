/*
 * Makes a helicopter trail the object tagged "mainCar". Its x and z ease toward the car's and its
 * height eases toward heliHoogte, each closing about deltaTime of the gap per frame. Farther than
 * 9 units away it turns smoothly toward a point above the car at heliHoogte. Within 9 units it
 * turns in place at 10 degrees per second about its vertical axis.
 */
using UnityEngine;

public class heliGedrag : MonoBehaviour {

    public Transform mainCar;
    public float targetX;
    public float targetY;
    public float targetZ;
    public float heliHoogte = 5.0f;
	// Use this for initialization
	void Start () {
        mainCar = GameObject.FindGameObjectWithTag("mainCar").transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (Vector3.Distance(mainCar.position, transform.position) > 9f)
        {
            Quaternion rotationAngle = Quaternion.LookRotation(new Vector3(mainCar.transform.position.x,   heliHoogte , mainCar.transform.position.z) - transform.position, Vector3.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAngle, Time.deltaTime / 1.5f);
        }
        else
        {
            transform.Rotate(0,10 * Time.deltaTime,0);
        }
        targetX = Mathf.Lerp(targetX, mainCar.transform.position.x, Time.deltaTime / 1f);
        targetY = Mathf.Lerp(targetY, heliHoogte, Time.deltaTime / 1f);
        targetZ = Mathf.Lerp(targetZ, mainCar.transform.position.z, Time.deltaTime / 1f);

        transform.position = new Vector3(targetX, targetY, targetZ);
	}
}
