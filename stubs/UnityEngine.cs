// Stand-in for the Unity engine: the members that the project calls, and Host, the engine's frame step.
// No renderer, sound or scenes: they only log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();

		public static void Clear() { behaviours.Clear(); destroys.Clear(); }

		public static void Frame(string click = null, KeyCode? key = null)
		{
			GUI.click = click;
			Input.key = key;
			Each("Update");
			Each("OnGUI");
			Time.time += Time.deltaTime;
			foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(d);
				d.obj.transform.parent = null;
				behaviours.RemoveAll(b => b.gameObject == d.obj);
			}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList())
			{
				if (!b.started) Call(b, "Start");
				b.started = true;
				Call(b, method);
			}
		}

		internal static void Call(MonoBehaviour b, string method) =>
			b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			// Copies only the name, with (Clone), and the local scale, with no components or
			// children, unlike Unity's Instantiate, which clones the whole object.
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}

		/// <summary>
		/// The cast to GameObject makes a component throw here, where Unity would destroy that
		/// component alone.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) => Host.destroys.Add(((GameObject)obj, Time.time + t));

		/// <summary>
		/// Returns inactive behaviours too, unlike Unity, which by default finds only active ones.
		/// </summary>
		public static T[] FindObjectsOfType<T>() => Host.behaviours.OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Awakens only this object's own scripts and calls no OnEnable or OnDisable, unlike
			// Unity, which also reaches the children's scripts.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Awaken();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour b) { Host.behaviours.Add(b); b.Awaken(); }
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started, awake;

		internal void Awaken()
		{
			if (awake || !gameObject.activeInHierarchy) return;
			awake = true;
			Host.Call(this, "Awake");
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform m_parent;
		readonly List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => m_parent;
			set { m_parent?.m_children.Remove(this); m_parent = value; value?.m_children.Add(this); }
		}
		public IEnumerator GetEnumerator() => m_children.GetEnumerator();

		// Flat: no world space, so a point is the same in every space.
		public Vector3 InverseTransformPoint(Vector3 p) => p;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the point unchanged, where Unity projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public struct Rect { public Rect(float x, float y, float width, float height) { } }

	public static class GUI
	{
		internal static string click;
		public static bool Button(Rect position, string text) => text == click;
	}

	public enum KeyCode { Space, Mouse0 }

	public static class Input
	{
		internal static KeyCode? key;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed here, while Unity measures each frame.
		/// </summary>
		public static float time, deltaTime = 0.1f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistent");
		public static void LoadLevel(string name) => Debug.Log("LoadLevel " + name);
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public class TextAsset : Object { public string text; }

	public class Texture : Object { public int width, height; }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() => Debug.Log("AudioSource play " + clip?.name + (loop ? " (loop)" : " (once)"));
		public void PlayOneShot(AudioClip clip) => Debug.Log("AudioSource play " + clip?.name + " (once)");
		public void Stop() => Debug.Log("AudioSource stop " + clip?.name);
	}

	public class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) => fields[fieldName] = value;
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	// Real HTTP and file:// reads, done before the constructor returns.
	public class WWW
	{
		static readonly HttpClient s_client = new HttpClient();
		public readonly bool isDone = true;
		public readonly string error;
		public readonly byte[] bytes;

		public WWW(string url, WWWForm form = null)
		{
			try
			{
				if (url.StartsWith("file://")) { bytes = File.ReadAllBytes(url.Substring(7)); return; }
				using HttpResponseMessage reply = (form == null ? s_client.GetAsync(url) : s_client.PostAsync(url, new FormUrlEncodedContent(form.fields))).Result;
				if (reply.IsSuccessStatusCode) bytes = reply.Content.ReadAsByteArrayAsync().Result;
				else error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}

		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		/// <summary>
		/// Gives an empty clip whatever was downloaded, where Unity decodes the bytes.
		/// </summary>
		public AudioClip audioClip => new AudioClip();
	}
}
