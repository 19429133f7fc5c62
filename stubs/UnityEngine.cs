// Stand-in for the Unity engine: only the members that the scripts in src/ call, and the few that
// the host (example/, tests/) needs to make a scene, wire it and send its messages. No rendering,
// physics or hierarchy; PlayerPrefs lives in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public record struct Color (float r, float g, float b, float a = 1) {
		public override string ToString () { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public record struct Vector3 (float x, float y, float z) {
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Keeps only the three angles it was made from.
	public record struct Quaternion (Vector3 eulerAngles) {
		public static readonly Quaternion identity = new Quaternion (new Vector3 (0, 0, 0));
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion (new Vector3 (x, y, z)); }
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Material {
		public Color color;
	}

	public class Component {
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Canvas : Behaviour {
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Console.WriteLine (message);
		}

		// The clone joins the current scene, named as the engine names it.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject {
		// The live objects of the current scene, in the order they were made. Loading a scene ends them.
		public static readonly List<GameObject> scene = new List<GameObject> ();

		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform = new Transform ();
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			components.Add (component);
			return component;
		}

		// The stand-in has no hierarchy, so this looks at the object's own components.
		public T GetComponentInChildren<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Returns null when no active object of the current scene has the tag.
		public static GameObject FindGameObjectWithTag (string tag) {
			return scene.FirstOrDefault (o => o.tag == tag && o.activeSelf);
		}

		// Calls the method of that name, public or not, on each component that has one, as the
		// engine does for Awake, Start, Update and button clicks. A throw reaches the caller unwrapped.
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null) {
					method.Invoke (component, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		// A missing key reads 0.
		public static int GetInt (string key) {
			ints.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Time {
		public static float timeScale = 1;
		// The frame's real length in seconds; the host sets it before each frame.
		public static float unscaledDeltaTime;

		public static float deltaTime {
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class Input {
		// The keys the host holds down for the current frame.
		public static readonly HashSet<string> held = new HashSet<string> ();

		public static bool GetKey (string name) {
			return held.Contains (name);
		}
	}

	public static class Application {
		// The build index of the open scene; the host sets it when it opens one.
		public static int loadedLevel;
		// The scene last asked for, by name (string) or build index (int); the host opens it and
		// sets this back to null.
		public static object requestedLevel;

		public static void LoadLevel (string name) {
			Request (name);
		}

		public static void LoadLevel (int index) {
			Request (index);
		}

		static void Request (object level) {
			Console.WriteLine ("LoadLevel " + level);
			requestedLevel = level;
			GameObject.scene.Clear ();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
