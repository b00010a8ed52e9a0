/*
 * Runs the driving scene's HUD: each frame it shows the saved coin total, fills the speed bar and
 * counts down the round timer. End states (time up, crash, full game over, win) freeze play with
 * timeScale 0, mute the listener and make the truck kinematic. Recovery buttons undo that freeze,
 * either by spending coins kept in PlayerPrefs or by starting an internet check before a rewarded
 * video. Sound goes through the BGSound on "forSound". Every truck access indexes
 * BRAVELINSmoothCamera.UserTruck with the saved "MyTruck" value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public class PLAY_AREA : MonoBehaviour {
	//for car controller button
	public RawImage GearButton; //forward and reverce button i.e. gear shift button
	int gear = 0; //used to change gear from forward and reverce 
	public static bool ReversCar = false; //true while the car is in reverce gear
	public Text CoinBox;
public Canvas PuaseCanvas;
public Image SpeedFill;

public Text Timer;
/// <summary>
/// Seconds left in the round. Start replaces the 30 with the saved "Timer" value, and an absent key
/// reads as 0.
/// </summary>
private float TimerCounter = 30f;
TimeSpan Ts;
public Canvas TimeUpCanvas;

public Canvas GameOverCanvas;
public Text LevelTEXT;
public Text BonusTEXt;
public Text TotalTEXT;
public Canvas GamewinCanvas;

public Canvas FullOver;

public Image CarLife;
public Canvas NO_Internet;
public Canvas NoCoinCanvas;
public RCC_Camera Rcc_Cam;
	//ad button
	public Button WatchVideoTime;
	public Button WatchVideoLife;
	// Use this for initialization
	void Start () {
		// The static flag outlives a scene reload, so it is reset here to agree with gear, which
		// starts at 0 in the new instance.
		ReversCar = false;
		// Moves the AudioListener from the persistent sound object onto this one. Home_Click and
		// Restart_Click move it back before leaving the scene.
		GameObject s=GameObject.Find("forSound");
		if(s){
		Destroy (s.GetComponent <AudioListener> ());
		gameObject.AddComponent <AudioListener> ();
		}
		GetComponent<Level> ().enabled = true;
		VolumeONOFF ();
		GameObject adObject=GameObject.Find("Mobile_AD");
		if(adObject){
		GoogleMobileAdsDemoScript  Ads=adObject.GetComponent<GoogleMobileAdsDemoScript>();
		Ads.HideBannerTop();
		Ads.HideBannerAds ();
		}
		TimerCounter=PlayerPrefs.GetFloat("Timer");
	}
	
	// Update is called once per frame
	void Update () {
	// Total_Coin is re-read every frame, so purchases and rewards written to PlayerPrefs show on
	// the next frame.
	int total=PlayerPrefs.GetInt ("Total_Coin");
		CoinBox.text = total.ToString ();
		Speed_Metar ();
		Time_StarDisplay ();
	}
	public void VolumeONOFF() {
		// A soundImage of 1 means muted, and then both tracks stop. Any other value, including an
		// absent key, stops the menu music and starts the play-area loop.
		int OnOff = PlayerPrefs.GetInt ("soundImage");
		if (OnOff != 1) {
			GameObject s=GameObject.Find("forSound");
			if(s){
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgStop ();
			bg.playAreaPlay();
			}
		}else{
			GameObject s=GameObject.Find("forSound");
			if(s){
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgStop ();
				bg.playAreaStop();
			}
		}
	}
	public void musicOnOff(){
		// Toggles on sound1. A value of 0 (or an absent key) switches to muted and writes 1 to
		// sound1 and soundImage. A value of 1 restarts the play-area loop and writes 0. Both
		// branches set allSound to 1, which the menu's Start checks.
		int OnOff = PlayerPrefs.GetInt ("sound1");
		if (OnOff == 0) {
			GameObject s=GameObject.Find("forSound");
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgStop ();
			bg.playAreaStop();
			PlayerPrefs.SetInt ("sound1", 1);
			PlayerPrefs.SetInt ("allSound", 1);
			PlayerPrefs.SetInt ("soundImage", 1);
		} else {
			GameObject s=GameObject.Find("forSound");
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgStop ();
			bg.playAreaPlay();
			PlayerPrefs.SetInt ("sound1", 0);
			PlayerPrefs.SetInt ("allSound", 1);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
	}
	//gear shift button for car controller
	public void gear_Click(){
		ClickSound ();
		//for change value forward to reverce or reverce to forward
		if(gear == 0) { //gear = 0 so car is moving forward
			ReversCar = true;  //set it to true for moving car in reverce direction
			GearButton.GetComponent<RectTransform>().pivot = new Vector2(0.14f, 1.3f);//to shift button position down i.e. changing symbol A to == 
			// The controller's ChangingGear coroutine is started by name, with -1 for reverse here
			// and 0 for forward in the other branch.
			GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<RCC_CarControllerV3> ().StartCoroutine ("ChangingGear", -1);
			gear = 1; //set it to 1 as now car is in reverce mode
		}
		else if(gear == 1) { //gear = 1 so car is moving reverce
			ReversCar = false; //set it to false for moving car in forward direction 
			GearButton.GetComponent<RectTransform>().pivot = new Vector2(0.14f, -0.15f); //to change symbol
			GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<RCC_CarControllerV3> ().StartCoroutine ("ChangingGear", 0);  
			gear = 0; //set it to 0 as now car is in forward mode
		}
	}
	public void Ok_Nointerne(){
		ClickSound ();
		NO_Internet.enabled = false;
	}
	//update car speed
	public void Speed_Metar(){
		// The fill is speed divided by 50, so a speed of 25 gives half a bar and 50 gives a full
		// one.
		SpeedFill.fillAmount = GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<RCC_CarControllerV3> ().speed /50f;
	}
	public void Home_Click(){
		ClickSound ();
		// Clearing OneTimeSound makes the menu's Start run VolumeONOFF again, which restarts the
		// menu music after this scene's loop.
		PlayerPrefs.SetInt ("OneTimeSound", 0);
		GameObject s=GameObject.Find("forSound");
		if(s){
		Destroy (gameObject.GetComponent <AudioListener> ());
		s.AddComponent <AudioListener> ();
		}
		GameObject adObject=GameObject.Find("Mobile_AD");
		if(adObject){
		GoogleMobileAdsDemoScript  Ads=adObject.GetComponent<GoogleMobileAdsDemoScript>();
		Ads.Show_I();
		}
		SceneManager.LoadScene ("Splace");
		// timeScale and listener volume are global, and a paused or ended round leaves them at 0.
		// Setting them right after LoadScene still takes effect because the load finishes at the
		// end of the frame.
		Time.timeScale = 1;
		AudioListener.volume = 1; 
	}
	//restart game
	public void Restart_Click() {
		ClickSound ();
		GameObject s=GameObject.Find("forSound");
		if(s){
		Destroy (gameObject.GetComponent <AudioListener> ());
		s.AddComponent <AudioListener> ();
		}
		Time.timeScale = 1;
		AudioListener.volume = 1; 
		SceneManager.LoadScene ("Loding...");
	}
	//pause the game over here
	public void Puase_Click() {
		ClickSound ();
		PuaseCanvas.enabled = true;
		// timeScale 0 stops physics and makes Time.deltaTime 0, which also freezes the round
		// timer. Volume 0 mutes every source heard through the listener.
		Time.timeScale = 0;
		AudioListener.volume = 0; 
	}
	///resume game card
	public void Resume_Click() {
		ClickSound ();
		PuaseCanvas.enabled = false;
		Time.timeScale = 1;
		AudioListener.volume = 1; 
	}
	//timer for game
	void Time_StarDisplay(){
		// Clamped at 0 so the display never goes negative. For example, 65.4 seconds left shows as
		// 01:05.
		TimerCounter = Mathf.Max(0,TimerCounter -  Time.deltaTime); //to decrease timer
		Ts = TimeSpan.FromSeconds (TimerCounter);
		int minutes = Ts.Minutes;
		int seconds = Ts.Seconds;
		Timer.text = minutes.ToString("00") + ":" + seconds.ToString("00");
		// The cast truncates, so time runs out once less than a second remains, for example 0.7.
		// Once Time_Up sets timeScale to 0, the counter stops falling, and this check calls
		// Time_Up every frame until time is bought back.
		if(((int)TimerCounter) == 0){
			Time_Up ();
		}
	}
	public void Time_Up(){
		TimeUpCanvas.enabled = true;
		Time.timeScale = 0;
		AudioListener.volume = 0; 
		Rcc_Cam.cameraMode = RCC_Camera.CameraMode.TPS;
		Rcc_Cam.ResetCamera ();
		// Kinematic means the truck takes no physics forces until a recovery method sets
		// isKinematic back to false.
		GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = true; 
	}
	public void Game_Over(){
		GameOverCanvas.enabled = true;
		Rcc_Cam.cameraMode = RCC_Camera.CameraMode.TPS;
		Rcc_Cam.ResetCamera ();
		Time.timeScale = 0;
		AudioListener.volume = 0; 
		GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = true; 
	}

	public void Full_Gameover(){
		FullOver.enabled = true;
		Rcc_Cam.cameraMode = RCC_Camera.CameraMode.TPS;
		Rcc_Cam.ResetCamera ();
		Time.timeScale = 0;
		AudioListener.volume = 0; 
		GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = true; 
		// AD waits in real time because timeScale is already 0 here, and a scaled wait would never
		// finish.
		StartCoroutine ("AD");
	}
	//horn stop when game over
	public void Stop_Horn(){
		GameObject s=GameObject.Find("forSound");
		BGSound bg=s.GetComponent<BGSound> ();
		bg.SHorn();
	}
	//Horn of truck onclik
	public void Horn_Click(){
		GameObject s=GameObject.Find("forSound");
		BGSound bg=s.GetComponent<BGSound> ();
		bg.HornC();
	}
	public void More_Game(){
		ClickSound ();
		GameObject s=GameObject.Find("Mobile_AD");
		if(s){
		GoogleMobileAdsDemoScript ad = s.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.MoreGames ();
		}
	}
	public void RateUs_Click(){
		ClickSound ();
		GameObject s=GameObject.Find("Mobile_AD");
		if(s){
		GoogleMobileAdsDemoScript ad = s.GetComponent<GoogleMobileAdsDemoScript> ();
		ad.RateUs ();
		}
	}

public void Game_Win(){
		int level = 200;
		// The bonus is twice the whole seconds left. With 12.7 seconds left it is 24, so 224 coins
		// are added to Total_Coin.
		int bonus = (int)TimerCounter * 2;
		int total = level + bonus;
		LevelTEXT.text = level.ToString ();
		BonusTEXt.text = bonus.ToString ();
		TotalTEXT.text = total.ToString ();
		PlayerPrefs.SetInt ("Total_Coin",PlayerPrefs.GetInt("Total_Coin") + total);
		GamewinCanvas.enabled = true;
		Rcc_Cam.cameraMode = RCC_Camera.CameraMode.TPS;
		Rcc_Cam.ResetCamera ();
		Time.timeScale = 0;
		AudioListener.volume = 0; 
		levelUpValueSet ();
		GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = true; 
		StartCoroutine ("AD");
	}
	// no coin
	public void Ok_nocoin(){
		ClickSound ();
		NoCoinCanvas.enabled = false;
	}
	public void First_Health(){
		ClickSound ();
		int price = 150;
		// With 200 coins, this purchase leaves 50 and sets life to a quarter. Second_Health at 300
		// would open NoCoinCanvas instead and change nothing.
		if (price <= PlayerPrefs.GetInt ("Total_Coin")) {
			PlayerPrefs.SetInt ("Total_Coin", PlayerPrefs.GetInt ("Total_Coin") - price);
			CarLife.fillAmount = .25f;
			GameOverCanvas.enabled = false;
			Time.timeScale = 1;
			AudioListener.volume = 1; 
			GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = false; 
		} else {
			NoCoinCanvas.enabled = true;
		}
	}
	public void Second_Health(){
		ClickSound ();
		int price = 300;
		if (price <= PlayerPrefs.GetInt ("Total_Coin")) {
			PlayerPrefs.SetInt ("Total_Coin", PlayerPrefs.GetInt ("Total_Coin") - price);
			CarLife.fillAmount = .5f;
			GameOverCanvas.enabled = false;
			Time.timeScale = 1;
			AudioListener.volume = 1; 
			GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = false; 
		} else {
			NoCoinCanvas.enabled = true;
		}
	}
	public void Full_Life(){
		ClickSound ();
		StartCoroutine ("CheckInternetConnection1");
		// Disabled until Givefull_Life enables it again after the video, or until the check finds
		// no internet or no ad object.
		WatchVideoLife.interactable = false;
	}
	/// <summary>
	/// Fills life completely, undoes the Game_Over freeze and re-enables the video button that
	/// Full_Life disabled.
	/// </summary>
	public void Givefull_Life(){
		CarLife.fillAmount = 1;
		GameOverCanvas.enabled = false;
		Time.timeScale = 1;
		WatchVideoLife.interactable = true;
		AudioListener.volume = 1;
		GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = false; 
	}
	public void First_Time(){
		ClickSound ();
		int price = 150;
		if (price <= PlayerPrefs.GetInt ("Total_Coin")) {
			PlayerPrefs.SetInt ("Total_Coin", PlayerPrefs.GetInt ("Total_Coin") - price);
			// Buying time replaces the counter rather than adding to it. 150 coins give 20
			// seconds, Second_Time's 300 give 45, and Givefull_Time gives 100.
			TimerCounter = 20f;
			TimeUpCanvas.enabled = false;
			Time.timeScale = 1;
			AudioListener.volume = 1; 
			GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = false; 
		} else {
			NoCoinCanvas.enabled = true;
		}
	}
	public void Second_Time(){
		ClickSound ();
		int price = 300;
		if (price <= PlayerPrefs.GetInt ("Total_Coin")) {
			PlayerPrefs.SetInt ("Total_Coin", PlayerPrefs.GetInt ("Total_Coin") - price);
			TimerCounter = 45f;
			TimeUpCanvas.enabled = false;
			Time.timeScale = 1;
			AudioListener.volume = 1; 
			GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = false; 
		} else {
			NoCoinCanvas.enabled = true;
		}
	}

	public void Full_Time(){
		ClickSound ();
		StartCoroutine ("CheckInternetConnection");
		// Stays disabled until Givefull_Time runs or CheckInternetConnection re-enables it, so a
		// second request cannot start while one is pending.
		WatchVideoTime.interactable = false;
	}
	public void Givefull_Time(){
		TimerCounter = 100;
		TimeUpCanvas.enabled = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		WatchVideoTime.interactable = true;
		GetComponent<BRAVELINSmoothCamera> ().UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<Rigidbody> ().isKinematic = false; 
	}

	//level check for level value
	void levelUpValueSet(){
		int cLevel = PlayerPrefs.GetInt ("Level"); //take current level
		if (cLevel < 25) { //total 25 level
			// For example, level 24 becomes 25, and unlockLevel 24 rises to 25 because the new
			// level is higher. From 25 the level wraps to 1 and unlockLevel stays unchanged.
			PlayerPrefs.SetInt ("Level", ++cLevel);
			int n = PlayerPrefs.GetInt ("unlockLevel");
			if (cLevel > n) {
				PlayerPrefs.SetInt ("unlockLevel", ++n);
			}
		} else {
			PlayerPrefs.SetInt ("Level", 1); //finaly make the level one
		}
	}
	/// <summary>
	/// A finished request with no error counts as a working connection. On success it stores "Time"
	/// as 1 and calls Show_R on the ad object. The button is re-enabled here only when the ad
	/// object or the connection is missing.
	/// </summary>
	IEnumerator CheckInternetConnection() {
		WWW www = new WWW ("http://google.com");
		yield return www; 
		if (www.error == null) {
			PlayerPrefs.SetInt ("Time", 1);
			GameObject s=GameObject.Find("Mobile_AD");
			if(s){
			GoogleMobileAdsDemoScript ad = s.GetComponent<GoogleMobileAdsDemoScript> ();
			ad.Show_R ();
			} else {
				WatchVideoTime.interactable = true;
			}
		} else {
			NO_Internet.enabled = true;
			WatchVideoTime.interactable = true;
		}
		www.Dispose ();
		StopCoroutine ("CheckInternetConnection"); 
	}
	/// <summary>
	/// Same check as CheckInternetConnection, but it writes the "GameOver" key and controls the
	/// life video button.
	/// </summary>
	IEnumerator CheckInternetConnection1() {
		WWW www = new WWW ("http://google.com");
		yield return www; 
		if (www.error == null) {
			PlayerPrefs.SetInt ("GameOver", 1);
			GameObject s=GameObject.Find("Mobile_AD");
			if(s){
			GoogleMobileAdsDemoScript ad = s.GetComponent<GoogleMobileAdsDemoScript> ();
			ad.Show_R ();
			} else {
				WatchVideoLife.interactable = true;
			}
		} else {
			NO_Internet.enabled = true;
			WatchVideoLife.interactable = true;
		}
		www.Dispose ();
		StopCoroutine ("CheckInternetConnection1"); 
	}
	void ClickSound(){//sound off
		int OnOff = PlayerPrefs.GetInt ("sound1");
		// The click effect plays unless sound1 is 1, the muted value that musicOnOff writes.
		if (OnOff != 1) {
			GameObject s=GameObject.Find("forSound");
			if(s){
			BGSound bg=s.GetComponent<BGSound> ();
			bg.BTEffect ();
			}
		}
	}
	IEnumerator AD() {
		yield return new WaitForSecondsRealtime(1.5f);
		GameObject AD=GameObject.Find("Mobile_AD");
		if(AD){
		GoogleMobileAdsDemoScript IAd = AD.GetComponent<GoogleMobileAdsDemoScript> ();
		IAd.Show_I();
		StopCoroutine ("AD");
		}
	}

	public void Cam_Click(){
		// Cycles TPS, FPS, TOP, WHEEL and back to TPS, resetting the camera after each change. Any
		// other mode is left as it is.
		if (Rcc_Cam.cameraMode == RCC_Camera.CameraMode.TPS) {
			Rcc_Cam.cameraMode = RCC_Camera.CameraMode.FPS;
			Rcc_Cam.ResetCamera ();
		} else if (Rcc_Cam.cameraMode == RCC_Camera.CameraMode.FPS) {
			Rcc_Cam.cameraMode = RCC_Camera.CameraMode.TOP;
			Rcc_Cam.ResetCamera ();
		} else if (Rcc_Cam.cameraMode == RCC_Camera.CameraMode.TOP) {
			Rcc_Cam.cameraMode = RCC_Camera.CameraMode.WHEEL;
			Rcc_Cam.ResetCamera ();
		} else if (Rcc_Cam.cameraMode == RCC_Camera.CameraMode.WHEEL) {
			Rcc_Cam.cameraMode = RCC_Camera.CameraMode.TPS;
			Rcc_Cam.ResetCamera ();
		}
	}
}
