using UnityEngine;

/// <summary>
/// Turns the camera by the device's tilt while enabled. HomeSwitch.SetAccel switches it.
/// </summary>
public class Accel : MonoBehaviour {
	
	public float speed = 10f;

	// Update is called once per frame
	void Update () {
		// Tilting the device forward or back pitches the camera, and tilting it left or right
		// turns it, at speed degrees per second for a full tilt.
		transform.Rotate (new Vector3 (-Input.acceleration.y, Input.acceleration.x, 0) * Time.deltaTime * speed);
	}
}
