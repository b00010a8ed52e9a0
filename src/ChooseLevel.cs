/*
 * Drives the level-select menu. Start hides the lock icon of each unlocked level, shows the
 * GetCoins count and switches banner ads; the buttons then page the panel, open a level or run the
 * free-coin flow. Watch_Click requests a web page as a connectivity test. On success it shows a
 * rewarded ad and disables FreeButton for 10 seconds; otherwise it shows NO_Internet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
public class ChooseLevel : MonoBehaviour {

	public Animation MainPenal;
	public Button Left;
	public Button Right;
	public RawImage[] Lock;
	public Canvas FreeCoinCanvas;
	public Canvas NO_Internet;
	public Button FreeButton;
	public Text FreeCoinT;
	/// <summary>
	/// a and i hold the next Right and Left step. From the start, Right twice plays "1_10RIGHT"
	/// then "11_20Right" and leaves a=0, i=1 with Right disabled. A Left then plays "21_25Left" and
	/// re-enables both buttons.
	/// </summary>
	private int a;
	private int i;
	void Start () 
	{
		Left.interactable = false;
		setStar_LockTexture ();
		FreeCoinT.text = "" + PlayerPrefs.GetInt ("GetCoins");
		GameObject Ad = GameObject.Find ("Mobile_AD");
		if (Ad) {
			GoogleMobileAdsDemoScript M_Ad=Ad.GetComponent<GoogleMobileAdsDemoScript>();
			M_Ad.HideBannerTop ();
			M_Ad.ShowBannerAds ();
		}
	
	}
	void Update()
	{
	}

	public void Right_Click()
	{
		ClickSound ();
		if (a == 0) {
			MainPenal.Play ("1_10RIGHT");
			Left.interactable =true;
			a=1;
			i=0;

		} else if (a == 1) {
			MainPenal.Play ("11_20Right");

			Right.interactable = false;
			Left.interactable = true;
			a=0;
			i=1;
		}
	}
	public void Left_Button()
	{
		ClickSound ();
		if (i == 0) {
			MainPenal.Play ("11_20Left");
			Left.interactable = false;
			a=0;
			i=1;

		} else if (i == 1) {
			MainPenal.Play ("21_25Left");

			Left.interactable = true;
			Right.interactable =true;
			i=0;
			a=1;
		}
	}
	public void Back_BUtton()
	{
		ClickSound ();
		SceneManager.LoadScene ("Splace", LoadSceneMode.Single);
	}

	public void Free_Clcik()
	{
		ClickSound ();
		FreeCoinCanvas.enabled = true;
	}

	public void Watch_Click()
	{
		ClickSound ();
		FreeCoinCanvas.enabled = false;
		StartCoroutine ("CheckInternetConnection");
	}
	public void No_Watch()
	{
		ClickSound ();
		FreeCoinCanvas.enabled = false;
	}
	public void Ok_Nointernet()
	{
		ClickSound ();
		NO_Internet.enabled = false;
	}
	void setStar_LockTexture()
	{
		// With unlockLevel 3, Lock[0] to Lock[2] are hidden and LevelClick accepts numbers up to
		// 3, so Lock[m] matches level m+1.
		int unlockLevel = PlayerPrefs.GetInt ("unlockLevel");
		for (int m = 0; m < unlockLevel; m++) {
			Lock [m].enabled = false;
		}
	}
	public void LevelClick(int LevelNumber)
	{
		ClickSound ();
		// Locked levels are ignored and give no feedback.
		if (PlayerPrefs.GetInt ("unlockLevel") >= LevelNumber) {
			PlayerPrefs.SetInt ("Level", LevelNumber);
			SceneManager.LoadScene ("Loding...");
		}
	}

	IEnumerator  CheckInternetConnection()
	{
		WWW www = new WWW ("http://google.com");  
		yield return www;  
		if (www.error == null) {
			GameObject Ad = GameObject.Find ("Mobile_AD");
			if (Ad) {
				GoogleMobileAdsDemoScript MobileAd=Ad.GetComponent<GoogleMobileAdsDemoScript>();
				MobileAd.Show_R ();
			}
			FreeButton.interactable = false;
			StartCoroutine("FreebuttonF");
		} else {
			NO_Internet.enabled = true;
		}
		www.Dispose ();
		StopCoroutine("CheckInternetConnection");
	}
	IEnumerator FreebuttonF()
	{
		yield return new WaitForSeconds (10);
		FreeButton.interactable = true;
		StopCoroutine("FreebuttonF");
	}

	void ClickSound()
	{
		// A value of 1 mutes the click; the missing-key default of 0 plays the button effect.
		int s = PlayerPrefs.GetInt("sound1");
		if (s == 1) 
		{	
		} 
		else 
		{
			GameObject Sound=GameObject.Find("forSound");
			if(Sound)
			{

				BGSound _Sound=Sound.GetComponent<BGSound>();
				_Sound.BTEffect();
			}
		}
	}
}
