using UnityEngine;

public class heliLightGedrag : MonoBehaviour {
    public Transform mainCar;
	// Use this for initialization
	void Start () {
        mainCar = GameObject.FindGameObjectWithTag("mainCar").transform;
	}
	
	// Update is called once per frame
	void Update () {
        // Requires an object tagged "mainCar"; aims the searchlight at it every frame.
        transform.LookAt(mainCar);
	}
}
