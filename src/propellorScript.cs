/*
 * Spins the object each frame about each enabled local axis at snelheid × 20 degrees per second;
 * enabling several axes combines the turns.
 */
using UnityEngine;

public class propellorScript : MonoBehaviour
{

    public bool asX = false;
    public bool asY = false;
    public bool asZ = false;
    public int snelheid = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (asX)
        {
            transform.Rotate(snelheid * Time.deltaTime * 20, 0, 0);
        }
        if (asY)
        {
            transform.Rotate(0, snelheid * Time.deltaTime * 20, 0);
        }
        if (asZ)
        {
            transform.Rotate(0, 0, snelheid * Time.deltaTime * 20);
        }
    }
}
