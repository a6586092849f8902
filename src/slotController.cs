/*
 * A paid prize spinner. Clicking the GUI button takes 100 money and presses the 3D button, which
 * half a second later calls makeSpin to roll a rarity tier and its final wheel angle. Update eases
 * the wheel down toward that angle and plays a tick every 90 degrees. Near the end it starts
 * openPresent once. openPresent picks a car index inside the tier's range, unlocks the car in
 * PlayerPrefs, and then steps a present and the prize car through the movePresent, secondPresent
 * and scaleCar flags. hideGUI keeps the spin button hidden from the purchase until the car
 * appears.
 */
using UnityEngine;
using System.Collections;

public class slotController : MonoBehaviour {
	
	public GUIStyle styleSpin, styleName, styleMoney, styleMoneyText, styleStroke;
	
	/// <summary>
	/// Percent chances compared in makeSpin against a roll of 0 to 99; whatever lies beyond common
	/// plus rare plus epic goes to tier 4.
	/// </summary>
	public int kansCommon, kansRare, kansEpic, kansLegendary;
	
	/// <summary>
	/// Present prefabs, indexed by tier minus one.
	/// </summary>
	public GameObject[] kadootjes;
	public Transform kadoSpawn, kadoTarget, secondTarget;
	
	/// <summary>
	/// Car prefabs indexed by the won car number, which also indexes carName and forms the carLock
	/// keys.
	/// </summary>
	public Transform[] cars;
	
	[HideInInspector]
	public Transform car;
	
	public Transform button;
	
	// amount of presents
	public int commonAmount, rareAmount, epicAmount, legendaryAmount;
	
	// the result
	public int result;
	
	//the casinoCarName
	public string[] carName;
	
	private GameObject present;
	
	private float speed;
	
	/// <summary>
	/// turnTarget is the wheel angle that ends a spin for the rolled tier; targetRotation is the
	/// current X angle of the wheel, eased toward it.
	/// </summary>
	public int turnTarget;
	public float targetRotation;
	
	public Transform spinningObj, transPlane;
	
	/// <summary>
	/// Rolled tier, from 1 (common) to 4 (legendary).
	/// </summary>
	private int kado;
	
	/// <summary>
	/// Index of the car won in the last spin.
	/// </summary>
	private int random;
	
	// show money in textbox
	private int money;
	
	private GameObject btnSound;
	private GameObject tikSound;
	private GameObject openSound;
	private GameObject upSound;
	private GameObject downSound;
	
	private string resultText;
	private bool canTik = false;
	/// <summary>
	/// Wheel angle at which the last tick sound played.
	/// </summary>
	private float tikVanaf;
	
	public bool spin = false;
	public bool showPresent = false;
	public bool movePresent = false;
	public bool secondPresent = false;
	public bool scaleCar = false;
	public bool hideGUI = false;
	
	// sizes:
	
	private int X;
	private int Y;
	
	void Start() {
		
		// Screen size is read once here, and every font size and GUI rectangle is scaled from it.
		X=Screen.width;
		Y=Screen.height;
		
		styleName.fontSize = X/30;
		styleMoneyText.fontSize = Y/15;
		styleStroke.fontSize = Y/15;
		
		// Local copy of the stored money; a purchase updates both this copy and PlayerPrefs.
		money = PlayerPrefs.GetInt("money");
		
		btnSound = GameObject.FindGameObjectWithTag("btnSound");
		tikSound = GameObject.FindGameObjectWithTag("tikSound");
		openSound = GameObject.FindGameObjectWithTag("openSound");
		upSound = GameObject.FindGameObjectWithTag("upSound");
		downSound = GameObject.FindGameObjectWithTag("downSound");
	}
	
