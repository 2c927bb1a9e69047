/*
 * Turns string commands, from key presses in Update or from the public string-taking methods, into
 * scene changes. Those changes switch which of ten camera objects is active, swap planet and moon
 * textures with their cloud, atmosphere and ring layers, show or hide tagged asteroids and ships,
 * and start or stop cube rotation. The keys call the same ChangeCameraColor and ChangePlanetColor
 * that outside callers use, so both routes give the same result. The only shared state is
 * camOffsetFactor: SetCamOffset and SetSimulateCamOffset write it, and LateUpdate reads it every
 * frame to glide this object sideways toward the matching x position.
 */
using System.Globalization;
using UnityEngine;

public class HomeSwitch : MonoBehaviour {
	
	/// <summary>
	/// Reused buffer for the target position. Only x comes from the offset; y and z are copied from
	/// the current position, so the object slides along x alone.
	/// </summary>
	private Vector3 newPosition;

	public TextMesh touchCoord;
	public GameObject accamera1;
	public GameObject planet;
	public GameObject clouds;
	public GameObject atmos;
	public GameObject ring;
	public GameObject sputnik;
	public Texture earthtexture;
	public Texture venustexture;
	public Texture marstexture;
	public Texture jupitertexture;
	public Texture saturntexture;
	public Texture mercurytexture;
	public Texture neptuntexture;
	public Texture plutotexture;
	public Texture dyingtexture;
	public Texture icedtexture;
	public Texture gastexture;
	public Texture coldtexture;
	public Texture cyclontexture;
	public Texture lavatexture;
	public Texture terratexture;
	public Texture greentexture;
	public Texture islandtexture;
	public LensFlare flare1;
	public LensFlare flare2;
	public LensFlare flare3;
	public LensFlare flare4;
	public LensFlare flare5;
	public Texture moontexture;
	public Texture phobostexture;
	public Texture asteroidtexture;
	public GameObject Camera2;
	public GameObject Camera1;
	public GameObject Camera3;
	public GameObject Camera4;
	public GameObject Camera5;
	public GameObject Camera6;
	public GameObject Camera7;
	public GameObject Camera8;
	public GameObject Camera9;
	public GameObject Camera10;

	/// <summary>
	/// Distance in world units between the two extreme offsets: with 4.0, offset 0 aims at x = -2
	/// and offset 1 at x = 2.
	/// </summary>
	public float scaleFactor = 4.0f;
	/// <summary>
	/// Offset in the range 0 to 1 with 0.5 as the centre, changed only through SetCamOffset.
	/// </summary>
	private float camOffsetFactor = 0.5f;
	/// <summary>
	/// Fraction of the remaining gap that the Lerp closes each frame, so how fast the glide runs
	/// depends on frame rate.
	/// </summary>
	public float camSpeed = 0.1f;

