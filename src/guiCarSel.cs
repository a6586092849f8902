/*
 * Runs the car selection screen with immediate-mode GUI. Each frame Update copies the current
 * car's name, description, rarity and key flag from the carSelector on controller, and OnGUI draws
 * them. When key is true for that car, a play button stores its index under the "car" PlayerPrefs
 * key. If key is false, the IAPscript on the unibill object gets tekoop set and the car index as
 * itemPrize. Escape and play both run LoadMainScene, which fades the camera, slides two text boxes
 * in and loads "Scene1".
 */
using UnityEngine;
using System.Collections;

public class guiCarSel : MonoBehaviour {

    public Transform unibill;
    public GUIStyle stylePlay;
    public GUIStyle styleEmpty;
    public GUIStyle styleName;
    public GUIStyle styleName2;
    public GUIStyle styleText1;
    public GUIStyle styleText2;
    public GameObject controller;

    public string carname;
    public string description;
    public string rarity;
    public int selectedCar;
    public bool key;
 

    int X;
    int Y;
    bool moveGui;
    /// <summary>
    /// Horizontal offset added to the first sliding box and subtracted from the second. At 0 both
    /// boxes sit centred.
    /// </summary>
    float target;
    string moveDir = "out";
    public Transform camm;
    GameObject btnSound;
    // Use this for initialization
	void Start () {
        X = Screen.width;
        Y = Screen.height;
        styleName.fontSize = X / 30;
        styleName2.fontSize = X / 30;
        styleEmpty.fontSize = X / 45;
        // Starting at X keeps both sliding boxes a full screen width off-screen until moveIn runs.
        target = X;
        // Reset to 1 so the deltaTime lerps and the WaitForSeconds in LoadMainScene advance even
        // if an earlier scene left time scaled down.
        Time.timeScale = 1;
        btnSound = GameObject.FindGameObjectWithTag("btnSound");

	}
    void Awake()
    {
        // Awake runs before Start, so the IAPscript has the controller before any OnGUI frame
        // writes tekoop or itemPrize.
        unibill = GameObject.FindGameObjectWithTag("unibill").transform;
        unibill.GetComponent<IAPscript>().carSelector = controller;
    }
	// Update is called once per frame
	void Update () {
        carname = controller.GetComponent<carSelector>().carName[controller.GetComponent<carSelector>().selectedCar];
        description = controller.GetComponent<carSelector>().carDescription[controller.GetComponent<carSelector>().selectedCar];
        rarity = controller.GetComponent<carSelector>().rarity;
        selectedCar = controller.GetComponent<carSelector>().selectedCar;
        key = controller.GetComponent<carSelector>().key[selectedCar];
        
        
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(LoadMainScene());
        }
        if (moveGui)
        {
            // "in" eases the offset toward 0 by 7 × deltaTime of the gap per frame, about 12% per
            // frame at 60 fps.
            if (moveDir == "in")
            {
                target = Mathf.Lerp(target, 0, Time.deltaTime * 7);
            }
            if (moveDir == "out")
            {
                target = Mathf.Lerp(target, X, Time.deltaTime * 2);
            }

        }
	}

    void moveIn()
    {
        moveDir = "in";
        moveGui = true;
        // After three seconds moveFalse stops the easing, and OnGUI shows the labels and buttons
        // again. Until then they are hidden.
        Invoke("moveFalse", 3);
        // Jumping to -X puts the first box past the left edge and the second past the right, so
        // both slide toward the centre.
        target = -X;
    }
    void moveFalse()
    {
        moveGui = false;
    }
    IEnumerator LoadMainScene()
    {
        moveIn();
        float fadeTime = camm.GetComponent<cameraScript>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime + .2f);
        Application.LoadLevel("Scene1");
    }
    void OnGUI()
    {
        if (!moveGui)
        {


            if (key)
            {
                // Anchored bottom-right with a margin of Y/50. At 1280×720 the button is 182×91 at
                // (1084, 615).
                if (GUI.Button(new Rect(X - X / 7 - Y / 50, Y - X / 14 - Y / 50, X / 7, X / 14), string.Empty, stylePlay))
                {
                    btnSound.audio.Play();
                    PlayerPrefs.SetInt("car", selectedCar);
                    StartCoroutine(LoadMainScene());
                }
                unibill.gameObject.GetComponent<IAPscript>().tekoop = false;
            }
            else
            {
                unibill.gameObject.GetComponent<IAPscript>().tekoop = true;
                unibill.gameObject.GetComponent<IAPscript>().itemPrize = selectedCar;
            }
            GUI.Box(new Rect(X / 20, Y / 15, X / 10, X / 20), string.Empty + carname, styleName);
            GUI.Box(new Rect(X / 20, Y - Y / 15 - X / 20, X / 10, X / 20), string.Empty + description, styleName);
            GUI.Box(new Rect(X - X / 20 - X / 10, Y / 15, X / 10, X / 20), string.Empty + rarity, styleName2);
        }
        GUI.Box(new Rect(X / 2 - Y / 6 + target, Y / 3 - Y / 13, Y / 3, Y / 12), string.Empty, styleText1);
        GUI.Box(new Rect(X / 2 - Y / 8 - target, Y / 3, Y / 4, Y / 12), string.Empty, styleText2);
    
		
	}
}
