/*
 * Flashes a vehicle's red and blue light objects in turn every 0.35 seconds, and turns off their
 * Light components according to saved settings.
 */
using UnityEngine;

public class policeLightsScript : MonoBehaviour
{
    public GameObject[] redLight;
    public GameObject[] blueLight;
    public Light[] red;
    public Light[] blue;


    // Use this for initialization
    void Start()
    {
        blueOn();
        // GetInt returns 0 for a missing key, so when no battery value is saved the Light
        // components are also off; the light objects keep flashing in every case.
        if (PlayerPrefs.GetInt("settings") == 1 || PlayerPrefs.GetInt("battery") == 1 || PlayerPrefs.GetInt("battery") == 0)
        {
            for (int i = 0; i < red.Length; i++)
            {
                red[i].enabled = false;
            }
            for (int i = 0; i < blue.Length; i++)
            {
                blue[i].enabled = false;
            }
        }

    }

    /// <summary>
    /// blueOn and redOn schedule each other without end. Both index blueLight by redLight's length,
    /// so blueLight needs at least as many entries.
    /// </summary>
    void blueOn()
    {
        Invoke("redOn", 0.35f);
        for (int i = 0; i < redLight.Length; i++)
        {
            redLight[i].SetActive(false);
            blueLight[i].SetActive(true);
        }

    }
    void redOn()
    {
        Invoke("blueOn", 0.35f);
        for (int i = 0; i < redLight.Length; i++)
        {
            redLight[i].SetActive(true);
            blueLight[i].SetActive(false);
        }
    }
}
