/*
 * Picks the truck named by the "MyTruck" preference, makes it the follow target, and eases this
 * camera after it every LateUpdate using the height, distance and angle fields. The view handlers
 * rewrite only those three fields, with smaller values for truck 0, and turn off the camera found
 * under the truck; Child_Cam turns that camera back on. Each handler marks its choice among six
 * angle icons by resetting all of them to BlackAngleSpr and then setting one to GreenAngleSpr.
 * StartM sets target, which LateUpdate dereferences every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class BRAVELINSmoothCamera : MonoBehaviour
{
	public Transform target;
	public int cc;
	public GameObject[] UserTruck;
	public float distance = 8.0f;
	public float height = 4.0f;
	public float heightDamping = 5.0f;
	public float rotationDamping = 2.0f;
	private Vector3 rotationVector;
	public RawImage[] AngleImage;
	public Texture[] BlackAngleSpr;
	public Texture[] GreenAngleSpr;
	public RCC_Camera RCC_C;
	/// <summary>
	/// Yaw offset in degrees added to the truck's heading. At 0 the camera trails behind, at 90 and
	/// -90 it sits on the truck's left and right, and at 180 it sits in front.
	/// </summary>
	private int angle;
	public void StartM()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		// Every truck is hidden first and then only the chosen one is shown. If the index is
		// outside UserTruck, the line below throws and all trucks stay hidden.
		for(int T=0;T<UserTruck.Length;T++)
		{
			UserTruck [T].SetActive (false);
		}
			
		UserTruck [truckId].SetActive (true);
	

		target =UserTruck[truckId].transform;
		// Hands the same transform to RCC_C. It also snaps this camera onto the truck, so
		// LateUpdate starts easing from there rather than from the camera's scene position.
		RCC_C.playerCar = target;    
		transform.position = target.position;  

		UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<RCC_CarControllerV3> ().semiAutomaticGear = true;
		UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<RCC_CarControllerV3> ().StartCoroutine("ChangingGear",0);
		UserTruck [PlayerPrefs.GetInt ("MyTruck")].GetComponent<RCC_CarControllerV3> ().NGear = false;


		if(target.GetComponentInChildren<Camera>())
		{		
			target.GetComponentInChildren<Camera>().enabled = false;
		}

		// Starts with icon 1 lit, the icon DownViewClick also lights for the trailing view.
		for (int j = 0; j < 6; j++) {
			AngleImage [j].texture = BlackAngleSpr[j];
		}
		AngleImage[1].texture = GreenAngleSpr[1];
		UserTruck[truckId].GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
		cameraSet ();
		Controller ();
	}
	public void Controller()
	{
		int Con = PlayerPrefs.GetInt ("Controller");
		if (Con == 0) {
			PlayerPrefs.SetInt ("Controller", 0);
		} else if (Con == 1) {
			PlayerPrefs.SetInt ("Controller", 1);
		}else if (Con == 2) {
			PlayerPrefs.SetInt ("Controller", 2);
		}
	}
	/// <summary>
	/// Only truck 0 gets narrower offsets, 3 high and 6 back. Other trucks keep the current field
	/// values.
	/// </summary>
	public void cameraSet()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		if (truckId == 0) {	
			height = 3.0f;
			distance=6.0f;
		} 
	}
	void ClickSound()
	{
		int s = PlayerPrefs.GetInt("sound2");	
		if (s == 1) 
		{	
		} 
		else 
		{	
				
		}
	}
	/// <summary>
	/// Distance 0 puts the camera straight above the truck, 8 units up for truck 0 and 12
	/// otherwise, so LookAt points straight down. Lights icon 0.
	/// </summary>
	public void TopViewClick()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		if (truckId == 0) {	
			angle=0;
			distance = 0.0f;
			height = 8.0f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[0].texture = GreenAngleSpr[0];

		} else {
			angle=0;
			distance = 0.0f;
			height = 12.0f;	
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}

			AngleImage[0].texture = GreenAngleSpr[0];
		}
	}

	/// <summary>
	/// Returns to the trailing view at angle 0 with icon 1. Truck 0 uses 3.2 high and 6.3 back;
	/// other trucks use 4 and 8.
	/// </summary>
	public void DownViewClick()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		if (truckId == 0) {	
			height = 3.2f;
			distance=6.3f;
			angle=0;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[1].texture = GreenAngleSpr[1];
		} else {
			height =4.0f;
			distance=8.0f;
			angle=0;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[1].texture = GreenAngleSpr[1];
		}

	}
	/// <summary>
	/// With the truck facing +Z and distance 8, angle 90 makes the camera settle 8 units toward -X,
	/// which is the truck's left. Lights icon 2.
	/// </summary>
	public void LeftViewClick()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		if (truckId == 0) {	
			angle=90;
			height = 3f;
			distance=6f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[2].texture = GreenAngleSpr[2];

		} else {
			angle=90;
			height = 4f;
			distance=8f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[2].texture = GreenAngleSpr[2];
		}
		
	}
	/// <summary>
	/// Angle 180 reverses the offset, so the camera sits ahead of the truck looking back at it.
	/// Lights icon 3.
	/// </summary>
	public void UpViewClick()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		if (truckId == 0) {	
			angle=180;
			height = 3f;
			distance=6f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[3].texture = GreenAngleSpr[3];

		} else {
			angle=180;
			height = 4f;
			distance=8f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[3].texture = GreenAngleSpr[3];
		}
		
	}
	/// <summary>
	/// Mirror of LeftViewClick on the truck's right, lighting icon 4.
	/// </summary>
	public void RightViewClick()
	{
		int truckId = PlayerPrefs.GetInt ("MyTruck");
		if (truckId == 0) {	
			angle=-90;
			height = 3f;
			distance=6f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[4].texture = GreenAngleSpr[4];

		} else {
			angle=-90;
			height = 4f;
			distance=8f;
			target.GetComponentInChildren<Camera>().enabled = false;
			for (int i = 0; i < 6; i++) {
				AngleImage [i].texture = BlackAngleSpr[i];
			}
			AngleImage[4].texture = GreenAngleSpr[4];
		}
	}
	/// <summary>
	/// Changes no offsets; this camera keeps following in LateUpdate. Any view handler called next
	/// disables the child camera again.
	/// </summary>
	public void Child_Cam()
	{
		target.GetComponentInChildren<Camera>().enabled = true;
		for (int i = 0; i < 6; i++) {
			AngleImage [i].texture = BlackAngleSpr[i];
		}
		AngleImage[5].texture = GreenAngleSpr[5];
	}
	void FixedUpdate()
	{	
	
	}
	void LateUpdate()
	{
		// Eases toward "height" above the truck and "distance" behind it, turned by "angle" about
		// the truck's Y axis, then looks at the truck.
		float wantedRotationAngle = target.eulerAngles.y + angle;
		float wantedHeight = target.position.y + height;
		// Damping times deltaTime is the share of the remaining gap closed this frame. At 60
		// frames per second, a damping of 2 closes about 3% per frame.
		float currentRotationAngle = Mathf.LerpAngle (transform.eulerAngles.y, wantedRotationAngle, rotationDamping * Time.deltaTime);
		float currentHeight = Mathf.Lerp (transform.position.y, wantedHeight, heightDamping * Time.deltaTime);
		// Only yaw is eased here. The X and Z come from the eased heading, and Y is replaced below
		// by the separately eased height.
		Vector3 behind = target.position - Quaternion.Euler (0, currentRotationAngle, 0) * Vector3.forward * distance;
		transform.position = new Vector3 (behind.x, currentHeight, behind.z);
		transform.LookAt (target);
	}
}