	void makeSpin() {
		
		// Starting 29 full turns above the target gives a long ease-down; for turnTarget -90 the
		// wheel travels 10440 + 90 = 10530 degrees.
		targetRotation = 360f*29;
		tikVanaf = 360f*29;
		
		spin = true;
		
		// Initial turning speed of the prize car in degrees per second, decayed in Update.
		speed = 2000;
		
		showPresent = false;
		secondPresent = false;
		scaleCar = false;
		
		transPlane.renderer.enabled = false;
		
		// Removes the previous spin's prize car.
		if(car != null) { Destroy(car.gameObject); }
		
		// The integer Random.Range excludes 100, so kans lies in 0 to 99. With chances of 60, 25
		// and 10, the values 0 to 59 give common, 60 to 84 rare, 85 to 94 epic and 95 to 99
		// legendary.
		int kans = Random.Range(0, 100);
		if(kans <= kansCommon-1) {
			turnTarget = -90;
			kado = 1;
		}
		
		else if(kans <= kansCommon+kansRare-1) {
			turnTarget = 90;
			kado = 2;
		}
		
		else if(kans <= kansCommon+kansRare+kansEpic-1) {
			kado = 3;
			turnTarget =	180;
		}
		
		else {
			kado = 4;
			turnTarget = 0;
		}
	}
	
	IEnumerator openPresent(int from, int to) {
		// The integer Random.Range excludes to, so the index lies between from and to - 1. For
		// tier 2 with commonAmount 5 and rareAmount 3, that is 5 to 7.
		random = Random.Range(from, to);
		
		// car already unlocked
		if(PlayerPrefs.GetInt("carLock"+random.ToString("F0")) == 1) {
			// Winning a car that is already unlocked shows "try again".
			resultText = "try again";
		}
		
		// new car (is different because in GUI you can only see results if is new)
		else {
			resultText = "new";
		}
		
		// The car is unlocked and set as the current car whether or not it was new.
		PlayerPrefs.SetInt("carLock"+random.ToString("F0"), 1);
		PlayerPrefs.SetInt("car", random);
		
		// The waits stagger the sequence: the present spawns at 0.5 s, flies to kadoTarget from
		// 1.0 s, moves to secondTarget and grows from 1.8 s, and is swapped for the car at 3.0 s.
		yield return new WaitForSeconds(0.5f);
		present = Instantiate (kadootjes[kado-1], kadoSpawn.position, Quaternion.Euler(0, 160, 0)) as GameObject;
		
		yield return new WaitForSeconds(0.5f);
		movePresent = true;
		
		yield return new WaitForSeconds(0.8f);
		movePresent = false;
		secondPresent = true;
		
		yield return new WaitForSeconds(1.2f);
		
		transPlane.renderer.enabled = true;
		
		// The present is destroyed before the car spawns at the same target.
		Destroy(present.gameObject);
		secondPresent = false;
		
		car = Instantiate (cars[random], secondTarget.position, Quaternion.Euler(0, 160, 0)) as Transform;
		scaleCar = true;
		
		openSound.audio.Play();
		
		// Shows the spin button again now that the result is on screen.
		hideGUI = false;
		
		Debug.Log ("you won car nr :" + random);
	}
	
	void Update () {
		if(spin) {
			// Within 100 degrees of the target, openPresent is started only once, guarded by
			// showPresent, and the easing runs twice as fast.
			if(targetRotation-turnTarget < 100) {
				if(!showPresent) {
					showPresent = true;
					if(kado == 1) {
						StartCoroutine(openPresent(1, commonAmount));
					}
					
					else if(kado == 2) {
						StartCoroutine(openPresent(commonAmount, rareAmount+commonAmount));
					}
					
					else if(kado == 3) {
						StartCoroutine(openPresent(rareAmount+commonAmount, epicAmount+rareAmount+commonAmount));
					}
					
					else if(kado == 4) {
						StartCoroutine(openPresent(epicAmount+rareAmount+commonAmount, legendaryAmount+epicAmount+rareAmount+commonAmount));
					}
				}
				
				targetRotation = Mathf.Lerp(targetRotation, turnTarget, Time.deltaTime*2);
			}
			
			else {
				// Lerping by Time.deltaTime moves a fraction of the remaining distance each frame,
				// so the wheel slows as it nears the target.
				targetRotation = Mathf.Lerp(targetRotation, turnTarget, Time.deltaTime);
			}
		}
		
		// Whenever the wheel has turned more than 90 degrees since the last tick, a tick plays and
		// the reference moves to the current angle.
		if(tikVanaf-targetRotation > 90) {
			tikVanaf = targetRotation;
			tikSound.audio.Play();
		}
		
		// The wheel turns about its X axis; the other two angles stay fixed.
		spinningObj.transform.eulerAngles = new Vector3(targetRotation, -20, 180);
		
		// The else-if order means only one animation phase runs per frame, checked in the order
		// present flight, present growth, then car.
		if(movePresent) {
			present.transform.position = Vector3.Lerp(present.transform.position, kadoTarget.position, Time.deltaTime*4);
		}
		
		else if(secondPresent) {
			present.transform.position = Vector3.Lerp(present.transform.position, secondTarget.position, Time.deltaTime*3);
			present.transform.localScale = Vector3.Lerp(present.transform.localScale, new Vector3(2, 2, 2), Time.deltaTime*3);
		}
		
		else if(scaleCar) {
			car.transform.localScale = Vector3.Lerp(car.transform.localScale, new Vector3(2, 2, 2), Time.deltaTime*3);
			car.Rotate(0, Time.deltaTime * speed, 0);
			// The car's spin decays from 2000 toward 50 degrees per second.
			speed = Mathf.Lerp(speed, 50, Time.deltaTime*2);
		}
	}
	
