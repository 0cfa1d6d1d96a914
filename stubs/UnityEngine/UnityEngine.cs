// A stand-in for the Unity engine, which can't be had here. It holds only the members that src/ calls,
// plus the few that the host (example/) needs, marked "host". It draws nothing and plays nothing: it keeps
// what each GUI pass drew and which clips played, so that the host can show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object {}
	public class AudioClip : Object {}
	public class Material : Object {}
	public class GUIStyle {}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Component AddComponent(Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		// Calls the method on each component that has it, private ones too.
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null) method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class Transform : Component {}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class AudioSource : Component
	{
		// host: each clip played by any source, until the host clears the list
		public static List<AudioClip> played = new List<AudioClip>();
		// host: the clip that Play plays
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			PlayOneShot(clip);
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public IEnumerator body;
			public float due;
		}

		readonly List<Routine> routines = new List<Routine>();

		// Runs the coroutine at once to its first yield.
		public void StartCoroutine(IEnumerator routine) {
			Resume(new Routine { body = routine });
		}

		void Resume(Routine routine) {
			if (!routine.body.MoveNext()) return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		// host: goes on with each coroutine whose wait is over by this frame's time
		public void RunCoroutines() {
			foreach (Routine routine in routines.ToArray()) {
				if (Time.time < routine.due) continue;
				routines.Remove(routine);
				Resume(routine);
			}
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// host: the time of the current frame, in seconds, which the host moves on
	public static class Time
	{
		public static float time;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	// Keeps only the translation and scale of a TRS: src/ rotates nothing.
	public struct Matrix4x4
	{
		internal Vector3 position;
		internal Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { position = pos, scale = s };
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum ScaleMode { ScaleToFit }

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		// host: this frame's tap in screen pixels, or null
		public static Vector3? tap;
		// host: what this frame's pass drew, one line each
		public static List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image) {
			Draw("texture", image.name, position);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("label", text, position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) {
			return Button(position, image.name, style);
		}

		// True when the tap, mapped back through the matrix, falls inside the rect.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Draw("button", text, position);
			if (tap == null) return false;
			float x = (tap.Value.x - matrix.position.x) / matrix.scale.x;
			float y = (tap.Value.y - matrix.position.y) / matrix.scale.y;
			return x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}

		static void Draw(string kind, string what, Rect position) {
			drawn.Add(kind + " " + what + " (" + position.x + "," + position.y + "," + position.width + "," + position.height + ")");
		}
	}

	// host: the host sets the screen's size
	public static class Screen
	{
		public static int width;
		public static int height;
	}

	// Kept in memory; a missing key reads 0.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		// for the tests: each starts a player anew
		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Application
	{
		// False: this is a player, not the editor.
		public static bool isEditor;
		// Set by LoadLevel; the host loads the level when it changes.
		public static string loadedLevelName;
		// host: set by Quit
		public static bool isQuitting;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}

		public static void Quit() {
			isQuitting = true;
		}
	}
}
