// Plays the engine's part for the scripts in src/: each word saves a setting, opens a scene, runs
// a frame or clicks a button, and then one line shows what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	// The build order, so that a scene can be asked for by index (Retry).
	static readonly string[] levels = { "StartScreen", "Loading", "Garage", "Game" };
	static readonly string[] markers = { "MainF", "RedF", "MainS", "RedS", "MainD", "BlueD" };
	// The objects wired to the scripts' fields, prefabs aside.
	static readonly List<GameObject> props = new List<GameObject> ();

	public static void Main (string[] args) {
		foreach (string word in args) {
			Run (word);
			Console.WriteLine (Describe ());
		}
	}

	public static void Run (string word) {
		string[] pair = word.Split ('=');
		if (pair.Length == 2) {
			PlayerPrefs.SetInt (pair[0], int.Parse (pair[1]));
		} else if (word == "game") {
			Application.LoadLevel ("Game");
		} else if (word == "garage") {
			Application.LoadLevel ("Garage");
		} else if (word == "frame" || word == "escape") {
			if (word == "escape") {
				Input.held.Add ("escape");
			}
			Time.unscaledDeltaTime = 1;
			Send ("Update", false);
			Input.held.Clear ();
		} else {
			Send (word, true);
		}
		if (Application.requestedLevel != null) {
			Open ();
		}
	}

	// Game and Garage are built anew, wired and set going; the other scenes hold none of these
	// scripts and are only named.
	static void Open () {
		object level = Application.requestedLevel;
		Application.requestedLevel = null;
		string name = level is int index ? levels[index] : (string) level;
		Application.loadedLevel = Array.IndexOf (levels, name);
		props.Clear ();
		if (name == "Game") {
			Wire (Script<GameManagment> (), Script<GameManage> (), Script<PauseSetting> ());
		} else if (name == "Garage") {
			GameObject car = new GameObject ("car");
			car.tag = "Player";
			car.AddComponent<ColorLoader> ().mat = new Material ();
			ColorPicker picker = Script<ColorPicker> ();
			picker.Colors = new[] { new Color (1, 1, 1), new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1),
				new Color (1, 1, 0), new Color (0, 0, 0), new Color (0.5f, 0.5f, 0.5f) };
			Wire (picker);
		}
		Send ("Awake", false);
		Send ("Start", false);
	}

	static T Script<T> () where T : MonoBehaviour, new() {
		return new GameObject (typeof (T).Name).AddComponent<T> ();
	}

	// Gives each field an object named after it: the route markers shown, the rest and the canvases
	// hidden.
	static void Wire (params MonoBehaviour[] scripts) {
		foreach (MonoBehaviour script in scripts) {
			foreach (var field in script.GetType ().GetFields ()) {
				if (field.FieldType == typeof (GameObject)) {
					field.SetValue (script, Prop (field.Name));
				} else if (field.Name == "level") {
					// One root for each level that the scripts name, level1 to level30.
					field.SetValue (script, Enumerable.Range (1, 30).Select (n => Prop ("level" + n)).ToArray ());
				} else if (field.Name == "prefabs") {
					field.SetValue (script, Enumerable.Range (0, 4).Select (i => new GameObject ("prefab" + i)).ToArray ());
				} else if (field.FieldType == typeof (Canvas)) {
					Canvas canvas = new GameObject (field.Name).AddComponent<Canvas> ();
					canvas.enabled = false;
					field.SetValue (script, canvas);
				} else if (field.FieldType == typeof (Text)) {
					field.SetValue (script, new GameObject (field.Name).AddComponent<Text> ());
				}
			}
		}
	}

	static GameObject Prop (string name) {
		GameObject prop = new GameObject (name);
		prop.SetActive (markers.Contains (name));
		props.Add (prop);
		return prop;
	}

	// Sends the message to each object of the scene; a click goes only to the scripts with a public
	// method of that name. A script's throw is printed with its name and the run goes on.
	static void Send (string message, bool click) {
		foreach (GameObject o in GameObject.scene.ToArray ()) {
			MonoBehaviour script = o.GetComponentInChildren<MonoBehaviour> ();
			if (click && script?.GetType ().GetMethod (message) == null) {
				continue;
			}
			try {
				o.SendMessage (message);
			} catch (Exception e) {
				Console.WriteLine (o.name + " threw " + e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	public static T Find<T> () where T : class {
		return GameObject.scene.Select (o => o.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
	}

	public static string Describe () {
		ColorPicker picker = Find<ColorPicker> ();
		GameManage manage = Find<GameManage> ();
		if (picker != null) {
			string key = "CarColor" + PlayerPrefs.GetInt ("CarID");
			return "car " + Find<ColorLoader> ().mat.color + " | " + key + " = " + PlayerPrefs.GetInt (key)
				+ " | Select " + Shown (picker.Select.activeSelf) + ", video " + Shown (picker.video.activeSelf);
		}
		if (manage == null) {
			return "scene " + levels[Application.loadedLevel] + " | DestroyBackground = " + PlayerPrefs.GetInt ("DestroyBackground")
				+ " | timeScale " + Time.timeScale;
		}
		var clones = GameObject.scene.Where (o => o.name.EndsWith ("(Clone)")).Select (o => o.name + "@" + o.transform.position).ToList ();
		return "shown: " + string.Join (" ", props.Where (p => p.activeSelf).Select (p => p.name))
			+ " | " + clones.Count + " clones: " + string.Join (" ", clones)
			+ " | timer " + manage.timing.text + " | timeScale " + Time.timeScale
			+ " | pauseMenu " + Shown (Find<GameManagment> ().pauseMenu.enabled) + ", pause " + Shown (Find<PauseSetting> ().pause.enabled);
	}

	static string Shown (bool shown) {
		return shown ? "shown" : "hidden";
	}
}
