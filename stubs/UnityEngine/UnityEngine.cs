// A plain stand-in for the Unity engine: only the members that src/ calls, with no physics or rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	/// <summary>
	/// The type is ignored, so unlike Unity, AddComponent here never adds a required component.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public record struct Vector2(float x, float y);
	public record struct Rect(float x, float y, float width, float height);
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => default;
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public void Normalize() { float m = MathF.Sqrt(x * x + y * y + z * z); if (m > 0) this = new(x / m, y / m, z / m); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public int fingerId; public Vector2 position; public TouchPhase phase; }

	public static class Time { public static float time, deltaTime, timeScale = 1; }
	public static class Screen { public static int width = 800, height = 600; }

	public static class Input
	{
		public static HashSet<string> buttons = new();
		public static List<Touch> touches = new();
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new();
		public static int GetInt(string key) => values.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class GUI { public static void TextArea(Rect position, string text) => Console.WriteLine(text); }

	public class GameObject
	{
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		readonly List<Component> components = new();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); PlayerLoop.scene.Add(this); }
		internal bool activeInHierarchy => activeSelf && transform.parent?.gameObject.activeInHierarchy != false;
		internal List<MonoBehaviour> scripts => components.OfType<MonoBehaviour>().ToList();
		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public AudioSource audio => GetComponent<AudioSource>();
		/// <summary>
		/// A message that no script handles is silently skipped here, whereas Unity's SendMessage
		/// logs an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value) { foreach (var s in scripts) s.Call(methodName, value); }
		static GameObject First(Func<GameObject, bool> match) => PlayerLoop.scene.FirstOrDefault(g => g.activeInHierarchy && match(g));
		public static GameObject Find(string name) => First(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => First(g => g.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Transform : Component
	{
		public Transform parent;
		IEnumerable<Transform> children => PlayerLoop.scene.Select(g => g.transform).Where(t => t.parent == this);
		public int childCount => children.Count();
		public Transform GetChild(int index) => children.ElementAt(index);
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		bool started;
		readonly List<(float due, string methodName)> invokes = new();
		readonly List<(float due, IEnumerator routine)> routines = new();
		internal void Call(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, methodName));
		public void CancelInvoke() => invokes.Clear();
		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) routines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine)); }
		internal void Frame()
		{
			if (!started) { started = true; Call("Start"); }
			Call("Update");
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToList()) if (invokes.Remove(i)) Call(i.methodName);
			foreach (var r in routines.Where(r => r.due <= Time.time).ToList()) { routines.Remove(r); StartCoroutine(r.routine); }
			Call("OnGUI");
		}
	}

	public record WaitForSeconds(float seconds);

	public class Material
	{
		readonly Dictionary<string, float> floats = new();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
	}

	public class Renderer : Component { public Material material = new(); }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		/// <summary>
		/// This stub ignores the camera's position and always gives z zero; Unity's
		/// ScreenToWorldPoint takes a Vector3 and uses the camera's transform.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector2 p) => new((2 * p.x - Screen.width) * orthographicSize / Screen.height, (2 * p.y - Screen.height) * orthographicSize / Screen.height, 0);
	}

	public class AudioClip { }

	public class AudioSource : Behaviour
	{
		bool played;
		public void Play() => played = true;
		public void PlayOneShot(AudioClip clip) => Play();
		/// <summary>
		/// This stays true once played, because no clip ever ends here; in Unity it turns false
		/// when the clip finishes.
		/// </summary>
		public bool isPlaying => enabled && played;
	}

	public class Collider : Component { public bool isTrigger; }
	public class BoxCollider : Collider { }
	public class Collision { public GameObject gameObject; }

	public static class PlayerLoop
	{
		internal static List<GameObject> scene = new();
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var s in scene.Where(g => g.activeInHierarchy).SelectMany(g => g.scripts).ToList()) if (s.enabled) s.Frame();
		}
		public static void Reset() { scene.Clear(); PlayerPrefs.values.Clear(); Time.time = 0; Time.timeScale = 1; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
}
