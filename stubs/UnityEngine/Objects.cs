// Stand-in for the Unity engine, which hosts the scripts and does not run here: the scene's objects
// and components, with only the members that the scripts call, and the player loop that runs them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Active objects only, as in Unity.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Player.scene.FindAll(found => found.active && found.tag == tag).ToArray();
		}

		/// <summary>
		/// Calls the named method, private ones too, on each script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			if (!Call(methodName, new object[] { value }, false)) {
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal bool Call(string methodName, object[] args, bool enabledOnly) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				MonoBehaviour script = component as MonoBehaviour;
				MethodInfo method = script?.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null && (script.enabled || !enabledOnly)) {
					received = true;
					method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
			return received;
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		/// <summary>
		/// Unity 4's Component.active: the active state of the component's GameObject.
		/// </summary>
		public bool active {
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>
		/// Degrees about each axis, added up by Rotate; Unity keeps a quaternion instead.
		/// </summary>
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulers) {
			eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material {
		public Texture mainTexture;
	}

	/// <summary>
	/// Blank placeholder art: a name only.
	/// </summary>
	public class Texture {
		public string name;
	}

	public class LensFlare : Behaviour {
		public float brightness;
	}

	public class TextMesh : Component {
		public string text;
	}

	/// <summary>
	/// The player: the objects of the one scene, and the frame loop, which calls Update and then
	/// LateUpdate on each enabled script of each active object.
	/// </summary>
	public static class Player {
		public const float frameTime = 1f / 60f;
		internal static readonly List<GameObject> scene = new List<GameObject>();

		public static void NewScene() {
			scene.Clear();
			Time.time = 0;
			Input.acceleration = new Vector3(0, 0, 0);
		}

		/// <summary>
		/// Runs one frame, with the given keys pressed down in it alone.
		/// </summary>
		public static void Frame(params KeyCode[] keys) {
			Input.keysDown = keys;
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			foreach (string step in new[] { "Update", "LateUpdate" }) {
				foreach (GameObject gameObject in scene.ToArray()) {
					if (gameObject.active) {
						gameObject.Call(step, null, true);
					}
				}
			}
			Input.keysDown = new KeyCode[0];
		}
	}
}
