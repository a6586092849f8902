using UnityEngine;

public class eventManager : MonoBehaviour {
// this script instantiates the shared managers and triggers events if the player presses escape or if it touches the screen to start

	public Transform unibill;
	public Transform admob;
	public Transform GPGS;

	public Transform omgevingManager;
	public Transform GUIObject;
	public Transform policeCar;
	public Transform mainCamera;
	public Transform mainCar;
	public Transform trafficManager;

	public bool gameStarted = false;

	private int X;
	private int Y;

	void Start () {
			
		X = Screen.width;									// get resolution, needed for finding the correct area on the screen to keep the CAR button at
		Y = Screen.height;

		// The tag check keeps a single instance of each shared manager when the scene is reloaded.
		if(!GameObject.FindGameObjectWithTag("unibill")) {	// if this is the first time that the eventmanager is instantiated, instantiate etc
		Instantiate(unibill);
		}

		if(!GameObject.FindGameObjectWithTag("admob")) {
			Instantiate(admob);
		}

		if(!GameObject.FindGameObjectWithTag("gpgs")){
			Instantiate(GPGS);
		}

		// 0.03 s is about 33 physics steps per second, against 50 at 0.02 s.
		if(PlayerPrefs.GetInt("settings") == 1 || PlayerPrefs.GetInt("battery") == 1) {	// if battery saving or low particle settings are activated
			Time.fixedDeltaTime = .03f;														// set physics update slightly lower to save battery
		} else {																			// high level graphics with real interaction between
				Time.fixedDeltaTime = .02f;													// the vehicles require a higher frequency
			
		}
	}

	void Update () {
	if(Input.GetKeyDown (KeyCode.Escape)) {
			if(GUIObject.GetComponent<GUIScript>().GameOver){
				// Set before the restart starts so a second Escape during game over doesn't start
				// another restart.
				GUIObject.GetComponent<GUIScript>().loading = true;	// prevents pressing escape twice ongame over restarting the game twice
			StartCoroutine(GUIObject.GetComponent<GUIScript>().RestartLevel());
				} else {
			if(omgevingManager.GetComponent<omgevingManager>().gameStarted){		// if gameStarted
			GUIObject.GetComponent<GUIScript>().togglePause ();						// then Escape should pause the game
			} else {
			Application.Quit();														// otherwise it should quit
					}
				}
		}
	if(!(omgevingManager.GetComponent<omgevingManager>().gameStarted)){				// if game hasn't started
		if(Input.touchCount>0) {													// if there is touch on the screen
			for (int cnt = 0; cnt < Input.touchCount; ++cnt) {
				Touch touch = Input.GetTouch (cnt);
			if (touch.phase == TouchPhase.Began) {									// if one of the touches begins
					// Because && binds tighter than ||, any touch higher than X/14 + Y/50 counts
					// regardless of x. On 1080x1920 the x band is 192..888 and the height limit
					// is 115.
					if(touch.position.x > (X/7 + Y/50) && touch.position.x < (X-(X/7 + Y/50)) || touch.position.y > (X/14 + Y/50)){	// in the correct area
				// Touches are ignored while the settings or the other menu is open.
				if(!(GUIObject.GetComponent<GUIScript>().settings) && !(GUIObject.GetComponent<GUIScript>().everPlayMenu)) {		// not in settings
						gameStarted = true;													// game has started
						omgevingManager.GetComponent<omgevingManager>().gameStarted = true;	// let the environment know that the game has started
						mainCar.SendMessage("setValues");									// makes sure the car can drive

						// moveOut and addSter only run when start is false.
						if(!(GUIObject.GetComponent<GUIScript>().start)) {					// first start (intro) isn't moving the logo, my restarts are
						GUIObject.GetComponent<GUIScript>().moveOut();						// move the title text out of the screen

						GUIObject.GetComponent<GUIScript>().addSter();
						}

						mainCamera.GetComponent<cameraScript>().startGame();				// start the camera
						policeCar.gameObject.SetActive (true);								// set the police car active
						// The police car keeps its x and y and is placed 35 units ahead of the car
						// in z.
						policeCar.position = new Vector3(policeCar.position.x,policeCar.position.y,mainCar.position.z+35);	// set the police car behind the player
						trafficManager.GetComponent<trafficManager>().gameStarted = true;		// let the traffic know that the game has started
						}
					}
				}
			}
		}
	}	
}
}