	/// <summary>
	/// Each key is tested on its own, so keys pressed in the same frame all run in this order and
	/// the last one wins; pressing P and O together leaves the Lava texture.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown (KeyCode.Q)){
			ChangeCameraColor ("Cam1");
		}
		if(Input.GetKeyDown (KeyCode.W)){
			ChangeCameraColor ("Cam2");
		}
		if(Input.GetKeyDown (KeyCode.E)){
			ChangeCameraColor ("Cam3");
		}
		if(Input.GetKeyDown (KeyCode.R)){
			ChangeCameraColor ("Cam4");
		}
		if(Input.GetKeyDown (KeyCode.T)){
			ChangeCameraColor ("Cam5");
		}
		if(Input.GetKeyDown (KeyCode.Z)){
			ChangeCameraColor ("Cam6");
		}
		if(Input.GetKeyDown (KeyCode.X)){
			ChangeCameraColor ("Cam7");
		}
		if(Input.GetKeyDown (KeyCode.C)){
			ChangeCameraColor ("Cam8");
		}
		if(Input.GetKeyDown (KeyCode.V)){
			ChangeCameraColor ("Cam9");
		}
		if(Input.GetKeyDown (KeyCode.B)){
			ChangeCameraColor ("Cam10");
		}
		if(Input.GetKeyDown (KeyCode.P)){
			ChangePlanetColor ("Cyclone");
		}
		if(Input.GetKeyDown (KeyCode.O)){
			ChangePlanetColor ("Lava");
		}
		if(Input.GetKeyDown (KeyCode.I)){
			ChangePlanetColor ("Terra");
		}
		if(Input.GetKeyDown (KeyCode.U)){
			ChangePlanetColor ("Green");
		}
		if(Input.GetKeyDown (KeyCode.Y)){
			ChangePlanetColor ("Island");
		}
	}

	/// <summary>
	/// Runs after every Update, so an offset set this frame is used at once. With camSpeed 0.1 the
	/// object covers a tenth of the remaining distance per frame: from x = 0 toward 2 it reaches
	/// 0.2, then 0.38, then 0.542, closing in without a fixed end.
	/// </summary>
	void LateUpdate() {	
		// Worked example: scaleFactor 4 and offset 1.0 give x = (1.0 - 0.5) * 4 = 2, offset 0.0
		// gives -2, and 0.5 gives 0.
		newPosition.x = (camOffsetFactor - 0.5f) * scaleFactor;
		newPosition.y = transform.position.y;
		newPosition.z = transform.position.z;
		// offset the parallax camera positions from a center offsetFactor=0.5.
		transform.position = Vector3.Lerp(transform.position, newPosition, camSpeed);
	}

	/// <summary>
	/// The parsed value is not clamped, so 2.0 with scaleFactor 4 sends the target to x = 6, beyond
	/// both stops.
	/// </summary>
	public void SetCamOffset(string offset) {
		// On a parse failure TryParse writes 0, so unreadable text jumps the camera to the far
		// offset instead of leaving it in place. The text has a point as decimal separator,
		// whatever the device's locale.
		float.TryParse(offset, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out camOffsetFactor);
	}

	/// <summary>
	/// Steps the offset one notch between the stops 0, 0.5 and 1: RIGHT moves toward 0 and LEFT
	/// toward 1. The match is case-sensitive, and any other string changes nothing. A swipe that
	/// would pass an end stop also changes nothing, so RIGHT at 0.0 stays at 0.0.
	/// </summary>
	public void SetSimulateCamOffset(string swipe) {
		if (swipe == "RIGHT") {
			// from offset = 1, go to .5
			if (camOffsetFactor > 0.49f && camOffsetFactor < 0.51f) {
				SetCamOffset("0.0");
			}
			// This test runs after the centre case may have written 0.0, which lies outside
			// 0.51..1, so one swipe moves only one notch. Swapping the two ifs would take 1.0 to
			// 0.5 and then straight on to 0.0.
			if ((camOffsetFactor >= 0.51f) && (camOffsetFactor <= 1.0f)) {
				SetCamOffset("0.5");
			}
		} else if (swipe == "LEFT") {
			if (camOffsetFactor > 0.49f && camOffsetFactor < 0.51f) {
				SetCamOffset("1.0");
			}
			// Same order rule as RIGHT: once the centre case writes 1.0, this range no longer
			// matches. An odd value such as 0.3 set through SetCamOffset snaps back to 0.5 here.
			if ((camOffsetFactor >= 0.0f) && (camOffsetFactor <= 0.49f)) {
				SetCamOffset("0.5");
			}
		}
	}
	
	/// <summary>
	/// Only the exact string "yes" turns rotation on; any other value, null included, turns it off.
	/// </summary>
	public void SetRotation(string opt) {
		bool check;
		if(opt == "yes"){
			check = true;
		} else {
			check = false;
		}
		GameObject[] cubes;
		// Every active object tagged CubeTag must carry a Rotate component, because the
		// GetComponent result is used without a check.
		cubes = GameObject.FindGameObjectsWithTag("CubeTag");
		foreach(GameObject cube in cubes){
			cube.GetComponent<Rotate>().SetRotation(check);
		}
	}
	
	/// <summary>
	/// The exact string "yes" disables the Accel component on accamera1, and any other value
	/// enables it. accamera1 must be assigned and must hold an Accel.
	/// </summary>
	public void SetAccel(string opt) {
		if(opt == "yes"){
			accamera1.GetComponent<Accel>().enabled = false;
		} else {
			accamera1.GetComponent<Accel>().enabled = true;
		}
	}
	
	/// <summary>
	/// Each recognised option activates one of the ten camera fields and deactivates the other
	/// nine. An unrecognised option changes nothing, and all ten fields must be assigned for any
	/// option to run.
	/// </summary>
	public void ChangeCameraColor(string opt){
		if(opt == "Cam1"){
		GameObject[] cameras;
		// The loop body ignores the loop variable. The switch therefore happens only if at least
		// one active CameraTag object exists, and running it once per object gives the same result
		// as running it once.
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera1 in cameras){
		Camera2.active = true;
		Camera1.active = false;
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam2"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera2 in cameras){
		Camera1.active = true;
		Camera2.active = false;
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam3"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera3 in cameras){
		Camera3.active = true;
		Camera2.active = false;
		Camera1.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam4"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera4 in cameras){
		Camera3.active = false;
		Camera4.active = true;
		Camera2.active = false;
		Camera1.active = false;
		Camera5.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam5"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera5 in cameras){
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = true;
		Camera2.active = false;
		Camera1.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam6"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera6 in cameras){
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera2.active = false;
		Camera1.active = false;
		Camera6.active = true;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam7"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera7 in cameras){
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera2.active = false;
		Camera1.active = false;
		Camera6.active = false;
		Camera7.active = true;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam8"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera8 in cameras){
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera2.active = false;
		Camera1.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = true;
		Camera9.active = false;
		Camera10.active = false;
		}
	}
		if(opt == "Cam9"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera9 in cameras){
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera2.active = false;
		Camera1.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = true;
		Camera10.active = false;
		}
	}
		if(opt == "Cam10"){
		GameObject[] cameras;
		cameras = GameObject.FindGameObjectsWithTag("CameraTag");
		foreach(GameObject camera10 in cameras){
		Camera3.active = false;
		Camera4.active = false;
		Camera5.active = false;
		Camera2.active = false;
		Camera1.active = false;
		Camera6.active = false;
		Camera7.active = false;
		Camera8.active = false;
		Camera9.active = false;
		Camera10.active = true;
		}
	}
	}	

	
	/// <summary>
	/// "yes" shows the asteroids and anything else hides them. Only renderers change, so hidden
	/// asteroids stay active and their other components keep running.
	/// </summary>
	public void SetAster(string opt) {
		bool check;
		if(opt == "yes"){
			check = true;
		} else {
			check = false;
		}
		GameObject[] asteroids;
		asteroids = GameObject.FindGameObjectsWithTag("AsterTag");
		foreach(GameObject asteroid in asteroids){
			asteroid.renderer.enabled = check;
		}
	}
	
	/// <summary>
	/// The five flares follow the ship visibility, so all five fields must be assigned even when no
	/// ships exist.
	/// </summary>
	public void SetShip(string opt) {
		bool check;
		if(opt == "yes"){
			check = true;
			flare1.active = true;
			flare2.active = true;
			flare3.active = true;
			flare4.active = true;
			flare5.active = true;
		} else {
			check = false;
			flare1.active = false;
			flare2.active = false;
			flare3.active = false;
			flare4.active = false;
			flare5.active = false;
		}
		GameObject[] ships;
		// FindGameObjectsWithTag returns only active objects. Hiding renderers instead of
		// deactivating the objects means hidden ships are still found and can be shown again on
		// the next call.
		ships = GameObject.FindGameObjectsWithTag("ShipTag");
		foreach(GameObject spaceship in ships){
			spaceship.renderer.enabled = check;
		}
	}
	
	/// <summary>
	/// Each option sets one planet texture and toggles three overlay layers. Clouds show for Earth,
	/// Terra and Green; atmosphere shows for Earth and Terra; the ring shows for Saturn, Lava and
	/// Green. An unknown name leaves everything as it was.
	/// </summary>
	public void ChangePlanetColor(string opt){
		if(opt == "Earth"){
		GameObject[] Color;
		// As with the cameras, this loop repeats the same assignments per active PlanetTag object,
		// so nothing changes when no such object exists.
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject earth in Color){
		// Reading .material gives this renderer its own material instance, so the swap does not
		// alter other objects that share the original material.
		planet.renderer.material.mainTexture = earthtexture;
		clouds.renderer.enabled = true;
		atmos.renderer.enabled = true;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Venus"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject venus in Color){
		planet.renderer.material.mainTexture = venustexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Mars"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject mars in Color){
		planet.renderer.material.mainTexture = marstexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Saturn"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject saturn in Color){
		planet.renderer.material.mainTexture = saturntexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = true;
		}
	}
	
		if(opt == "Jupiter"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject jupiter in Color){
		planet.renderer.material.mainTexture = jupitertexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Mercury"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject mercury in Color){
		planet.renderer.material.mainTexture = mercurytexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Neptun"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject neptun in Color){
		planet.renderer.material.mainTexture = neptuntexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Pluto"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject pluto in Color){
		planet.renderer.material.mainTexture = plutotexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Dying"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject dead in Color){
		planet.renderer.material.mainTexture = dyingtexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Iced"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject iced in Color){
		planet.renderer.material.mainTexture = icedtexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Gas"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject gas in Color){
		planet.renderer.material.mainTexture = gastexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Cold"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject cold in Color){
		planet.renderer.material.mainTexture = coldtexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		if(opt == "Cyclone"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject cyclone in Color){
		planet.renderer.material.mainTexture = cyclontexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	
		// Lava is one of the three options that show the ring.
		if(opt == "Lava"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject lava in Color){
		planet.renderer.material.mainTexture = lavatexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = true;
		}
	}
	
		if(opt == "Terra"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject terra in Color){
		planet.renderer.material.mainTexture = terratexture;
		clouds.renderer.enabled = true;
		atmos.renderer.enabled = true;
		ring.renderer.enabled = false;
		}
	}
	
		// Green shows clouds and the ring but hides the atmosphere, a mix no other option uses.
		if(opt == "Green"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject green in Color){
		planet.renderer.material.mainTexture = greentexture;
		clouds.renderer.enabled = true;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = true;
		}
	}
	
		if(opt == "Island"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("PlanetTag");
		foreach(GameObject island in Color){
		planet.renderer.material.mainTexture = islandtexture;
		clouds.renderer.enabled = false;
		atmos.renderer.enabled = false;
		ring.renderer.enabled = false;
		}
	}
	}
	
	/// <summary>
	/// Swaps the texture on sputnik only when at least one active MoonTag object exists. Unknown
	/// names change nothing.
	/// </summary>
	public void ChangeSatColor(string opt){
		if(opt == "Moon"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("MoonTag");
		foreach(GameObject moon in Color){
		sputnik.renderer.material.mainTexture = moontexture;
		}
	}
		if(opt == "Phobos"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("MoonTag");
		foreach(GameObject phobos in Color){
		sputnik.renderer.material.mainTexture = phobostexture;
		}
	}
		if(opt == "Deimos"){
		GameObject[] Color;
		Color = GameObject.FindGameObjectsWithTag("MoonTag");
		foreach(GameObject deimos in Color){
		// Deimos has no texture field of its own and uses the asteroid texture.
		sputnik.renderer.material.mainTexture = asteroidtexture;
		}
	}
	}
	
	/// <summary>
	/// Expects "x,y" with point decimals in any locale. Text without a comma, or with a part that
	/// is not a number, throws instead of returning.
	/// </summary>
	private void SendTouchXY(string xy) {
		string[] xyArray = xy.Split(',');
		// The y value is flipped against the screen height so it counts from the other edge: a y
		// of 100 on a 1080-pixel screen becomes 980.
		Vector3 touch = new Vector3( 
			float.Parse(xyArray[0], CultureInfo.InvariantCulture), 
			Screen.height - float.Parse(xyArray[1], CultureInfo.InvariantCulture), 
			0);
		if (touchCoord != null) {
			// Joining floats into text uses the device's culture, so the displayed numbers may
			// show a comma as decimal separator even though parsing used a point.
			touchCoord.text = "(" + touch.x + "," + touch.y + ")";
		}
	}
}
