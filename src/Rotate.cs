using UnityEngine;

/// <summary>
/// Spins the object at a steady rate while enabled.
/// </summary>
public class Rotate : MonoBehaviour {
	
	public bool isEnabled;
	public float speed = 10f;

	// Update is called once per frame
	void Update () {
		
		if (isEnabled) {
		// Speed is in degrees per second about the downward axis, so it is independent of frame
		// rate.
		transform.Rotate (Vector3.down * Time.deltaTime * speed);
		}
	}
	
	public void SetRotation(bool opt) {
		isEnabled = opt;
		
	}
}
