// The Unity player's part, done for the stand-in engine: it loads a level's scene, runs its frames and takes
// taps as typed commands, one a line, printing after each what the last frame drew and what was heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	// A binary fraction, so that waits add up exactly.
	const float frameTime = 1f / 64;
	static string level;
	static List<GameObject> scene;
	static GameObject speaker;
	static string news = "";

	static void Main(string[] args) {
		Console.Write(args.Length == 2 ? Open("level03", int.Parse(args[0]), int.Parse(args[1])) : Open("level03", 480, 800));
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) Console.Write(Run(line));
	}

	public static string Open(string firstLevel, int width, int height) {
		Screen.width = width;
		Screen.height = height;
		Application.LoadLevel(firstLevel);
		Load();
		return Report();
	}

	public static string Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "click") {
			GUI.tap = new Vector3(Number(words[1]), Number(words[2]), 0);
			Frame();
			GUI.tap = null;
			// One more frame, so that the report shows what the tap changed.
			Frame();
		}
		else if (command == "mute") {
			speaker.SendMessage("OnMouseDown");
			Frame();
		}
		else if (command == "wait") {
			for (float t = 0; t < Number(words[1]) && !Application.isQuitting; t += frameTime) Frame();
		}
		else if (command == "prefs") news += string.Join(" ", words.Skip(1).Select(key => key + "=" + PlayerPrefs.GetInt(key))) + "\n";
		else news += "unknown command: " + line + "\n";
		return Report();
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// Ends the old scene and builds the new one: the level's script, if src/ has it, and the speaker.
	static void Load() {
		level = Application.loadedLevelName;
		news += level + "\n";
		speaker = new GameObject("speaker");
		speaker.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		speaker.AddComponent<Renderer>();
		speaker.AddComponent<mutes1>().materials = new Material[] { new Material { name = "sound on" }, new Material { name = "muted" } };
		scene = new List<GameObject> { speaker };
		Type script = typeof(mutes1).Assembly.GetType(level);
		if (script == null) news += "the script of " + level + " is not here\n";
		else {
			GameObject screen = new GameObject(level);
			screen.AddComponent<AudioSource>();
			Placeholders(screen.AddComponent(script));
			scene.Insert(0, screen);
		}
		Send("Awake");
		Send("Start");
		Frame();
	}

	// The art is not in this repository: each field gets a blank one named after it.
	static void Placeholders(Component script) {
		foreach (FieldInfo field in script.GetType().GetFields()) {
			if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle());
			else if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture { name = field.Name });
			else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
		}
	}

	static void Frame() {
		Time.time += frameTime;
		GUI.drawn.Clear();
		Send("Update");
		Send("OnGUI");
		foreach (GameObject gameObject in scene)
			foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>()) script.RunCoroutines();
		if (Application.loadedLevelName != level) Load();
	}

	static void Send(string methodName) {
		foreach (GameObject gameObject in scene) gameObject.SendMessage(methodName);
	}

	static string Report() {
		string report = news + string.Concat(GUI.drawn.Select(line => "  " + line + "\n"));
		if (AudioSource.played.Count > 0) report += "sounds: " + string.Join(", ", AudioSource.played.Select(clip => clip.name)) + "\n";
		AudioSource music = speaker.GetComponent<AudioSource>();
		report += "speaker: " + speaker.GetComponent<Renderer>().sharedMaterial.name + ", " + music.clip.name + (music.isPlaying ? " plays" : " paused") + "\n";
		if (Application.isQuitting) report += "quit\n";
		AudioSource.played.Clear();
		news = "";
		return report + "\n";
	}
}
