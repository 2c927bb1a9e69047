using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The scene and the clock are the one player's, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, each on a new scene of the start's, fed the start's input
/// lines.
/// </summary>
public class JobTests {

	private readonly HomeSwitch home = Host.Build();

	internal static GameObject[] Tagged(string tag) {
		return GameObject.FindGameObjectsWithTag(tag);
	}

	/// <summary>
	/// Runs the action as on a device whose locale writes 1.000,5 for 1000.5.
	/// </summary>
	private static void InCommaLocale(Action action) {
		CultureInfo before = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try {
			action();
		} finally {
			CultureInfo.CurrentCulture = before;
		}
	}

	private LensFlare[] Flares() {
		return new[] { home.flare1, home.flare2, home.flare3, home.flare4, home.flare5 };
	}

	[Fact]
	public void KeysAndMessagesLeaveExactlyOneCameraOn() {
		string[] keys = { "Q", "W", "E", "R", "T", "Z", "X", "C", "V", "B" };
		string[] shown = { "Camera2", "Camera1", "Camera3", "Camera4", "Camera5", "Camera6", "Camera7", "Camera8", "Camera9", "Camera10" };
		for (int i = 0; i < keys.Length; i++) {
			Host.Run(keys[i]);
			Assert.Equal(shown[i], Assert.Single(Tagged("CameraTag")).name);
		}
		for (int i = 0; i < keys.Length; i++) {
			Host.Run("ChangeCameraColor Cam" + (i + 1));
			Assert.Equal(shown[i], Assert.Single(Tagged("CameraTag")).name);
		}
	}

	[Fact]
	public void KeysChangeThePlanetSurface() {
		string keys = "POIUY";
		Texture[] textures = { home.cyclontexture, home.lavatexture, home.terratexture, home.greentexture, home.islandtexture };
		for (int i = 0; i < keys.Length; i++) {
			Host.Run(keys[i].ToString());
			Assert.Same(textures[i], home.planet.renderer.material.mainTexture);
		}
	}

	[Fact]
	public void MessagesChangeTheMoon() {
		Host.Run("ChangeSatColor Phobos");
		Assert.Same(home.phobostexture, home.sputnik.renderer.material.mainTexture);
		Host.Run("ChangeSatColor Deimos");
		Assert.Same(home.asteroidtexture, home.sputnik.renderer.material.mainTexture);
		Host.Run("ChangeSatColor Moon");
		Assert.Same(home.moontexture, home.sputnik.renderer.material.mainTexture);
	}

	[Fact]
	public void OffsetEasesTheXAlone() {
		home.transform.position = new Vector3(0, 3, 5);
		Host.Run("SetCamOffset 0.75");
		// One frame covers camSpeed (0.1) of the way to (0.75 - 0.5) * 4 = 1.
		Assert.Equal(0.1f, home.transform.position.x, 5);
		Host.Run("300");
		Assert.Equal(1f, home.transform.position.x, 3);
		Assert.Equal(3f, home.transform.position.y);
		Assert.Equal(5f, home.transform.position.z);
		// Unreadable text gives offset 0, the far left.
		Host.Run("SetCamOffset far");
		Host.Run("300");
		Assert.Equal(-2f, home.transform.position.x, 3);
	}

	[Fact]
	public void SwipesStepOneStopAndStayAtTheEnds() {
		// The stops 0, 0.5 and 1 put x at -2, 0 and 2.
		string[] swipes = { "RIGHT", "RIGHT", "LEFT", "LEFT", "LEFT", "RIGHT" };
		float[] xs = { -2, -2, 0, 2, 2, 0 };
		for (int i = 0; i < swipes.Length; i++) {
			Host.Run("SetSimulateCamOffset " + swipes[i]);
			Host.Run("300");
			Assert.Equal(xs[i], home.transform.position.x, 3);
		}
		// An offset set beyond 1 is not a stop, and a swipe leaves it.
		Host.Run("SetCamOffset 1.5");
		Host.Run("SetSimulateCamOffset RIGHT");
		Host.Run("300");
		Assert.Equal(4f, home.transform.position.x, 3);
		// The stops are read alike whatever the device's locale.
		Host.Run("SetCamOffset 0.5");
		InCommaLocale(() => Host.Run("SetSimulateCamOffset LEFT"));
		Host.Run("300");
		Assert.Equal(2f, home.transform.position.x, 3);
	}

