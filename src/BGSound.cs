/*
 * Keeps one audio holder alive across scene loads and gives other scripts short play and stop
 * calls for music, button clicks and the horn. The other scripts find it through the "forSound"
 * object.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	static BGSound instance=null;
	public AudioSource BackGroundSound;
	public AudioSource BTSound;
	public AudioSource playarea1;
	public AudioSource ManHit;
	public AudioSource Horn;
	public AudioSource Coin;
	/// <summary>
	/// The first instance takes the static slot and survives scene changes. Any later copy destroys
	/// its own GameObject and returns before DontDestroyOnLoad runs.
	/// </summary>
	void Awake () {
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad (gameObject);
	}

	public static BGSound Instance {
		get{ return instance; }
	}
	public void bgPlay(){
		BackGroundSound.Play ();
	}
	public void bgStop(){
		BackGroundSound.Stop ();
	}
	public void playAreaPlay(){
		playarea1.Play ();
	}
	public void playAreaStop(){
		playarea1.Stop ();
	}
	public void BTEffect(){
		BTSound.Play ();
	}
	public void Coin_S(){
		Coin.Play ();
	}
	public void HornC(){
		Horn.Play ();
	}
	public void SHorn(){
		Horn.Stop ();
	}
}
