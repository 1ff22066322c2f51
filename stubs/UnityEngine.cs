// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which can't be had here: only
// what the scripts call, kept in memory, and a small frame loop, Engine.Frame, in place of Unity's.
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
		internal bool destroyed;
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		/// <summary>
		/// Destroy takes effect at once here, unlike Unity, which delays it until after the current
		/// Update loop. Destroying a component does not remove it from its GameObject here.
		/// </summary>
		public static void Destroy (Object o) { o.destroyed = true; Engine.scene.Remove (o as GameObject); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public GameObject (string name = "GameObject") { this.name = name; transform = AddComponent<Transform> (); Engine.scene.Add (this); }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed; } }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (activeSelf && c is MonoBehaviour b) { b.Send ("Awake"); b.Send ("OnEnable"); }
			return c;
		}
		public void SetActive (bool value)
		{
			if (value == activeSelf) return;
			activeSelf = value;
			// Activation here sends only OnEnable. Unity also sends Awake the first time an object
			// that was added while inactive becomes active.
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) b.Send (value ? "OnEnable" : "OnDisable");
		}
		/// <summary>
		/// A tag that was never defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.scene.FirstOrDefault (g => g.activeSelf && g.tag == tag); }
		public static GameObject Find (string name) { return Engine.scene.FirstOrDefault (g => g.activeSelf && g.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal void Send (string method)
		{
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke (this, null);
		}
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.Later ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
		}
		public void Invoke (string methodName, float time) { Engine.Later (time, () => Send (methodName)); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	/// <summary>Plays Unity's part: frames, game time, and the coroutines and Invokes waiting on it.</summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		static List<(float due, Action run)> waiting = new List<(float, Action)> ();
		static float time;

		internal static void Later (float seconds, Action run) { waiting.Add ((time + seconds, run)); }

		public static void Frame (float seconds)
		{
			foreach (var b in Live ()) if (!b.started) { b.started = true; b.Send ("Start"); }
			foreach (var b in Live ()) b.Send ("Update");
			time += seconds * Time.timeScale;
			Predicate<(float due, Action run)> isDue = w => w.due <= time;
			var due = waiting.FindAll (isDue);
			waiting.RemoveAll (isDue);
			due.ForEach (w => w.run ());
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ().Where (b => b.enabled && b.gameObject.activeInHierarchy);
		}

		internal static void Unload ()
		{
			foreach (var b in Live ()) b.Send ("OnDisable");
			scene.Clear ();
			waiting.Clear ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct RaycastHit { public Vector3 point; }
	public class Collision { }
	public class Rigidbody : Component { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class HideInInspectorAttribute : Attribute { }

	public class Animation : Behaviour
	{
		string playing;
		public bool Play (string animation) { playing = animation; return true; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>As in Unity: a new "One shot audio" object at the point, playing the clip.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			var g = new GameObject ("One shot audio");
			g.transform.position = position;
			g.AddComponent<AudioSource> ().clip = clip;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time { public static float timeScale = 1; }

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return ints.TryGetValue (key, out var v) ? v : defaultValue; }
		public static void DeleteKey (string key) { ints.Remove (key); }
		/// <summary>
		/// Save does nothing. Values live only in memory for the process, while Unity writes them
		/// to disk.
		/// </summary>
		public static void Save () { }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName, openedURL;
		public static bool quitAsked;
		/// <summary>
		/// Unity loads the scene at the next frame. Here the current scene is unloaded at once, no
		/// scene is loaded, and only the index is recorded.
		/// </summary>
		public static void LoadLevel (int index) { Engine.Unload (); loadedLevel = index; }
		public static void LoadLevel (string name) { Engine.Unload (); loadedLevelName = name; }
		public static void Quit () { quitAsked = true; }
		public static void OpenURL (string url) { openedURL = url; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public Sprite overrideSprite; }
	public class Slider : Behaviour { public float value; }
}
