// The start: plays the Unity host's part for the scripts in src/. It builds the objects that they
// look for, fills HomeSwitch's fields as the inspector would, and turns lines from standard input
// into keys, tilt, messages and frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {

	public static HomeSwitch home;

	public static void Main() {
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Console.WriteLine(Run(line));
			} catch (Exception e) {
				// As Unity's console, the error is shown and the player goes on.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	/// <summary>
	/// Builds a new scene with every object that the scripts look for.
	/// </summary>
	public static HomeSwitch Build() {
		Player.NewScene();
		home = Make("HomeSwitch").AddComponent<HomeSwitch>();
		int flares = 0;
		foreach (FieldInfo field in typeof(HomeSwitch).GetFields()) {
			string name = field.Name;
			object value = null;
			if (field.FieldType == typeof(Texture)) {
				value = new Texture { name = name };
			} else if (field.FieldType == typeof(GameObject)) {
				GameObject made = Make(name, name == "planet" ? "PlanetTag"
					: name == "sputnik" ? "MoonTag"
					: name.StartsWith("Camera") ? "CameraTag" : "Untagged");
				// Camera1 is the one camera on at the start.
				made.active = !name.StartsWith("Camera") || name == "Camera1";
				value = made;
			} else if (field.FieldType == typeof(LensFlare)) {
				flare_flash flash = Make(name).AddComponent<flare_flash>();
				flash.flare = flash.gameObject.AddComponent<LensFlare>();
				flash.rotSpeed = 2;
				flash.rotOffset = 72 * flares++;
				flash.maxIntensity = 1;
				value = flash.flare;
			} else if (field.FieldType == typeof(TextMesh)) {
				value = Make(name).AddComponent<TextMesh>();
			}
			if (value != null) {
				field.SetValue(home, value);
			}
		}
		home.accamera1.AddComponent<Accel>();
		for (int i = 1; i <= 3; i++) {
			Make("Cube" + i, "CubeTag").AddComponent<Rotate>();
			Make("Asteroid" + i, "AsterTag");
			Make("Ship" + i, "ShipTag");
		}
		return home;
	}

	private static GameObject Make(string name, string tag = "Untagged") {
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.AddComponent<Renderer>();
		return made;
	}

	/// <summary>
	/// Takes one input line: a key letter, "tilt X Y Z", a number of frames, or "Method argument"
	/// sent as a message to the object carrying HomeSwitch. Then runs a frame, or the number given,
	/// and returns what the screen shows.
	/// </summary>
	public static string Run(string line) {
		string[] words = line.Trim().Split(' ', 2);
		int frames = 1;
		KeyCode[] keys = new KeyCode[0];
		if (int.TryParse(words[0], out int count)) {
			frames = count;
		} else if (words[0] == "tilt") {
			float[] tilt = words[1].Split(' ').Select(float.Parse).ToArray();
			Input.acceleration = new Vector3(tilt[0], tilt[1], tilt[2]);
		} else if (words[0].Length == 1 && Enum.TryParse(words[0], true, out KeyCode key)) {
			keys = new[] { key };
		} else if (words[0] != "") {
			home.gameObject.SendMessage(words[0], words.Length > 1 ? words[1] : "");
		}
		for (int i = 0; i < frames; i++) {
			Player.Frame(keys);
		}
		return Show();
	}

	/// <summary>
	/// One line of what the screen shows.
	/// </summary>
	public static string Show() {
		LensFlare[] flares = { home.flare1, home.flare2, home.flare3, home.flare4, home.flare5 };
		Vector3 cube = GameObject.FindGameObjectsWithTag("CubeTag")[0].transform.eulerAngles;
		Vector3 tilted = home.accamera1.transform.eulerAngles;
		return "camera " + string.Join(",", GameObject.FindGameObjectsWithTag("CameraTag").Select(camera => camera.name))
			+ " | planet " + TextureOf(home.planet) + " clouds " + Shown(home.clouds)
			+ " atmos " + Shown(home.atmos) + " ring " + Shown(home.ring)
			+ " | moon " + TextureOf(home.sputnik)
			+ " | asteroids " + Shown(GameObject.FindGameObjectsWithTag("AsterTag")[0])
			+ " ships " + Shown(GameObject.FindGameObjectsWithTag("ShipTag")[0])
			+ " flares " + (home.flare1.active ? "on " : "off ")
			+ string.Join(" ", flares.Select(flare => flare.brightness.ToString("0.00")))
			+ " | x " + home.transform.position.x.ToString("0.00")
			+ " | cube " + cube.y.ToString("0.0")
			+ " | accamera1 " + tilted.x.ToString("0.0") + "," + tilted.y.ToString("0.0")
			+ " | touch " + home.touchCoord?.text;
	}

	private static string TextureOf(GameObject body) {
		Texture texture = body.renderer.material.mainTexture;
		return texture == null ? "none" : texture.name;
	}

	private static string Shown(GameObject body) {
		return body.renderer.enabled ? "on" : "off";
	}
}
