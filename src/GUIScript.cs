/*
 * Runs the game's immediate-mode OnGUI overlay together with the state it shows: score and money
 * counters, flashing stars, the game-over sequence, settings toggles, rewarded ads and a timed
 * free gift. Start reads PlayerPrefs and sizes fonts from the screen, then Update and guiMover
 * ease animation values each frame and OnGUI reads them to place boxes and buttons. gameOver
 * starts a coroutine that sets gameOverGui1 to gameOverGui4 one after another, so the result
 * panels slide in staggered. The stored money lives in PlayerPrefs "money", while the money field
 * counts up toward it for display, and all ad and gift coins pass through addRewardCoins.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System;
using System.Collections.Generic;

public class GUIScript : MonoBehaviour {

public AudioSource gameMusic;

	/// <summary>
	/// These textures are swapped into GUIStyle backgrounds by changeCarSelColor, changeTextColor,
	/// toggleMute, toggleBattery and getPrefs to show blinking or on/off states.
	/// </summary>
	public Texture2D earnBlue,earnOrange,winBLue,winOrange,carBlue,carOrange,blueEmpty,	orangeEmpty;

	public GUIStyle pauseBtn;
	/// <summary>
	/// While true, togglePause has set Time.timeScale to 0 and OnGUI draws a grey overlay with a
	/// resume button.
	/// </summary>
	bool pause;
	
	public string leaderboardid;


public Texture2D stopBtnTex, recordBtnTex, faceOnTex, faceOffTex;
    public GUIStyle everPlayBtn,recordBtn,shareBtn,videosBtn,faceCamBtn;

     public bool everPlayMenu;

    public bool canShowEveryPlay;

	public GUIStyle everPlayText;

    bool faceCamPermissionGranted;
    bool startFaceCamWhenPermissionGranted;
 
 
 	
	public GUIStyle styleCar,stylePlay,styleEmpty,styleSettings,styleLeaderboard,styleEarn,styleWin,styleKado,styleRecord,
	styleText1,styleText2,styleSter,styleMoneyText,styleMoney,styleGameOverText,styleScore,styleStroke,styleStroke2,
	styleGameOverTextStroke,btnR,BtnL,transGrey,styleReturn,settingsText,styleMute,styleGraphics;
	
	/// <summary>
	/// sound is the inverse of PlayerPrefs "mute", and battery mirrors PlayerPrefs "battery"; both
	/// are loaded in getPrefs and saved by the toggles.
	/// </summary>
	public bool sound,battery;
	
	public GUIStyle guiColor1,guiColor1b,guiColor2;
	
	/// <summary>
	/// aantalSterren is how many styleSter boxes OnGUI draws; aantalFlashes counts the visibility
	/// toggles flashSterren still has to make.
	/// </summary>
	public int aantalSterren,aantalFlashes;
	
	/// <summary>
	/// Displayed money, counted up one unit at a time by getValues and addRewardCoins; the saved
	/// total in PlayerPrefs can run ahead of it during those animations.
	/// </summary>
	public int money;
	public int score;
	/// <summary>
	/// Time.time of the last one-point score tick. It stays 0 until moveOut sets it, and the "&gt;
	/// 0" test in Update keeps score from ticking before play starts.
	/// </summary>
	private float scoreCounter;

	public bool newBest;
	
	/// <summary>
	/// Loaded from PlayerPrefs and raised in gameOver when the run beats it.
	/// </summary>
	private int bestScore;
	
	public Transform audioLuisteraar;
	
	public bool colorBool,carSelBool;
	public bool settings;
	
	public string gameOverText = "busted";

	public bool GameOver;
	/// <summary>
	/// Animation factors eased by guiMover: 1 means a panel is offset by a full screen width and 0
	/// means it rests in place, except moveFloat4, which scales the reward buttons from 0 up to 1.
	/// </summary>
	float moveFloat1 = 1;
	float moveFloat2 = 1;
	float moveFloat3 = 1;
	float moveFloat4 = 1;

	public bool gameOverGui1,gameOverGui2,gameOverGui3,gameOverGui4,showTextGameOver,hideSterren;

	/// <summary>
	/// scaler eases toward scaleTarget each frame once GameOver is set.
	/// </summary>
	public float scaleTarget = 10;
	private float scaler;
	
	public GameObject mainCam;

    public int coinsEarned;
    bool showEarned;
	
	public bool loading;
	
	public bool freeGift;

	/// <summary>
	/// Screen width and height, captured once in initialize; every GUI rect and font size comes
	/// from them.
	/// </summary>
	int X,Y;
	
	/// <summary>
	/// Time left before the free gift, computed in setupNotififations; timeleftMin holds the
	/// minutes padded to two digits for display.
	/// </summary>
	int timeleftHour,timeleftMinute;
	string timeleftMin;

	/// <summary>
	/// While moveGui is true, Update eases target, the horizontal offset that OnGUI adds to one
	/// title box and subtracts from the other, so the two titles move in opposite directions.
	/// </summary>
	bool moveGui;

	public bool start;
	private float target;
	private bool showSterren = true;

	public Transform camm;

	GameObject btnSound,slideInSound,wastedSound,hooraySound,addMoneySound,drumRollSound;
	
	public Transform admob;

	public GameObject kado;
	GameObject present;
	bool kadoMove;

	/// <summary>
	/// While true, OnGUI skips the whole normal interface and draws only the gift's win amount.
	/// </summary>
	bool hideGui;

	/// <summary>
	/// targetKado is the present's current uniform scale, and targetVariable is the goal it eases
	/// toward; shakeKado randomizes the goal.
	/// </summary>
	float targetKado = 4.2f;
	float targetVariable = 4.2f;

	int winAmount;

	bool showWinAmount;
	
	public GUIStyle styleWinStroke,styleWinText;

	DateTime currentDate;
	DateTime oldDate;

	/// <summary>
	/// Only the exact strings "in" and "out" have an effect in Update.
	/// </summary>
	private string moveDir = "out";
	
	/// <summary>
	/// getPrefs must run before initialize, because initialize starts getValues, which reads
	/// "money" and on a first run needs the seeded 100. The car button blink loop starts last.
	/// </summary>
	void Start () {
		if (GameObject.FindGameObjectWithTag("admob")) {
			admob = GameObject.FindGameObjectWithTag("admob").transform;
		}
		getPrefs();
		initialize();
		Time.timeScale = 1;
		changeCarSelColor();

	}
	
	/// <summary>
	/// The first call ever stores the current time in "sysString". Each later call measures the
	/// time since that stamp against a 4-hour window. Example with 1 h 30 min elapsed: timeleftHour
	/// = 4 - 1 = 3 and timeleftMinute = 60 - 31 = 29.
	/// </summary>
	void setupNotififations() {
		if (PlayerPrefs.GetInt("firstPlay") == 0) {
			PlayerPrefs.SetString("sysString",DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetInt("firstPlay",1);
		}
		
		currentDate = System.DateTime.Now;

 		if (PlayerPrefs.GetInt("firstPlay") == 1) {
 			long temp = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
 			DateTime oldDate = DateTime.FromBinary(temp);
 			
 			print("oldDate: " + oldDate);
 			
 			TimeSpan difference = currentDate.Subtract(oldDate);
 			
 			print("Difference: " + difference);
 			
 			timeleftHour = 4-(int)difference.TotalHours;
 			// difference.Minutes is 0 to 59, so this lands in 0 to 59 and is never negative.
 			// freeGift therefore turns on only when timeleftHour is below zero, which needs at
 			// least 5 whole hours since the stamp, because the cast truncates 4.9 hours to 4.
 			timeleftMinute = 60-(difference.Minutes+1);
 			
 			if ((timeleftHour <= 0 && timeleftMinute < 0) || timeleftHour < 0) {freeGift = true; }
 			// Pads single digits, so 7 is shown as "07".
 			if (timeleftMinute < 10) {
				timeleftMin = "0" + timeleftMinute.ToString("F0");
			} else {
				timeleftMin = timeleftMinute.ToString("F0");
			}
			
		}
		
	}
	
	/// <summary>
	/// On the first run it seeds 100 money and sets "carLock0" to 1. It then restores the mute and
	/// battery states and their button backgrounds.
	/// </summary>
	void getPrefs () {
		if (PlayerPrefs.GetInt("firstGame") == 0) {
			PlayerPrefs.SetInt("firstGame",1);
			PlayerPrefs.SetInt("money",100);
			PlayerPrefs.SetInt("carLock0",1);
		}
		
		bestScore = PlayerPrefs.GetInt("bestScore");
		
		if (PlayerPrefs.GetInt("mute") == 0) {
			sound = true;
			AudioListener.volume = 1;
		} else {
			sound = false;
			styleMute.normal.background = orangeEmpty;
		}
		
		if (PlayerPrefs.GetInt("battery") == 1) {
			battery = true;
			styleGraphics.normal.background = orangeEmpty;
		}
		
	}
	
	/// <summary>
	/// Overwrites the saved money with 10 and leaves the displayed field unchanged.
	/// </summary>
	void resetPrefs() {
		PlayerPrefs.SetInt("money",10);

	}
	

	/// <summary>
	/// Calls addSter five times, 20 seconds apart, for about 100 seconds of scaled time in all.
	/// </summary>
	IEnumerator addStarByTime () {
		
		int addTime = 20;
		
		yield return new WaitForSeconds(addTime);
		addSter();
				yield return new WaitForSeconds(addTime);
		addSter();
				yield return new WaitForSeconds(addTime);
		addSter();
				yield return new WaitForSeconds(addTime);
		addSter();
				yield return new WaitForSeconds(addTime);
		addSter();
				
		
		
	}
	
	
	
	/// <summary>
	/// moveFloat4 starts at 0 so the reward buttons begin with no size, while the other factors
	/// start at 1 so their panels begin off screen. Font sizes use integer division of the screen
	/// size; for example Y = 1080 gives Y/15 = 72.
	/// </summary>
	void initialize () {
		Resources.UnloadUnusedAssets();
		moveFloat1 = 1;
		moveFloat2 = 1;
		moveFloat3 = 1;
		moveFloat4 = 0;
		
		X = Screen.width;
		Y = Screen.height;
	
		styleMoneyText.fontSize = Y/15;
		styleStroke.fontSize = Y/15;
		styleStroke2.fontSize = Y/15;
		styleScore.fontSize = Y/15;
		styleGameOverText.fontSize = X/15;
		styleGameOverTextStroke.fontSize = X/15;
		settingsText.fontSize = Y/20;
		everPlayText.fontSize = Y/30;
		styleWinStroke.fontSize = Y/8;
		styleWinText.fontSize = Y/8;
		guiColor1.fontSize = Y/15;
		guiColor1b.fontSize = Y/15;
		
		StartCoroutine(getValues());
		
		// The scene needs objects carrying these tags. FindGameObjectWithTag returns null when
		// none exists, and the later audio.Play calls on that object would then throw.
		btnSound = GameObject.FindGameObjectWithTag("btnSound");
		slideInSound = GameObject.FindGameObjectWithTag("slideInSound");
		wastedSound = GameObject.FindGameObjectWithTag("wastedSound");
		hooraySound = GameObject.FindGameObjectWithTag("openSound");
		addMoneySound = GameObject.FindGameObjectWithTag("addMoneySound");
		drumRollSound = GameObject.FindGameObjectWithTag("drumRoll");
		
		
		// The finish callback is assigned before Configure, so a video can reward coins even when
		// it was not started through PlayAVideo.
		AdColony.OnVideoFinished = OnVideoFinished;
		
		AdColony.Configure( 
		"1.0", // Arbitrary app version
		"YOUR_ADCOLONY_APP_ID", // Replace with the unique application ID that you receive from AdColony's control panel when setting up your app
		"YOUR_ADCOLONY_ZONE_ID" ); // This is the zone ID you receive from our control panel when you register a vertical ad unit


	// Starts the Play Games connection only when no user is signed in yet.
	if(!GPGSUnityPlugin.IsSignedIn())
	{
		GPGSUnityPlugin.StartConnections();
	}
	
	
	
	if(Advertisement.isSupported)
            {
                // Initialize Unity Ads. Pass false to prevent test mode being set
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
            else
            {
                Debug.Log("Platform not supported");
            }
	
		}
		
	/// <summary>
	/// Counts score down from 10 to 0, then counts money up from its current value once per stored
	/// unit. Each step waits 1/(temp+1) seconds, so the count takes just under one second: 100
	/// coins means 100 waits of 1/101 s. The final assignment makes the field match the saved value
	/// even if addMunt ran meanwhile.
	/// </summary>
	IEnumerator getValues () {
		
		int temp = PlayerPrefs.GetInt("money");
		for (int i = 10;i >= 0;i--) {
			score = i;
			yield return new WaitForSeconds(0.01f);
		}
		
		for (int i = 0;i < temp;i++) {
			money++;
			yield return new WaitForSeconds(1f/(temp+1));
		}
		money = PlayerPrefs.GetInt("money");
	}

	/// <summary>
	/// The order matters: the lerps move their targets first, and guiMover runs last so OnGUI this
	/// frame sees the updated factors.
	/// </summary>
	void Update () {


if (kadoMove) {
			targetKado = Mathf.Lerp(targetKado, targetVariable, Time.deltaTime * 10);
			present.transform.localScale = new Vector3(targetKado,targetKado,targetKado);
		}

		// Adds one point per second of play. The tick stops once GameOver is set.
		if (scoreCounter > 0 && Time.time - scoreCounter > 1 && !GameOver) {
			scoreCounter = Time.time;
			addScore(1);
		}
		
		if (moveGui) {
			// Sliding in eases fast (rate 7) toward 0, and sliding out eases slowly (rate 2)
			// toward the screen width X.
			if (moveDir == "in") {
				target = Mathf.Lerp(target, 0f, Time.deltaTime * 7);
			}
			
			if (moveDir == "out") {
				target = Mathf.Lerp(target, X, Time.deltaTime * 2);
			}
		}
		if (GameOver) {
			scaler = Mathf.Lerp(scaler, scaleTarget, Time.deltaTime * 20);
		}
		
		guiMover();
		 
	}
	/// <summary>
	/// Any amount other than 5 counts as 1: addMunt(3) adds 1 and addMunt(5) adds 5. The new total
	/// is saved at once.
	/// </summary>
	public void addMunt(int aantal) {
		if (aantal != 5) {
			aantal = 1;
		}
		money += aantal;
		PlayerPrefs.SetInt("money",money);
	}

	/// <summary>
	/// Star thresholds are 30, 80, 150, 250 and 400 for the 1st through 5th step up from one star.
	/// Each call adds at most one star, and with 0 stars nothing is added here. Example: with 2
	/// stars, going from 79 to 80 points adds the third star.
	/// </summary>
	public void addScore (int amount) {
		if (!GameOver) {
			score += amount;
			if (aantalSterren == 1) {
				if (score >= 30) {
					addSter();
				}
			} else if (aantalSterren == 2) {
				if (score >= 80) {
					addSter();
				}
			} else if (aantalSterren == 3) {
				if (score >= 150) {
					addSter();
				}
			} else if (aantalSterren == 4) {
				if (score >= 250) {
					addSter();
				}
			} else if (aantalSterren == 5) {
				if (score >= 400) {
					addSter();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Each frame lowers the volume by deltaTime/5, so a full-volume track fades in about 5
	/// seconds. Because deltaTime follows timeScale, the fade slows during slow motion.
	/// </summary>
	IEnumerator fadeMusic () {
		while(gameMusic.volume > 0) {
			gameMusic.volume -= Time.deltaTime/5;
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// setupNotififations runs first so freeGift and the countdown are current before the result
	/// panels appear. The leaderboard always gets the higher of the run score and the stored best.
	/// </summary>
	public void gameOver(string text) {
		StartCoroutine(fadeMusic());
		setupNotififations();
		showTextGameOver = true;
		
		if (score > bestScore) {
			newBest = true;
			bestScore = score;
			PlayerPrefs.SetInt("bestScore",score);
			GPGSUnityPlugin.SubmitScoreImmediate(leaderboardid,score);
			} else {
			GPGSUnityPlugin.SubmitScoreImmediate(leaderboardid,bestScore);
			}
		
		
		

		
		mainCam.GetComponent<cameraScript>().targetSize = 5;
		mainCam.GetComponent<cameraScript>().zoomSpeed = 1.2f;
		
			// gameOverText is set before GameOver becomes true, because OnGUI draws the text as
			// soon as GameOver is set.
			gameOverText = text;
			GameOver = true;
			
				mainCam.GetComponent<CC_Vintage>().enabled = true;
				StartCoroutine(showGameOverGui());

	}
	
	/// <summary>
	/// Lowers timeScale by 0.02 every 0.05 scaled seconds, stopping at 0.2 or as soon as
	/// showTextGameOver is cleared.
	/// </summary>
	IEnumerator makeSlowMotion () {
		while (Time.timeScale > 0.2f && showTextGameOver) {
			Time.timeScale -= 0.02f;
			yield return new WaitForSeconds(0.05f);
		}
	}
	

	/// <summary>
	/// Each Lerp closes a fixed fraction of the gap per frame, so the factors approach their
	/// targets gradually and never land exactly on them.
	/// </summary>
	void guiMover () {


		if (gameOverGui1) {
			moveFloat2 = Mathf.Lerp(moveFloat2, 0f, Time.deltaTime * 5);
			moveFloat1 = Mathf.Lerp(moveFloat1, 1, Time.deltaTime * 3);
		}
		if (gameOverGui2) {
			moveFloat3 = Mathf.Lerp(moveFloat3, 0f, Time.deltaTime * 5);
		}
		if (gameOverGui4) {
			moveFloat4 = Mathf.Lerp(moveFloat4, 1f, Time.deltaTime * 10);
		}
		

	}
	/// <summary>
	/// Setting moveFloat1 to 0 drops the game-over text onto the screen at once. After gameOverGui1
	/// is set, guiMover eases moveFloat1 back to 1, which lifts the text up by a screen width and
	/// off the top.
	/// </summary>
	void showGameOverText() {
		wastedSound.audio.Play();
		moveFloat1 = 0;
		showTextGameOver = true;
		Time.timeScale = 0.2f;
		StartCoroutine(makeSlowMotion());

		changeTextColor();
	}
	
	/// <summary>
	/// Alternates the car button's background every 0.4 seconds and stops rescheduling once start
	/// is true.
	/// </summary>
	void changeCarSelColor () {
		carSelBool = !carSelBool;
		if (carSelBool) {
			styleCar.normal.background = carBlue;
		} else {
			styleCar.normal.background = carOrange;
		}
		
		
		if (!start) {
		Invoke("changeCarSelColor",0.4f);
		}
		
	}
	/// <summary>
	/// Reschedules itself every 0.4 seconds with no stop condition, so the blinking continues until
	/// the scene unloads.
	/// </summary>
	void changeTextColor () {

		colorBool = !colorBool;
		if (colorBool) {
			guiColor1.normal.textColor = Color.black;
			styleEarn.normal.background = earnOrange;
			styleWin.normal.background = winOrange;
		} else {
			guiColor1.normal.textColor = Color.yellow;
			styleEarn.normal.background = earnBlue;
			styleWin.normal.background = winBLue;
		}
		
		Invoke("changeTextColor",0.4f);
	}
	
	/// <summary>
	/// These waits use scaled time. With timeScale at 0.2, the 0.8-second wait lasts about 4 real
	/// seconds before normal speed returns.
	/// </summary>
	IEnumerator showGameOverGui () {
		yield return new WaitForSeconds (0.6f);
		showGameOverText();
		yield return new WaitForSeconds (0.8f);
		gameOverGui1 = true;
		showTextGameOver = false;
		Time.timeScale = 1;
		hideSterren = true;
		yield return new WaitForSeconds (0.05f);
		
		// The "ads" counter goes from 0 to 1 and then 1 to 2 on the first two game overs, and
		// every later game over shows an ad.
		if (PlayerPrefs.GetInt("ads") > 1) {
			admob.GetComponent<admobScript>().showAd();
		} else {
			PlayerPrefs.SetInt("ads",PlayerPrefs.GetInt("ads")+1);
		}
		slideInSound.audio.Play();
		yield return new WaitForSeconds (0.15f);
		gameOverGui2 = true;
		slideInSound.audio.Play();
		yield return new WaitForSeconds (0.2f);
		gameOverGui3 = true;
		yield return new WaitForSeconds (0.3f);
		gameOverGui4 = true;
	}
	
	/// <summary>
	/// Resetting the flash count to 8 gives eight toggles 0.3 s apart, about 2.4 s in all. Since
	/// the count is even, the stars end in the same visibility they started with.
	/// </summary>
	public void addSter () {
		aantalSterren++;
		aantalFlashes = 8;
		flashSterren();
	}
	
	/// <summary>
	/// If addSter is called during a flash, a second Invoke chain starts, and both chains decrement
	/// the same counter.
	/// </summary>
	void flashSterren () {
		if (aantalFlashes > 0) {
			Invoke ("flashSterren",0.3f);
			showSterren = !showSterren;
			aantalFlashes--;
		}
	}
	
	/// <summary>
	/// Setting target to -X and easing it to 0 brings the two title boxes in from opposite sides.
	/// moveFalse stops the easing after 3 seconds.
	/// </summary>
	void moveIn () {
		moveDir = "in";
		moveGui = true;
		Invoke("moveFalse",3f);
		target = -X;
	}
	
	/// <summary>
	/// Starts play. scoreCounter starts the per-second score ticks, and start stops the car button
	/// blink and hides the start-screen buttons.
	/// </summary>
	public void moveOut () {
		scoreCounter = Time.time;
		start = true;
		moveDir = "out";
		moveGui = true;
		Invoke("moveFalse",3f);
	}
	
	void moveFalse () {
		moveGui = false;
	}
	
	/// <summary>
	/// Mutes all audio when the video starts. OnVideoFinished grants 20 coins whatever ad_was_shown
	/// says and restores the volume only when sound is on.
	/// </summary>
	public void PlayAVideo(string zoneID)
	{

	    AdColony.OnVideoStarted = OnVideoStarted;
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.ShowVideoAd(zoneID);	
	}
	
	public void OnVideoStarted()
	{
		Debug.Log("speel video af");
		AudioListener.volume = 0;
	}
	
	void OnVideoFinished(bool ad_was_shown)
	{

		Debug.Log("Video is klaar");
		StartCoroutine(addRewardCoins(20));
		
		if (sound) {
			AudioListener.volume = 1;
		}

	}
	
	public void ShowRewardedAd () {
        string zoneId = "rewardedVideoZone";
        if (string.IsNullOrEmpty(zoneId))
        {
            zoneId = null;
        }
 
        // pause asks Unity Ads to pause the game while the ad plays. HandleShowResult receives the
        // outcome.
        ShowOptions options = new ShowOptions();
        options.pause = true;
        options.resultCallback = HandleShowResult;
      
        Advertisement.Show(zoneId, options);
	
    }
	    public void HandleShowResult(ShowResult result)
    {
        // A finished ad gives 20 coins, a skipped one gives 10, and a failed one gives nothing.
        switch (result)
        {
	        case ShowResult.Finished:
	            StartCoroutine(addRewardCoins(20));

	            break;
	        case ShowResult.Skipped:
		        StartCoroutine(addRewardCoins(10));
	            break;
	        case ShowResult.Failed:
	            break;
        }
	
    }


	/// <summary>
	/// The full amount is saved before the animation, so leaving early loses nothing. The display
	/// then rises one unit per 2/aantal seconds, about 2 seconds in all; for 20 coins that is one
	/// step every 0.1 s. showEarned stays set, so OnGUI keeps the "cash earned" panel in place of
	/// further offers.
	/// </summary>
	IEnumerator addRewardCoins (int aantal) {
	    showEarned = true;
		coinsEarned = aantal;
		PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")+aantal);
		
		for (int i = 0;i < aantal;i++) {
			money++;
			addMoneySound.audio.Play();
			yield return new WaitForSeconds(2f/aantal);
		}
		
	}
	
	/// <summary>
	/// loading hides the main HUD. The scene reloads only after the camera fade reports its length
	/// plus 0.2 s, which avoids cutting the fade short.
	/// </summary>
	public IEnumerator RestartLevel () {
		moveIn();
		GameOver = false;
		
		loading = true;
		float fadeTime = camm.GetComponent<cameraScript>().BeginFade(1);
		yield return new WaitForSeconds (fadeTime+0.2f);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void toggleMute () {
		sound = !sound;
		if (sound) {
			AudioListener.volume = 1;
			styleMute.normal.background = blueEmpty;
			PlayerPrefs.SetInt("mute",0);
		} else {
			AudioListener.volume = 0;
			styleMute.normal.background = orangeEmpty;
			
			PlayerPrefs.SetInt("mute",1);
		}
	}
	
	/// <summary>
	/// Battery saver selects quality level 2, and turning it off selects level 1.
	/// </summary>
	void toggleBattery () {
		battery = !battery;
		
		if (battery) {
			PlayerPrefs.SetInt("battery",1);
			QualitySettings.SetQualityLevel(2);
			styleGraphics.normal.background = orangeEmpty;
		} else {
			PlayerPrefs.SetInt("battery",0);
			QualitySettings.SetQualityLevel(1);
			styleGraphics.normal.background = blueEmpty;
		}
	}
	
	/// <summary>
	/// On resume the volume is restored only if the saved mute flag is off.
	/// </summary>
	public void togglePause () {
		pause = !pause;
		
		
		if (pause) {
			Time.timeScale = 0;
			AudioListener.volume = 0;
		} else {
			Time.timeScale = 1;
			if (PlayerPrefs.GetInt("mute") == 0) {
				AudioListener.volume = 1;
			}
		}
		
	}
	/// <summary>
	/// Every 0.02 s while kadoMove is set, it picks a new random scale between 2.9 and 3.6. Update
	/// eases toward each pick, which makes the present shake.
	/// </summary>
	void shakeKado () {
	if (kadoMove) {
		targetVariable = UnityEngine.Random.Range (2.9f,3.6f);
		Invoke("shakeKado",0.02f);
		}
	}
	
	IEnumerator showGift() {
	
	hideGui = true;
			
				
			// The present is parented to the camera 10 units in front of it, so it stays in view
			// if the camera moves.
			present = Instantiate(kado, mainCam.transform.position + mainCam.transform.forward * 10, Quaternion.identity) as GameObject;
			present.transform.parent = mainCam.transform;
			
			targetVariable = 4.2f;
			addMoneySound.audio.Play();
			
			yield return new WaitForSeconds (0.7f);
			
			kadoMove = true;
			shakeKado();
			
			yield return new WaitForSeconds (0.2f);
			drumRollSound.audio.Play();
			yield return new WaitForSeconds (0.8f);
			kadoMove = false;
			present.renderer.enabled = false;
			showWinAmount = true;
			
			
			// The integer form of Random.Range excludes its maximum, so the prize is 70 to 149.
			int amount	= UnityEngine.Random.Range (70,150);
			winAmount = amount;
			
			yield return new WaitForSeconds (2f);
			
			showWinAmount = false;
			
			hideGui = false;
			
			Destroy(present.gameObject);
			// Restamping the time restarts the gift window. The hours and minutes shown stay at 5
			// and 0 until setupNotififations recomputes them.
			PlayerPrefs.SetString("sysString",DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetInt("timer",0);
			timeleftHour = 5;
			timeleftMinute = 0;
			
			StartCoroutine(addRewardCoins(amount));
			freeGift = false;
			
	}
	
	/// <summary>
	/// hideGui chooses between the normal interface and the gift prize display. Inside the normal
	/// interface, the flags settings, everPlayMenu, start, loading and pause decide which screens
	/// are drawn.
	/// </summary>
	void OnGUI() {
	
	if (!hideGui) {
	
		//***** main gui
		if (!showTextGameOver && !loading && !settings && start && !everPlayMenu) {
			if (GameOver) {
				// As moveFloat3 falls from 1 to 0 the font grows from Y/15 to twice that; with Y =
				// 1080 it goes from 72 to 144.
				styleScore.fontSize = (int)(Y/15+(Y/15)-(Y/15)*moveFloat3);
				styleStroke2.fontSize = (int)(Y/15+(Y/15)-(Y/15)*moveFloat3);
				styleScore.alignment = TextAnchor.UpperCenter;
				styleStroke2.alignment = TextAnchor.UpperCenter;
			}
			
			// Six copies offset by X/200 and Y/200 in the stroke style sit under one copy in
			// styleScore to fake an outline. The x position moves from near the left edge when
			// moveFloat3 is 1 to centred when it is 0.
			GUI.Box(new Rect(X/100-X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100,Y/20,Y/10),string.Empty+score,styleStroke2);
			GUI.Box(new Rect(X/100+X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100,Y/20,Y/10),string.Empty+score,styleStroke2);
			GUI.Box(new Rect(X/100-X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100-Y/200,Y/20,Y/10),string.Empty+score,styleStroke2);
			GUI.Box(new Rect(X/100+X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100-Y/200,Y/20,Y/10),string.Empty+score,styleStroke2);
			GUI.Box(new Rect(X/100-X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100+Y/200,Y/20,Y/10),string.Empty+score,styleStroke2);
			GUI.Box(new Rect(X/100+X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100+Y/200,Y/20,Y/10),string.Empty+score,styleStroke2);
			GUI.Box(new Rect(X/100+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/100,Y/20,Y/10),string.Empty+score,styleScore);
			
			// The money counter uses the same outline trick, anchored near the right edge.
			GUI.Box(new Rect(X-Y/8.5f-X/200,Y/100,Y/20,Y/10),string.Empty+money.ToString("F0"),styleStroke);
			GUI.Box(new Rect(X-Y/8.5f+X/200,Y/100,Y/20,Y/10),string.Empty+money.ToString("F0"),styleStroke);
			GUI.Box(new Rect(X-Y/8.5f-X/200,Y/100-Y/200,Y/20,Y/10),string.Empty+money.ToString("F0"),styleStroke);
			GUI.Box(new Rect(X-Y/8.5f+X/200,Y/100-Y/200,Y/20,Y/10),string.Empty+money.ToString("F0"),styleStroke);
			GUI.Box(new Rect(X-Y/8.5f-X/200,Y/100+Y/200,Y/20,Y/10),string.Empty+money.ToString("F0"),styleStroke);
			GUI.Box(new Rect(X-Y/8.5f+X/200,Y/100+Y/200,Y/20,Y/10),string.Empty+money.ToString("F0"),styleStroke);
			GUI.Box(new Rect(X-Y/8.5f,Y/100,Y/20,Y/10),string.Empty+money.ToString("F0"),styleMoneyText);
			GUI.Box(new Rect(X-Y/14,Y/32,Y/15,Y/15),string.Empty,styleMoney);
			
			if (GUI.Button(new Rect(X-Y/14,Y/32+Y/15,Y/15,Y/18),string.Empty,pauseBtn))
			{btnSound.audio.Play();
				togglePause();
			}
			
			
		}
		
		if (GameOver && !settings && !everPlayMenu) {
			GUI.Box(new Rect(X/2-Y/20-X/150,Y/2-Y/10-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverTextStroke);
			GUI.Box(new Rect(X/2-Y/20-X/150,Y/2-Y/10-X/150-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverTextStroke);
			GUI.Box(new Rect(X/2-Y/20-X/150,Y/2-Y/10+X/150-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverTextStroke);
			GUI.Box(new Rect(X/2-Y/20+X/150,Y/2-Y/10-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverTextStroke);
			GUI.Box(new Rect(X/2-Y/20+X/150,Y/2-Y/10-X/150-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverTextStroke);
			GUI.Box(new Rect(X/2-Y/20+X/150,Y/2-Y/10+X/150-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverTextStroke);
			GUI.Box(new Rect(X/2-Y/20,Y/2-Y/10-moveFloat1*X,Y/20,Y/10),string.Empty+gameOverText,styleGameOverText);
			
			
			
			
			// These styles are shared with the HUD score, so the size is reset here to draw the
			// best score at base size; the HUD code enlarges them again on the next frame.
			styleScore.fontSize = Y/15;
			styleStroke2.fontSize = Y/15;
			
			if (!showTextGameOver) {
			GUI.Box(new Rect(X/100-X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6,Y/20,Y/10),"top# "+bestScore,styleStroke2);
			GUI.Box(new Rect(X/100+X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6,Y/20,Y/10),"top# "+bestScore,styleStroke2);
			GUI.Box(new Rect(X/100-X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6-Y/200,Y/20,Y/10),"top# "+bestScore,styleStroke2);
			GUI.Box(new Rect(X/100+X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6-Y/200,Y/20,Y/10),"top# "+bestScore,styleStroke2);
			GUI.Box(new Rect(X/100-X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6+Y/200,Y/20,Y/10),"top# "+bestScore,styleStroke2);
			GUI.Box(new Rect(X/100+X/200+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6+Y/200,Y/20,Y/10),"top# "+bestScore,styleStroke2);
			GUI.Box(new Rect(X/100+X/2-Y/40-(X/2-Y/40)*moveFloat3,Y/6,Y/20,Y/10),"top# "+bestScore,styleScore);
			}
			
			// Below 100 money the panel shows the remainder, for example 37 money shows "63 cash
			// to go". At 100 or more it offers the car-win scene.
			if (money < 100) {
				GUI.Box(new Rect(X/2-X/2.38f+moveFloat2*X,Y/2-Y/4,X/1.19f,Y/5.6f),string.Empty,guiColor2);
				GUI.Box(new Rect(X/2-X/2.4f+moveFloat2*X,Y/2-Y/4,X/1.2f,Y/6),(100-money)+" cash to go",guiColor1);
			} else {
				GUI.Box(new Rect(X/2-X/2.38f+moveFloat2*X,Y/2-Y/4,X/1.19f,Y/5.6f),string.Empty,guiColor2);
				GUI.Box(new Rect(X/2-X/2.4f+moveFloat2*X,Y/2-Y/4,X/1.2f,Y/6),"  win a new car",guiColor1b);
				
				if (GUI.Button(new Rect(X/2-X/14+X/3.2f,Y/3.7f,X/7*moveFloat4,Y/8*moveFloat4),string.Empty,styleWin))
				{Application.LoadLevel("carWinScene");
					btnSound.audio.Play();
				}
				

			}
			
			// The offer panel tries, in order: coins already earned, the free gift, an AdColony
			// video, a Unity ad, and finally the countdown to the next gift.
			if (!showEarned) {
			if (freeGift) {
					GUI.Box(new Rect(X/2-X/2.38f+moveFloat3*X,Y/2,X/1.19f,Y/5.6f),string.Empty,guiColor2);
					GUI.Box(new Rect(X/2-X/2.4f+moveFloat3*X,Y/2,X/1.2f,Y/6),"  free gift",guiColor1b);
					
					if (GUI.Button(new Rect(X/2-X/14+X/3.2f,Y/2+Y/45,X/7*moveFloat4,Y/8*moveFloat4),string.Empty,styleKado))
					{
						StartCoroutine(showGift());
					}
				} else if (AdColony.IsVideoAvailable ("YOUR_ADCOLONY_ZONE_ID")) {
					
					GUI.Box(new Rect(X/2-X/2.38f+moveFloat3*X,Y/2,X/1.19f,Y/5.6f),string.Empty,guiColor2);
					GUI.Box(new Rect(X/2-X/2.4f+moveFloat3*X,Y/2,X/1.2f,Y/6),"  earn cash",guiColor1b);
					
					if (GUI.Button(new Rect(X/2-X/14+X/3.2f,Y/2+Y/45,X/7*moveFloat4,Y/8*moveFloat4),string.Empty,styleEarn))
					{btnSound.audio.Play();
						PlayAVideo("YOUR_ADCOLONY_ZONE_ID");
					}
				} else if (Advertisement.IsReady()) {
					GUI.Box(new Rect(X/2-X/2.38f+moveFloat3*X,Y/2,X/1.19f,Y/5.6f),string.Empty,guiColor2);
					GUI.Box(new Rect(X/2-X/2.4f+moveFloat3*X,Y/2,X/1.2f,Y/6),"  earn cash",guiColor1b);
					
					if (GUI.Button(new Rect(X/2-X/14+X/3.2f,Y/2+Y/45,X/7*moveFloat4,Y/8*moveFloat4),string.Empty,styleEarn))
					{btnSound.audio.Play();
						ShowRewardedAd();
					}
					
				} else {
					GUI.Box(new Rect(X/2-X/2.38f+moveFloat3*X,Y/2,X/1.19f,Y/5.6f),string.Empty,guiColor2);
					GUI.Box(new Rect(X/2-X/2.4f+moveFloat3*X,Y/2,X/1.2f,Y/6)," free cash in "+timeleftHour+"#"+timeleftMin,guiColor1b);
					
				
				}
			
			} else {
				GUI.Box(new Rect(X/2-X/2.38f+moveFloat3*X,Y/2,X/1.19f,Y/5.6f),string.Empty,guiColor2);
					GUI.Box(new Rect(X/2-X/2.4f+moveFloat3*X,Y/2,X/1.2f,Y/6),coinsEarned+" cash earned",guiColor1);
			}
			
			
			// The bottom buttons rise from below the screen edge as moveFloat3 goes to 0.
			if (GUI.Button(new Rect (X/2-X/14,Y-X/10+X/10*moveFloat3,X/7,X/14),string.Empty,stylePlay))
			{  btnSound.audio.Play();
				StartCoroutine(RestartLevel());
				Time.timeScale = 1;
			}
			
			if (GUI.Button(new Rect (X/2-X/14+X/6,Y-X/10+X/10*moveFloat3,X/7,X/14),string.Empty,styleSettings))
			{btnSound.audio.Play();
				settings = true;
				}
				
				if (GUI.Button(new Rect (X/2-X/14-X/6,Y-X/10+X/10*moveFloat3,X/7,X/14),string.Empty,styleLeaderboard))
			{btnSound.audio.Play();

			GPGSUnityPlugin.BeginUserInitiatedSignIn();
			GPGSUnityPlugin.ShowLeaderboard(leaderboardid);
				}
			
		}
		
		// Title boxes and the start-screen buttons are drawn whenever settings and the EveryPlay
		// menu are closed; the car, settings and arrow controls appear only before play starts.
		if(!settings) {
			if (!everPlayMenu) {
			
			GUI.Box(new Rect(X/2-Y/6+target,Y/3-Y/13,Y/3,Y/12),string.Empty,styleText1);
			GUI.Box(new Rect(X/2-Y/8-target,Y/3,Y/4,Y/12),string.Empty,styleText2);
			
			if (!start) {if (GUI.Button(new Rect(Y/50,Y-X/14-Y/50,X/7,X/14),string.Empty,styleCar))
			{btnSound.audio.Play();
				
				Application.LoadLevel("carSelectScene");
				
				}
			
			if (GUI.Button(new Rect(X-X/7-Y/50,Y-X/14-Y/50,X/7,X/14),string.Empty,styleSettings))
			{btnSound.audio.Play();
				settings = true;
				}
			GUI.Box(new Rect(Y/50,Y/2,X/6,X/6),string.Empty,BtnL);
			GUI.Box(new Rect(X-X/6-Y/50,Y/2,X/6,X/6),string.Empty,btnR);
			
			
	
			
			
			}
			
			}
		} else {
		
			// The settings screen replaces everything above it, and its buttons save their state
			// through the toggle methods.
			GUI.Box(new Rect(0,0,X,Y),string.Empty,transGrey);
			if (GUI.Button(new Rect(Y/50,Y/50,X/10,X/20),string.Empty,styleReturn))
			{btnSound.audio.Play();
				settings = false;
				}
			
			GUI.Box(new Rect(X/2f,Y/12*2,Y/4,Y/12),"mute",settingsText);
			if (GUI.Button(new Rect(X/2+X/5,Y/12*2,X/10,X/20),string.Empty,styleMute))
			{btnSound.audio.Play();
				toggleMute();
				}
				
			
			
			// The battery row appears only while the "settings" preference is 0.
			if (PlayerPrefs.GetInt("settings") == 0) {
				GUI.Box(new Rect(X/2f,Y/12*4,Y/4,Y/12),"battery saver",settingsText);
				if (GUI.Button(new Rect(X/2+X/5,Y/12*4,X/10,X/20),string.Empty,styleGraphics))
				{btnSound.audio.Play();
				toggleBattery();
				}
			}
			
			GUI.Box(new Rect(X/2f,Y/12*6,Y/4,Y/12),"restore purchases",settingsText);
			if (GUI.Button(new Rect(X/2+X/5,Y/12*6,X/10,X/20),string.Empty,styleEmpty))
			{btnSound.audio.Play();
				// Needs an object tagged "unibill" that carries IAPscript.
				GameObject.FindGameObjectWithTag("unibill").GetComponent<IAPscript>().restore();
				settings = false;
				}
		}
		
		// The row is centred: with n stars each Y/10 wide, it starts at X/2 - n*Y/20. For n = 3
		// and Y = 1000, it spans X/2 - 150 to X/2 + 150.
		if (showSterren && !hideSterren){
			for (int a = 0;a < aantalSterren;a++) {
			
			GUI.Box(new Rect(X/2-aantalSterren*Y/20+a*Y/10,0,Y/10,Y/10),string.Empty,styleSter);
			
			}
		}
		
		if (pause) {
			GUI.Box(new Rect(0,0,X,Y),string.Empty,transGrey);
			if (GUI.Button(new Rect(X/2-X/20,Y/2-X/20,X/10,X/10),string.Empty,pauseBtn))
			{btnSound.audio.Play();
				togglePause();
			}
		}
		
		} else {
			// During the gift sequence only the prize and a coin icon are drawn, using the same
			// outline trick.
			if(showWinAmount) {
				
				GUI.Box(new Rect(X/2-Y/20-X/200,Y/2-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinStroke);
				GUI.Box(new Rect(X/2-Y/20+X/200,Y/2-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinStroke);
				GUI.Box(new Rect(X/2-Y/20-X/200,Y/2-Y/200-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinStroke);
				GUI.Box(new Rect(X/2-Y/20+X/200,Y/2-Y/200-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinStroke);
				GUI.Box(new Rect(X/2-Y/20-X/200,Y/2+Y/200-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinStroke);
				GUI.Box(new Rect(X/2-Y/20+X/200,Y/2+Y/200-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinStroke);
				GUI.Box(new Rect(X/2-Y/20,Y/2-Y/20,Y/20,Y/10),string.Empty+winAmount.ToString("F0"),styleWinText);


				GUI.Box(new Rect(X/2-Y/14+Y/5,Y/2+Y/50-Y/20,Y/10,Y/10),string.Empty,styleMoney);		

		} 
		
		}
	}
}
