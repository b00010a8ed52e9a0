/*
 * Runs a per-frame parking check on the truck and reacts to contacts by lowering CarLife,
 * advancing checkpoints or ending the game through components on the MainCamera-tagged object.
 * gethited fills the ParkL bar only while the truck is nearly stopped, all four wheels touch
 * "Parking"-tagged colliders, hited is set and every checkpoint in LVL is passed; otherwise the
 * bar drains. hited is re-armed whenever the truck moves or a wheel leaves the ground, and it is
 * cleared once the win starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarDriver : MonoBehaviour {
	WheelHit WheelHitFL;
	WheelHit WheelHitFR;
	WheelHit WheelHitRL ;
	WheelHit WheelHitRR;
	public bool hited;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	public Image CarLife;
	public Image ParkL;
	public GameObject ParkingLoding;
	GameObject Look;
	public Level LVL;
	public RawImage CheckPoint;
	/// <summary>
	/// Gate for OnCollisionEnter. It is cleared for 0.5 seconds only after hitting a barrel that
	/// has no Rigidbody, so City hits and barrels that already have a body are never throttled.
	/// </summary>
	bool wait=true;

	void Start()
	{
		ParkingLoding.SetActive (false);
		CheckPoint.enabled = false;
	}


	void Update()
	{
		gethited ();

	
	}
	void gethited()
	{
		float carSpeed=this.GetComponent<RCC_CarControllerV3>().speed;

		// The cast truncates, so a speed of 4.9 counts as stopped.
		if ((int)carSpeed < 5) 
		{
			if (RearLeftWheel.GetGroundHit (out WheelHitRL) && RearRightWheel.GetGroundHit (out WheelHitRR) && FrontLeftWheel.GetGroundHit (out WheelHitFL) && FrontRightWheel.GetGroundHit (out WheelHitFR)) {
				if (WheelHitRL.collider.gameObject.tag == "Parking" && WheelHitRR.collider.gameObject.tag == "Parking" && WheelHitFL.collider.gameObject.tag == "Parking" && WheelHitFR.collider.gameObject.tag == "Parking") {
					if (hited) {
						if(LVL.CurrentCheckPoint==LVL.CurrentCP.Count)
						{
							if (!ParkingLoding.activeSelf) {
								ParkingLoding.SetActive (true);
							}
							// Freezing the rigidbody holds the truck in place while the bar fills
							// at 0.5 per second. An empty bar therefore takes 2 seconds to fill,
							// and it drains elsewhere at 0.4 per second.
							this.GetComponent<Rigidbody> ().isKinematic = true;
							if (ParkL.fillAmount < 1) {
								ParkL.fillAmount += Time.deltaTime * 0.5f;
							} else {
								StartCoroutine ("Game_Win");
								ParkingLoding.SetActive (true);
								// Clearing hited stops later frames from starting Game_Win again
								// until the truck moves or lifts a wheel.
								hited = false;
							}
						}
						else
						{
							// The truck is parked but checkpoints remain, so only the hint is
							// shown and the bar does not fill.
							CheckPoint.enabled=true;

						}
					}
				} else {
					CheckPoint.enabled=false;
					if (ParkL.fillAmount > 0) {
						ParkL.fillAmount -= Time.deltaTime * 0.4f;
					}
				}
			} else {
				hited = true;
				if (ParkL.fillAmount > 0) {
					ParkL.fillAmount -= Time.deltaTime * 0.4f ;
				}
			}
		
		}
		else
		{
			if (ParkL.fillAmount > 0) {
				ParkL.fillAmount -= Time.deltaTime * 0.4f ;
			}
			hited = true;
		}
	}

	/// <summary>
	/// Waits 0.5 seconds and then calls Game_Win. Nothing happens if no MainCamera-tagged object
	/// exists.
	/// </summary>
	IEnumerator Game_Win()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject Cam = GameObject.FindGameObjectWithTag ("MainCamera");
		if (Cam) {
			PLAY_AREA Game = Cam.GetComponent<PLAY_AREA> ();
			Game.Game_Win ();
			StopCoroutine ("Game_Win");
		}
	}


	void OnCollisionEnter(Collision other) {
	
		if (wait) 
		{
			if (other.collider.CompareTag ("Barrel")) {
				if(!other.gameObject.GetComponent<Rigidbody>())
				{
					other.gameObject.AddComponent <Rigidbody>();
					wait=false;
					StartCoroutine("Waitfor2");
					
				}
				// Each Barrel or City hit removes 0.2. From a full bar of 1, four hits leave about
				// 0.2, and the fifth drops the bar to 0.1 or below and calls Game_Over.
				CarLife.fillAmount-=0.2f;
				if (CarLife.fillAmount <= 0.1f){
					GameObject Cam = GameObject.FindGameObjectWithTag ("MainCamera");
					if (Cam) {
						PLAY_AREA Game = Cam.GetComponent<PLAY_AREA> ();
						Game.Game_Over ();
					}
				}
			}
			else if (other.collider.CompareTag ("City")) {
				CarLife.fillAmount-=0.2f;
				if (CarLife.fillAmount <= 0.1f){
					GameObject Cam = GameObject.FindGameObjectWithTag ("MainCamera");
					if (Cam) {
						PLAY_AREA Game = Cam.GetComponent<PLAY_AREA> ();
						Game.Game_Over ();
					}
				}
			}
		}
	}
	void OnTriggerEnter(Collider other) 
	{  
		if (other.CompareTag ("CheckPoint")) {
			GameObject Sound=GameObject.Find("forSound");
			if(Sound)
			{
				BGSound _Sound=Sound.GetComponent<BGSound>();
				_Sound.Coin.Play();
			}
			GameObject Cam = GameObject.FindGameObjectWithTag ("MainCamera");
			if (Cam) {
				Level Level = Cam.GetComponent<Level> ();
				Level.ShowNextPoint();
			}
		}
		// Water ends the game through Full_Gameover rather than Game_Over.
		if (other.CompareTag ("Water")) {
			
			GameObject Cam = GameObject.FindGameObjectWithTag ("MainCamera");
			if (Cam) {
				PLAY_AREA Game = Cam.GetComponent<PLAY_AREA> ();
				Game.Full_Gameover ();
			}
		}
	
	}
	IEnumerator Waitfor2()
	{
		yield return new WaitForSeconds (0.5f);		
		wait=true;
		StopCoroutine("Waitfor2");
	}
}
