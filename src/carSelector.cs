using UnityEngine;

/// <summary>
/// The car selection's controller, read by guiCarSel every frame: the car shown, which cars are
/// unlocked and the shown car's rarity. A swipe of more than a tenth of the screen width moves to
/// the next car (leftward) or the previous one (rightward).
/// </summary>
public class carSelector : MonoBehaviour {

	public string[] carName;
	public string[] carDescription;
	public int selectedCar;
	public bool[] key;
	public string rarity;

	// The same blocks of car indices as slotController: common, rare, epic, then legendary.
	public int commonAmount, rareAmount, epicAmount;

	float swipeStart;

	void Start () {
		selectedCar = PlayerPrefs.GetInt("car");
		key = new bool[carName.Length];
		for (int i = 0; i < key.Length; i++) {
			key[i] = PlayerPrefs.GetInt("carLock"+i) == 1;
		}
		setRarity();
	}

	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began) {
				swipeStart = touch.position.x;
			} else if (touch.phase == TouchPhase.Ended) {
				if (swipeStart - touch.position.x > Screen.width/10f && selectedCar < carName.Length-1) {
					selectedCar++;
				} else if (touch.position.x - swipeStart > Screen.width/10f && selectedCar > 0) {
					selectedCar--;
				}
				setRarity();
			}
		}
	}

	void setRarity () {
		if (selectedCar < commonAmount) {
			rarity = "common";
		} else if (selectedCar < commonAmount+rareAmount) {
			rarity = "rare";
		} else if (selectedCar < commonAmount+rareAmount+epicAmount) {
			rarity = "epic";
		} else {
			rarity = "legendary";
		}
	}
}
