// Stand-in for the Unity engine, which hosts the scripts and does not run here: the value types and
// the static state (time, input, screen) that the scripts read.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public static Vector3 operator *(Vector3 v, float d) {
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}

		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Only the letters that HomeSwitch reads.
	/// </summary>
	public enum KeyCode { B, C, E, I, O, P, Q, R, T, U, V, W, X, Y, Z }

	public static class Input {
		/// <summary>
		/// The device's tilt, set by the host.
		/// </summary>
		public static Vector3 acceleration;
		internal static KeyCode[] keysDown = new KeyCode[0];

		public static bool GetKeyDown(KeyCode key) {
			return Array.IndexOf(keysDown, key) >= 0;
		}
	}

	public static class Screen {
		public static int height = 480;
	}
}
