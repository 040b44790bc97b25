// A plain stand-in for the Unity engine: only what the scripts and the start use, run as a console program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using static System.FormattableString;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 right => new Vector2(1, 0);
		public static Vector2 up => new Vector2(0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public class Color { public static Color red = new Color(); }
	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Ended, Canceled }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f < 0 ? -1 : 1;
	}

	public class GameObject {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name, tag;
		public Transform transform;
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => all.Find(g => g.name == name);
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public string tag => gameObject.tag;
		public string name => gameObject.name;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 eulerAngles;
		Vector3 localPosition;
		Vector3 origin => parent == null ? new Vector3() : parent.position;
		public Vector3 position { get => origin + localPosition; set => localPosition = value - origin; }
	}

	public class Material { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }
	public class Collider : Component { }
	public class GUIText : Component { }
	public class MonoBehaviour : Component { internal bool started; }
	public class Texture { public string name; }
	public class Texture2D : Texture { }

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	/// <summary>
	/// Time is not measured here, unlike Unity: each Engine.Frame sets deltaTime to 0.1 seconds
	/// times timeScale, so timeScale 0 stops time.
	/// </summary>
	public static class Time { public static float timeScale = 1, time, deltaTime; }

	public static class Input {
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static KeyCode key;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		/// <summary>
		/// Unlike Unity, the button number is ignored and one flag stands for every mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static bool GetMouseButtonUp(int button) => mouseUp;
		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	public class Camera {
		public static Camera main = new Camera();
		/// <summary>
		/// Unlike Unity's camera projection, a fixed mapping: screen point (400, 300) is the world
		/// origin and 40 pixels make one unit, so (280, 420) gives (-3, 3).
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 400) / 40, (p.y - 300) / 40, p.z);
		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p) };
	}

	public static class Physics {
		/// <summary>
		/// Unlike Unity, which casts along the ray up to the distance, this ignores both and
		/// returns the first collider, in creation order, within half a unit of the ray origin in x
		/// and y.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
			hit = new RaycastHit { collider = GameObject.all.Select(g => g.GetComponent<Collider>()).FirstOrDefault(c => c != null
				&& Math.Abs(c.transform.position.x - ray.origin.x) <= .5f && Math.Abs(c.transform.position.y - ray.origin.y) <= .5f) };
			return hit.collider != null;
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		internal static void Load() => prefs = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => prefs.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) { prefs[key] = value; File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Application {
		public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class GUILayout {
		internal static List<string> lines = new List<string>();
		public static string pressed;
		public static void Label(string text) => lines.Add(text);
		public static bool Button(string text) { lines.Add("[" + text + "]"); return text == pressed; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	// The engine loop and the text screen: the stand-in's own additions.
	public static class Engine {
		public static void Load() { GameObject.all.Clear(); Time.time = 0; Time.timeScale = 1; PlayerPrefs.Load(); }

		public static void Frame() {
			Time.deltaTime = .1f * Time.timeScale;
			Time.time += Time.deltaTime;
			var scripts = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(m => !m.started)) { s.started = true; Call(s, "Start"); }
			foreach (var s in scripts) Call(s, "Update");
			GUILayout.lines.Clear();
			foreach (var s in scripts) Call(s, "OnGUI");
			Input.mouseDown = Input.mouseUp = false;
			Input.key = KeyCode.None;
			Input.touches = new Touch[0];
			GUILayout.pressed = null;
		}

		static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);

		public static void Print() {
			foreach (var g in GameObject.all.Where(g => g.renderer != null || g.audio != null))
				Console.WriteLine($"{g.name} at {g.transform.position} rot {g.transform.eulerAngles} {g.renderer?.material.mainTexture?.name ?? "none"}" + (g.audio == null ? "" : g.audio.isPlaying ? " playing" : " stopped"));
			GUILayout.lines.ForEach(Console.WriteLine);
		}
	}
}
