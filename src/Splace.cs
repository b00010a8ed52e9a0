/*
 * Runs the main menu. It shows the saved coin total and free-coin amount, restores the chosen
 * control scheme and music state from PlayerPrefs, and opens or closes the settings, exit,
 * free-coin, social and no-internet canvases. Control choices are saved as Controller 0 for arrow,
 * 2 for steering and 1 for tilt, and Controller reads them back. Music goes through the BGSound on
 * "forSound" using the same sound1, soundImage and allSound keys as the driving scene. A free-coin
 * request checks the connection, shows a rewarded ad and locks its button for ten seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Splace : MonoBehaviour {

	public Canvas SettinCanvas,ExitCanvas;
	public Text CoinBox;
	public RawImage Arrow, Sterring, Tilt,SoundImg,MuteImg;
	public Texture[] SoundT,MuteT;
	public Canvas FreeCoinCanvas;
	public Text FreeCoinT;
	public Canvas NO_Internet;
	public Button FreeButton;
	public Canvas MainfaceBook;
	public Canvas InviteCanvas;
	public Canvas ShaerCanvas;
	void Start () {
		int total = PlayerPrefs.GetInt ("Total_Coin");
		CoinBox.text = total.ToString ();
		FreeCoinT.text = PlayerPrefs.GetInt ("GetCoins").ToString ();
		Controller ();
		int f = PlayerPrefs.GetInt ("FCheck");
		// On first launch FCheck reads 0. musicOnOff then takes its mute branch and writes 1 to
		// sound1 and soundImage, but the next lines reset both to 0. Because allSound is now 1 and
		// OneTimeSound reads 0, VolumeONOFF then starts the menu music. Any nonzero FCheck skips
		// this block.
		if (f == 0) {
			musicOnOff();
			PlayerPrefs.SetInt ("FCheck", 50);
			PlayerPrefs.SetInt ("sound1", 0);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
		// Hide uses a scaled WaitForSeconds, which only finishes while timeScale is above 0.
		Time.timeScale = 1f;
		int allSound = PlayerPrefs.GetInt ("allSound");
		if (allSound == 1) {
			// VolumeONOFF, which restarts the music, runs only while OneTimeSound is absent or
			// cleared by Home_Click. Later visits only refresh the icons.
			if (PlayerPrefs.GetInt ("OneTimeSound") == 0) {
				VolumeONOFF ();
				PlayerPrefs.SetInt ("OneTimeSound", 12345);
			} else {
				int OnOff = PlayerPrefs.GetInt ("soundImage");
				// Index 1 is the sound-on icon and index 0 the muted one, so both texture arrays
				// need at least two entries.
				if (OnOff != 1) {
					SoundImg.texture = SoundT [1];
					MuteImg.texture = MuteT [1];
				} else {
					SoundImg.texture = SoundT [0];
					MuteImg.texture = MuteT [0];
				}
			}
		}
		StartCoroutine ("Hide");
	}
	IEnumerator Hide(){
		yield return new WaitForSeconds(0.1f);
		//hide ad
		GameObject adObject=GameObject.Find("Mobile_AD");
		if(adObject){
		GoogleMobileAdsDemoScript  Ads=adObject.GetComponent<GoogleMobileAdsDemoScript>();
		Ads.HideBannerTop();
		Ads.HideBannerAds ();
		}

	}
	public void Controller(){
		// Values other than 0, 1 and 2 leave the three icons as they were set in the scene.
		int C = PlayerPrefs.GetInt ("Controller");
		Debug.Log (C);
		if (C == 0) {
			Arrow.enabled=true;
			Sterring.enabled=false;
			Tilt.enabled=false;
		} else if (C == 2) {
			Arrow.enabled=false;
			Sterring.enabled=true;
			Tilt.enabled=false;
		} else if (C == 1) {
			Arrow.enabled=false;
			Sterring.enabled=false;
			Tilt.enabled=true;
		}
	}
	void Update () {
		// Re-read every frame so any change to Total_Coin shows on the next frame.
		int total = PlayerPrefs.GetInt ("Total_Coin");
		CoinBox.text = total.ToString ();
	}
	public void Setting_Click(){
		ClickSound ();
		SettinCanvas.enabled = true;
	}
	public void Ok_Setting(){
		SettinCanvas.enabled = false;
	}
	public void Exit_Click(){
		ClickSound ();
		ExitCanvas.enabled = true;
	}
	public void exit_No(){
		ClickSound ();
		ExitCanvas.enabled = false;
	}
	public void exit_Yes(){
		ClickSound ();
		Application.Quit ();
	}

	public void Play_Click(){
		ClickSound ();
		SceneManager.LoadScene ("Choose level");
	}
	public void Facebook_Click(){
		ClickSound ();
		MainfaceBook.enabled = true;
	}
	//privacy
	public void PrivacyPolicyClick(){
		Application.OpenURL ("http://appstudio.example/legal.php");
	}
	public void Close_facebook(){
		ClickSound ();
		MainfaceBook.enabled = false;
	}
	public void Invite_Click(){
		ClickSound ();
		InviteCanvas.enabled = true;
		MainfaceBook.enabled =false;
	}
	public void No_Invite(){
		ClickSound ();
		InviteCanvas.enabled = false;
	}


	public void Shaer_Click(){
		ShaerCanvas.enabled = true;
		MainfaceBook.enabled =false;
	}
	public void No_Shaer(){
		ClickSound ();
		ShaerCanvas.enabled = false;	
	}


	public void More_Game(){
		ClickSound ();
		GameObject AD=GameObject.Find("Mobile_AD");
		if(AD){
		GoogleMobileAdsDemoScript ad=AD.GetComponent<GoogleMobileAdsDemoScript> (); 
		ad.MoreGames ();
		}
	}
	//free button click
	public void Free_Clcik(){
		ClickSound ();
		FreeCoinCanvas.enabled = true;
	}
	public void Watch_Click(){
		ClickSound ();
		FreeCoinCanvas.enabled = false;
		StartCoroutine ("CheckInternetConnection");
	}
	public void No_Watch(){
		ClickSound ();
		FreeCoinCanvas.enabled = false;
	}
	public void OK_NoInter(){
		ClickSound ();
		NO_Internet.enabled = false;
	}

	/// <summary>
	/// Each control button shows only its own icon and saves the Controller value that Controller
	/// applies on the next Start.
	/// </summary>
	public void Arrow_Click(){
		Arrow.enabled = true;
		Sterring.enabled = false;
		Tilt.enabled = false;
		PlayerPrefs.SetInt ("Controller", 0);
		ClickSound ();
	}
	public void Sterring_Click(){
		Arrow.enabled = false;
		Sterring.enabled = true;
		Tilt.enabled = false;
		PlayerPrefs.SetInt ("Controller", 2);
		ClickSound ();
	}
	public void Tilt_Click(){
		Arrow.enabled = false;
		Sterring.enabled = false;
		Tilt.enabled = true;
		PlayerPrefs.SetInt ("Controller", 1);
		ClickSound ();
	}


	/// <summary>
	/// A sound1 of 0 (or an absent key) means sound is on, so this branch stops both tracks, shows
	/// the index 0 icons and writes 1 to sound1 and soundImage. Otherwise the menu music starts and
	/// both keys go back to 0.
	/// </summary>
	public void musicOnOff(){
		int OnOff = PlayerPrefs.GetInt ("sound1");
		if (OnOff == 0) {
			GameObject s=GameObject.Find("forSound");
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgStop ();
			bg.playAreaStop();
			SoundImg.texture = SoundT [0];
			MuteImg.texture = MuteT [0];
			PlayerPrefs.SetInt ("sound1", 1);
			PlayerPrefs.SetInt ("allSound", 1);
			PlayerPrefs.SetInt ("soundImage", 1);
		} else {
			GameObject s=GameObject.Find("forSound");
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgPlay ();
			bg.playAreaStop ();
			SoundImg.texture = SoundT [1];
			MuteImg.texture = MuteT [1];
			PlayerPrefs.SetInt ("sound1", 0);
			PlayerPrefs.SetInt ("allSound", 1);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
	}
	/// <summary>
	/// Unlike the driving scene's version, the unmuted branch plays the menu track and stops the
	/// play-area loop.
	/// </summary>
	public void VolumeONOFF() {
		int OnOff = PlayerPrefs.GetInt ("soundImage");
		if (OnOff != 1) {
			GameObject s=GameObject.Find("forSound");
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgPlay ();
			bg.playAreaStop();
			SoundImg.texture = SoundT [1];
			MuteImg.texture = MuteT [1];
		}else{
			GameObject s=GameObject.Find("forSound");
			BGSound bg=s.GetComponent<BGSound> ();
			bg.bgStop ();
			bg.playAreaStop();
			SoundImg.texture = SoundT [0];
			MuteImg.texture = MuteT [0];
		}
	}
	/// <summary>
	/// On success it shows the rewarded ad when the ad object exists, and it locks FreeButton
	/// through FreebuttonF even if no ad was shown. On failure it only opens the no-internet
	/// canvas.
	/// </summary>
	IEnumerator CheckInternetConnection() {
		WWW www = new WWW ("http://google.com");
		yield return www; 
		if (www.error == null) {
			GameObject s=GameObject.Find("Mobile_AD");
			if (s) {
				GoogleMobileAdsDemoScript ad = s.GetComponent<GoogleMobileAdsDemoScript> ();
				ad.Show_R ();
			}
			FreeButton.interactable = false;
			StartCoroutine ("FreebuttonF");
		} else {
			NO_Internet.enabled = true;
		}
		www.Dispose ();
		StopCoroutine ("CheckInternetConnection"); 
	}
	IEnumerator FreebuttonF(){
		// A scaled wait, so the ten-second lock follows timeScale, which Start set to 1.
		yield return new WaitForSeconds (10f);
		FreeButton.interactable = true;
		StopCoroutine ("FreebuttonF");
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
}
