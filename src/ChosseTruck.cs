/*
 * Runs the truck shop, where one truck from User_Truck is shown at a time. Its index is saved
 * under "MyTruck", and its lock state and price come from keys built from that index, such as
 * "2UnLock" and "2price". Buy_YesClick spends Total_Coin and writes the unlock key. Update redraws
 * the total every frame, so the deduction shows at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ChosseTruck : MonoBehaviour {

	private int _Current=0;
	private int Current_ID;
	public Text CoinBox;
	public GameObject[] User_Truck;
	public Text PriceT;
	public GameObject BuyButton;
	public Canvas LockCanvas;
	public GameObject PriceText;
	public Canvas BuyCanvas;
	public Canvas NoCoinCanvas;


	/// <summary>
	/// Always starts on truck 0 and overwrites any earlier "MyTruck" choice.
	/// </summary>
	void Start () {
		_Current = 0;
		int totalcoin=PlayerPrefs.GetInt ("Total_Coin");
		CoinBox.text="" + totalcoin;

		PlayerPrefs.SetInt ("MyTruck", _Current);
		Car_Select ();
	}
	public void Forword()
	{
		Current_ID++;
		ShowCar (_Current + 1);
		Car_Select ();
	}
	public void Backword()
	{
		Current_ID--;
		ShowCar (_Current - 1);
		Car_Select ();
	}


	/// <summary>
	/// Wraps around: with three trucks, Backword from 0 asks for -1 and shows truck 2, and Forword
	/// from 2 returns to 0. The old truck is hidden before the new one is shown.
	/// </summary>
	public void ShowCar(int ID)
	{
		if(ID < 0)
		{
			ID = User_Truck.Length -1 ;
		}
		else if(ID > User_Truck.Length-1)
		{
			ID = 0;
		}
			
		User_Truck [_Current].SetActive (false);
		_Current= ID;
		User_Truck [_Current].SetActive (true);
		PlayerPrefs.SetInt ("MyTruck", ID);
	}

	void Update()
	{
		int totalcoin = PlayerPrefs.GetInt ("Total_Coin");
		CoinBox.text="" + totalcoin;
	}

	public void Car_Select()
	{
		// An int plus a string concatenates, so truck 2 reads "2UnLock". A missing key gives 0,
		// which is treated as locked; Play_Click applies the same test.
		int unlock = PlayerPrefs.GetInt (PlayerPrefs.GetInt ("MyTruck") + "UnLock");
		if (unlock== 1) {
			LockCanvas.enabled = false;
			BuyButton.SetActive (false);
			PriceText.SetActive (false);
		} else {
			BuyButton.SetActive (true);
			LockCanvas.enabled = true;
			PriceText.SetActive (true);
			PriceT.text = "" + PlayerPrefs.GetInt (_Current + "price");
		}
	}
	public void Back_Click()
	{
		Application.LoadLevel ("Splace");
	}
	public void Play_Click()
	{
		int unlock = PlayerPrefs.GetInt (PlayerPrefs.GetInt ("MyTruck") + "UnLock");
		if (unlock == 1) {
			Application.LoadLevel ("Choose level");
		}

	}

	public void Buy_Click()
	{
		BuyCanvas.enabled = true;
	}
	public void NoBuy_Click()
	{
		BuyCanvas.enabled = false;
	}
	public void Buy_YesClick()
	{
		// A missing price key reads as 0, so that truck unlocks without spending coins.
		int price = PlayerPrefs.GetInt (_Current + "price");
		BuyCanvas.enabled = false;
		if (price <= PlayerPrefs.GetInt ("Total_Coin")) 
		{
			PlayerPrefs.SetInt ("Total_Coin", PlayerPrefs.GetInt ("Total_Coin") - price);
			PlayerPrefs.SetInt (_Current + "UnLock", 1);
			LockCanvas.enabled = false;
			BuyButton.SetActive (false);
			PriceText.SetActive (false);
		} else {
			NoCoinCanvas.enabled = true;
		}
	}
	public void Ok_Nomore()
	{
		NoCoinCanvas.enabled = false;
	}
}
