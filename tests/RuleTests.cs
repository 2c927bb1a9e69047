/*
 * Checks HomeSwitch's rules through the host: each test gets a new scene from Host.Build, sends it
 * messages, and reads back renderer state or the Show line. The theory drives one
 * ChangePlanetColor message for each surface and compares the texture name and the three overlays.
 */
using System;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the overlays of each surface, names that match nothing, and
/// touches that the readout drops or cannot read.
/// </summary>
public class RuleTests {

	/// <summary>
	/// xUnit makes a new instance per test, so each test starts on its own freshly built scene.
	/// </summary>
	private readonly HomeSwitch home = Host.Build();

	[Theory]
	[InlineData("Earth", "earthtexture", true, true, false)]
	[InlineData("Venus", "venustexture", false, false, false)]
	[InlineData("Mars", "marstexture", false, false, false)]
	[InlineData("Saturn", "saturntexture", false, false, true)]
	[InlineData("Jupiter", "jupitertexture", false, false, false)]
	[InlineData("Mercury", "mercurytexture", false, false, false)]
	[InlineData("Neptun", "neptuntexture", false, false, false)]
	[InlineData("Pluto", "plutotexture", false, false, false)]
	[InlineData("Dying", "dyingtexture", false, false, false)]
	[InlineData("Iced", "icedtexture", false, false, false)]
	[InlineData("Gas", "gastexture", false, false, false)]
	[InlineData("Cold", "coldtexture", false, false, false)]
	[InlineData("Cyclone", "cyclontexture", false, false, false)]
	[InlineData("Lava", "lavatexture", false, false, true)]
	[InlineData("Terra", "terratexture", true, true, false)]
	[InlineData("Green", "greentexture", true, false, true)]
	[InlineData("Island", "islandtexture", false, false, false)]
	public void EachSurfaceSetsItsTextureAndEveryOverlay(string surface, string texture, bool clouds, bool atmos, bool ring) {
		// Each overlay starts the other way, so that it is seen to be set.
		home.clouds.renderer.enabled = !clouds;
		home.atmos.renderer.enabled = !atmos;
		home.ring.renderer.enabled = !ring;
		Host.Run("ChangePlanetColor " + surface);
		Assert.Equal(texture, home.planet.renderer.material.mainTexture.name);
		Assert.Equal(clouds, home.clouds.renderer.enabled);
		Assert.Equal(atmos, home.atmos.renderer.enabled);
		Assert.Equal(ring, home.ring.renderer.enabled);
	}

	[Fact]
	public void NamesThatMatchNothingChangeNothing() {
		string before = Host.Show();
		string[] messages = { "ChangePlanetColor earth", "ChangePlanetColor Ceres", "ChangeSatColor Titan", "ChangeCameraColor Cam11", "SetSimulateCamOffset UP" };
		foreach (string message in messages) {
			string[] words = message.Split(' ');
			// SendMessage is called directly, not through Host.Run, so no frame runs and
			// time-driven values in Show, such as flare brightness and cube angle, stay equal
			// between the two readings.
			home.gameObject.SendMessage(words[0], words[1]);
		}
		Assert.Equal(before, Host.Show());
	}

	[Fact]
	public void TouchWithoutReadoutIsDroppedAndWithoutCommaThrows() {
		// SendMessage invokes with DoNotWrapExceptions, so the exception arrives as itself, not
		// wrapped in TargetInvocationException.
		Assert.Throws<IndexOutOfRangeException>(() => Host.Run("SendTouchXY 120"));
		home.touchCoord = null;
		// The test passes if this line throws nothing.
		Host.Run("SendTouchXY 120,40");
	}
}
