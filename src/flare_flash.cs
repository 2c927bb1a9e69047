/*
 * Pulses a lens flare's brightness along a sine wave each frame, clamping the negative half to
 * zero.
 */
using UnityEngine;

public class flare_flash : MonoBehaviour {

	
	//public variables
	public LensFlare flare;
	public float rotSpeed;
	public float rotOffset;
	public float maxIntensity;
	
	void Update() {
		float intensity = Mathf.Sin(Time.time * rotSpeed + rotOffset * Mathf.Deg2Rad) * maxIntensity;
		flare.brightness = Mathf.Clamp(intensity, 0, maxIntensity);
	}
}
