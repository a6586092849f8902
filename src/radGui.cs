/*
 * Runs the wheel screen's GUI: a back button plus two text boxes that slide in from opposite
 * sides. Escape or the button fades the camera and loads Scene1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class radGui : MonoBehaviour
{

    public GameObject slot;
    public GUIStyle styleGo, stylePlay, styleText1, styleText2;
    int X, Y;
    GameObject btnSound;
    private bool showBtn = true;
    private bool moveGui;
    private float target;
    public Transform camm;
    private string moveDir = "out";

    // Use this for initialization
    void Start ()
    {
        X = Screen.width;
        Y = Screen.height;
        btnSound = GameObject.FindGameObjectWithTag("btnSound");
        // Starts one screen width to the left, so both boxes begin off screen and stay there until
        // moveIn runs.
        target = -X;
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(LoadMainScene());
        }
        if (moveGui) {
            if (moveDir == "in") {
                target = Mathf.Lerp(target, 0, Time.deltaTime*7);
            }
            if (moveDir == "out") {
                target = Mathf.Lerp(target, X, Time.deltaTime*2);
            }
        }
	}

    /// <summary>
    /// Restarts the slide from -X and lets Update ease it toward 0 for 3 seconds; moveFalse then
    /// stops it, and the button shows again.
    /// </summary>
    void moveIn() {
        moveDir = "in";
        moveGui = true;
        Invoke("moveFalse", 3);
        target = -X;
    }
    void moveFalse() {
        moveGui = false;
    }

    IEnumerator LoadMainScene()
    {
        moveIn();
        float fadeTime = camm.GetComponent<cameraScript>().BeginFade(1);
        // Waits for the camera fade plus 0.2 seconds before changing scene.
        yield return new WaitForSeconds(fadeTime + 0.2f);
        Application.LoadLevel("Scene1");
    }

    void OnGUI()
    {
        //back button go to level
        if(!moveGui && GUI.Button(new Rect(Y/50, Y-X/14 - Y/50, X/7, X/14), string.Empty, stylePlay))
        {
            StartCoroutine(LoadMainScene());
            slot.GetComponent<slotController>().scaleCar = false;
            btnSound.audio.Play();
        }
        // Offsets of +target and -target move the boxes as mirror images; both reach their centred
        // positions when target is 0.
        GUI.Box( new Rect(X / 2 - Y / 6 +target, Y / 3 - Y /13, Y /3, Y /12), string.Empty, styleText1);
        GUI.Box(new Rect(X / 2 - Y / 8 -target, Y / 3, Y /4, Y /12), string.Empty, styleText2);
    }
}