	[Fact]
	public void RotationYesSpinsTheCubesAndOtherTextStopsThem() {
		Host.Run("SetRotation yes");
		// Ten degrees a second about the downward axis.
		Assert.All(Tagged("CubeTag"), cube => Assert.Equal(-10 * Player.frameTime, cube.transform.eulerAngles.y, 4));
		Host.Run("SetRotation Yes");
		Host.Run("10");
		Assert.All(Tagged("CubeTag"), cube => Assert.Equal(-10 * Player.frameTime, cube.transform.eulerAngles.y, 4));
	}

	[Fact]
	public void TiltTurnsTheAccelCameraUnlessAccelIsYes() {
		Transform camera = home.accamera1.transform;
		Host.Run("tilt 0.5 -0.25 0");
		Assert.Equal(0.25f * 10 * Player.frameTime, camera.eulerAngles.x, 4);
		Assert.Equal(0.5f * 10 * Player.frameTime, camera.eulerAngles.y, 4);
		Host.Run("SetAccel yes");
		Assert.False(home.accamera1.GetComponent<Accel>().enabled);
		Assert.Equal(0.5f * 10 * Player.frameTime, camera.eulerAngles.y, 4);
		Host.Run("SetAccel no");
		Assert.True(home.accamera1.GetComponent<Accel>().enabled);
		Assert.Equal(2 * 0.5f * 10 * Player.frameTime, camera.eulerAngles.y, 4);
	}

	[Fact]
	public void AsterShowsTheAsteroidsOnlyForYes() {
		Host.Run("SetAster no");
		Assert.All(Tagged("AsterTag"), asteroid => Assert.False(asteroid.renderer.enabled));
		Host.Run("SetAster yes");
		Assert.All(Tagged("AsterTag"), asteroid => Assert.True(asteroid.renderer.enabled));
	}

	[Fact]
	public void ShipShowsTheShipsAndFlaresOnlyForYes() {
		Host.Run("SetShip");
		Assert.All(Tagged("ShipTag"), ship => Assert.False(ship.renderer.enabled));
		Assert.All(Flares(), flare => Assert.False(flare.active));
		Host.Run("SetShip yes");
		Assert.All(Tagged("ShipTag"), ship => Assert.True(ship.renderer.enabled));
		Assert.All(Flares(), flare => Assert.True(flare.active));
	}

	[Fact]
	public void FlaresFollowTheClampedSineOfTime() {
		Host.Run("20");
		foreach (LensFlare flare in Flares()) {
			flare_flash flash = flare.gameObject.GetComponent<flare_flash>();
			double sine = Math.Sin(Time.time * flash.rotSpeed + flash.rotOffset * Math.PI / 180);
			Assert.Equal(Math.Max(0, sine) * flash.maxIntensity, flare.brightness, 4);
		}
		// Five phases 72 degrees apart: some are in the dark half, clamped to 0, and some are lit.
		Assert.Contains(Flares(), flare => flare.brightness == 0);
		Assert.Contains(Flares(), flare => flare.brightness > 0);
	}

	[Fact]
	public void TouchShowsXAndTheYFromTheTop() {
		Host.Run("SendTouchXY 120,40");
		Assert.Equal("(120," + (Screen.height - 40) + ")", home.touchCoord.text);
		// The readout writes the number as the device's locale does.
		InCommaLocale(() => {
			Host.Run("SendTouchXY 120.5,40");
			Assert.Equal("(" + 120.5f + "," + (Screen.height - 40) + ")", home.touchCoord.text);
		});
	}
}
