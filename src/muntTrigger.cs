/*
 * When a collider tagged "carTrigger" enters, adds factor coins through the GUIScript on
 * "mainGui", plays this object's sound and hides child. One second later child is shown again and
 * this object is deactivated.
 */
using UnityEngine;

public class muntTrigger : MonoBehaviour {

    GameObject guiObject;
    public GameObject child;
    int factor;
	// Use this for initialization
	void Start () {
        guiObject = GameObject.FindGameObjectWithTag("mainGui");
        // factor stays 0 unless the saved car index is 29, which gives 5.
        if (PlayerPrefs.GetInt("car") == 29)
        {
            factor = 5;
        }
	}
	
	void OnTriggerEnter(Collider other)
    {
        if (other.tag == "carTrigger")
        {
            guiObject.GetComponent<GUIScript>().addMunt(factor);
            this.audio.Play();
            child.renderer.enabled = false;
            Invoke("reset", 1);
        }
    }
    void reset()
    {
        child.renderer.enabled = true;
        this.gameObject.SetActive(false);
    }
}
