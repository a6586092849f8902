/*
 * At startup, applies quality and frame-rate settings, mutes all audio and loads Scene1. On a
 * first run, where ft is still 0, it stores ft and battery as 1.
 */
using UnityEngine;

public class settingsManager : MonoBehaviour {
	
	void Start () {
		if(PlayerPrefs.GetInt("ft") == 0) {
			PlayerPrefs.SetInt("ft", 1);
			PlayerPrefs.SetInt("battery", 1);
			// doSettings runs right after and overrides this level.
			QualitySettings.SetQualityLevel(2, true);
		}
		
		doSettings();
		AudioListener.volume = 0f;
		startGame();
	}
	
	void doSettings() {
		// && binds tighter than ||, so a 800x600 screen or any screen 1024 wide counts as low
		// resolution, while 1280x720 does not. The stored settings = 1 is read elsewhere to turn
		// particle emission off.
		if(Screen.width < 1000 && Screen.height < 1000 || Screen.width == 1024) { // if device with low resolution
			QualitySettings.SetQualityLevel(0, true);
			Application.targetFrameRate = 30;
			PlayerPrefs.SetInt("settings", 1);
		}
		
		// if not low resolution and no battery saving option check
		else if(PlayerPrefs.GetInt("battery") == 0) {
			QualitySettings.SetQualityLevel(1, true);
			Application.targetFrameRate = 60;
			PlayerPrefs.SetInt("settings", 0);
		}
		
		else {
			QualitySettings.SetQualityLevel(2, true);
			Application.targetFrameRate = 50;
			PlayerPrefs.SetInt("settings", 0);
		}
	}
	
	void startGame() {
		// load game scene
		Application.LoadLevel("Scene1");
	}
}
