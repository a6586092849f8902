/*
 * Eases the camera's height toward gotoPosY once makeRadGo is called, keeping x and z at their
 * starting values.
 */
using UnityEngine;

public class radCameraScript : MonoBehaviour
{

    private bool spin = false;
    private float targetPosY;
    private float targetPosX;
    private float targetPosZ;
    public int gotoPosY = 132;
    public float speed = 5f;

    // Use this for initialization
    void Start ()
    {
        targetPosX = gameObject.transform.position.x;
        targetPosZ = gameObject.transform.position.z;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (spin)
        {
            // targetPosY starts at 0, not the camera's height; each frame it closes a deltaTime ×
            // speed share of the remaining gap, about 8% per frame at 60 fps with speed 5.
            targetPosY = Mathf.Lerp(targetPosY, gotoPosY, Time.deltaTime * speed);
            gameObject.transform.position = new Vector3(targetPosX, targetPosY, targetPosZ);
        }
	}

    public void makeRadGo()
    {
        spin = true;
    }
}
