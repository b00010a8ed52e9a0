// Stand-in for the vehicle controller asset's car controller: no physics; the host sets the speed,
// the gear is held for the host to show, and the engine is only switched on or off.
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	// km/h, set by the host.
	public float speed;
	public bool semiAutomaticGear;
	public bool NGear;
	// -1 is reverse.
	public int currentGear;
	public bool engineRunning;

	IEnumerator ChangingGear(int gear)
	{
		currentGear = gear;
		yield break;
	}

	public void KillOrStartEngine()
	{
		engineRunning = !engineRunning;
	}
}
