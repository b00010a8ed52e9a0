// Stand-in for the vehicle controller asset's car controller: no physics; the host sets the speed,
// and the gear and engine are only held for the host to show.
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
