using UnityEngine;

/// <summary>
/// Spins the preview vehicle around its Y axis.
/// </summary>
public class Rotation_CarChoose : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime so it turns 10 degrees per second whatever the frame rate.
        transform.Rotate(0, Time.deltaTime* 10, 0);
    }
}
