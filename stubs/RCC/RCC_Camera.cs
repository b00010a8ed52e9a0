// Stand-in for the vehicle controller asset's camera: it holds the car it follows and its mode for
// the host to show; it moves nothing.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
	public enum CameraMode { TPS, FPS, TOP, WHEEL }

	public Transform playerCar;
	public CameraMode cameraMode;

	public void ResetCamera()
	{
	}
}
