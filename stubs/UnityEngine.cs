// Stand-in for the Unity engine: what the game's scripts call, and what the host in example/ needs to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Marks the object and its components as destroyed at once, unlike Unity, which destroys
		/// them after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject) ((GameObject)obj).components.ForEach(component => component.destroyed = true);
		}

		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only flips the flag, unlike Unity, which also sends OnEnable or OnDisable to the
		/// components.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (field.GetValue(component) == null && (type.IsArray || type.IsDefined(typeof(SerializableAttribute), false) && type != typeof(string)))
					field.SetValue(component, type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type));
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public static GameObject FindGameObjectWithTag(string tag) { return all.Find(g => g && g.tag == tag); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, options, false); }

		internal void Send(string methodName, object value, SendMessageOptions options, bool upwards)
		{
			bool received = false;
			for (Transform t = transform; t; t = upwards ? t.parent : null)
				foreach (Component component in t.gameObject.components.ToArray()) received |= component.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { gameObject.Send(methodName, value, options, true); }

		internal bool Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		List<IEnumerator> routines = new List<IEnumerator>();

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName).Invoke(this, null);
			if (routine.MoveNext()) routines.Add(routine);
		}

		internal void Resume()
		{
			foreach (IEnumerator routine in routines.ToArray())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if ((wait == null || wait.until <= Time.time) && !routine.MoveNext()) routines.Remove(routine);
			}
		}
	}

	public static class Engine
	{
		public static void Frame()
		{
			Input.now = Input.next;
			Input.next = KeyCode.None;
			// Awake runs at the next frame here, unlike Unity, which calls it inside AddComponent
			// on an active object.
			foreach (MonoBehaviour b in Behaviours()) if (!b.awoken) { b.awoken = true; b.Call("Awake", null); }
			foreach (MonoBehaviour b in Behaviours()) if (!b.started) { b.started = true; b.Call("Start", null); }
			foreach (MonoBehaviour b in Behaviours()) b.Call("Update", null);
			foreach (MonoBehaviour b in Behaviours()) b.Resume();
			// Time advances a fixed 0.05 per frame, scaled by timeScale, unlike Unity, where the
			// step is the real frame time.
			Time.time += 0.05f * Time.timeScale;
		}

		static MonoBehaviour[] Behaviours()
		{
			return GameObject.all.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
		}

		public static void Press(KeyCode key) { Input.next = key; }

		public static void NewScene()
		{
			foreach (GameObject gameObject in GameObject.all) Object.Destroy(gameObject);
			GameObject.all.Clear();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class RectTransform : Transform { }

	public class Collider : Component { }

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0), forward = new Vector3(0, 0, 1);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 normalized { get { float m = (float)Math.Sqrt(x * x + y * y + z * z); return m > 1e-5f ? new Vector3(x / m, y / m, z / m) : zero; } }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return Format(x, y, z); }
		internal static string Format(params float[] values) { return "(" + string.Join(", ", values.Select(v => (v + 0f).ToString("F1", CultureInfo.InvariantCulture))) + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			Quaternion q = new Quaternion { x = a.y * b.z - a.z * b.y, y = a.z * b.x - a.x * b.z, z = a.x * b.y - a.y * b.x, w = 1 + a.x * b.x + a.y * b.y + a.z * b.z };
			if (q.w < 1e-6f)
				q = Math.Abs(a.x) > Math.Abs(a.z) ? new Quaternion { x = -a.y, y = a.x } : new Quaternion { y = -a.z, z = a.y };
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion { x = q.x / n, y = q.y / n, z = q.z / n, w = q.w / n };
		}

		public override string ToString() { return Vector3.Format(x, y, z, w); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static void OpenURL(string url) { Debug.Log("Opening " + url); }
		/// <summary>
		/// Sets loadedLevel at once and reports progress 1, unlike Unity, which loads over later
		/// frames and changes loadedLevel only when the load finishes.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index) { loadedLevel = index; return new AsyncOperation(); }
	}

	public class AsyncOperation { public float progress = 1; }

	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> prefs;
		static PlayerPrefs() { path = "PlayerPrefs.txt"; }

		public static string path
		{
			get { return file; }
			set { file = value; prefs = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>(); }
		}

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static string GetString(string key) { return HasKey(key) ? prefs[key] : ""; }
		public static int GetInt(string key) { return HasKey(key) ? int.Parse(prefs[key]) : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void Save() { File.WriteAllLines(file, prefs.Select(pair => pair.Key + "\t" + pair.Value)); }
	}

	public enum KeyCode { None, Escape = 27 }

	public static class Input
	{
		internal static KeyCode now, next;
		public static bool GetKeyDown(KeyCode key) { return key == now; }
	}

	public static class Time { public static float timeScale = 1, fixedDeltaTime = 0.02f, time; }

	public class WaitForSeconds
	{
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volume) { PlayClipAtPoint(clip, transform.position, volume); }
		/// <summary>
		/// Only logs the clip name and volume, unlike Unity, which plays the clip at that position.
		/// PlayOneShot here goes through this method as well, rather than playing on its own
		/// source.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Debug.Log("Sound " + clip.name + " at volume " + volume); }
	}

	public static class AudioListener { public static float volume = 1; }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour { public float value; }
}