	void moveButtonDown() {
		button.localPosition = new Vector3(button.localPosition.x, 1.15f, button.localPosition.z);
		// The button stays pressed for half a second, and the spin starts when it comes back up.
		Invoke("moveButtonUp", 0.5f);
		downSound.audio.Play();
	}
	
	void moveButtonUp() {
		button.localPosition = new Vector3(button.localPosition.x, 1.55f, button.localPosition.z);
		makeSpin();
		upSound.audio.Play();
	}
	
	void OnGUI() {
		
		// The spin button appears only with at least 100 money and while no spin result is
		// pending.
		if(money >= 100 && !hideGUI) {
			// Bottom-right button, X/7 wide and X/14 tall, inset by Y/50 from both edges.
			if(GUI.Button(new Rect(X-X/7-Y/50, Y-X/14-Y/50, X/7, X/14), string.Empty, styleSpin)) {
				btnSound.audio.Play();
				
				moveButtonDown();
				
				PlayerPrefs.SetInt("money", money-100);
				money -= 100;
				
				hideGUI = true;
			}
		}
		
		if(scaleCar) {
			// The car name and result text show only while the prize car is on display.
			GUI.Box (new Rect(X/2 - X/20, Y/15, X/10, X/20), string.Empty+carName[random], styleName);
			GUI.Box (new Rect(X/2 - X/20, Y-Y/15-X/20, X/10, X/20), string.Empty+resultText, styleName);
		}
		
		// gold
		GUI.Box (new Rect(X-Y/8.5f-X/200, Y/100, Y/20, Y/10), string.Empty+money.ToString("F0"), styleStroke);
		// Six copies in styleStroke, offset by X/200 sideways and Y/200 up and down, frame the
		// amount as an outline; the styleMoneyText box drawn after them lies on top.
		GUI.Box (new Rect(X-Y/8.5f+X/200, Y/100, Y/20, Y/10), string.Empty+money.ToString("F0"), styleStroke);
		
		GUI.Box (new Rect(X-Y/8.5f-X/200, Y/100-Y/200, Y/20, Y/10), string.Empty+money.ToString("F0"), styleStroke);
		GUI.Box (new Rect(X-Y/8.5f+X/200, Y/100-Y/200, Y/20, Y/10), string.Empty+money.ToString("F0"), styleStroke);
		
		GUI.Box (new Rect(X-Y/8.5f-X/200, Y/100+Y/200, Y/20, Y/10), string.Empty+money.ToString("F0"), styleStroke);
		GUI.Box (new Rect(X-Y/8.5f+X/200, Y/100+Y/200, Y/20, Y/10), string.Empty+money.ToString("F0"), styleStroke);
		
		GUI.Box (new Rect(X-Y/8.5f, Y/100, Y/20, Y/10), string.Empty+money.ToString("F0"), styleMoneyText);
		// Coin icon placed to the right of the amount.
		GUI.Box (new Rect(X-Y/14, Y/32, Y/15, Y/15), string.Empty, styleMoney);
	}
}
