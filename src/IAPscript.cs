using UnityEngine;

/// <summary>
/// In-app purchase of cars, on the shared "unibill" object that eventManager makes once. guiCarSel
/// hands it the car selection's controller and, for the car shown, tekoop and itemPrize (the car's
/// index). A paid purchase or a restore unlocks the car.
/// </summary>
public class IAPscript : MonoBehaviour {

	public GameObject carSelector;
	public bool tekoop;
	public int itemPrize;
	public GUIStyle styleBuy;

	void Awake () {
		DontDestroyOnLoad(transform.gameObject);
	}

	void OnGUI () {
		// The buy button stands where guiCarSel's play button would be, while that scene is there.
		if (tekoop && carSelector) {
			int X = Screen.width;
			int Y = Screen.height;
			if (GUI.Button(new Rect(X - X / 7 - Y / 50, Y - X / 14 - Y / 50, X / 7, X / 14), string.Empty, styleBuy)) {
				if (Billing.purchase("car" + itemPrize)) {
					unlock(itemPrize);
				}
			}
		}
	}

	public void restore () {
		foreach (string item in Billing.restoreTransactions()) {
			unlock(int.Parse(item.Substring("car".Length)));
		}
	}

	void unlock (int car) {
		PlayerPrefs.SetInt("carLock" + car, 1);
		if (carSelector) {
			carSelector.GetComponent<carSelector>().key[car] = true;
		}
	}
}
