// Stand-in for the Unity engine (UnityEngine), which is the game's host and cannot run here: only the
// members the scripts call, plus what the host side (the example, the tests) needs to drive them.
// There is no rendering, physics or animation; the host moves objects and sends messages itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { Quaternion q = new Quaternion(); q.w = 1; return q; } }
	}

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public struct AnimatorStateInfo
	{
	}

	public enum KeyCode { Escape, Mouse0 }

	public enum SystemLanguage { English, Russian }

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// Unlike Unity, whose float Range can return max, this stub never returns max, because
		/// NextDouble is below 1.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		/// <summary>The length of the frame being run, in real seconds; the host sets it.</summary>
		public static float frameLength;
		public static float time;
		public static float timeScale = 1;
		public static float deltaTime { get { return frameLength * timeScale; } }
	}

	public static class Input
	{
		/// <summary>The keys the host holds down.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		/// <summary>The keys that were held when the last frame ended.</summary>
		public static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		/// <summary>The level a script asked for, an int or a name, until the host loads it.</summary>
		public static object levelAsked;
		public static string urlOpened;
		public static bool quitAsked;

		public static void LoadLevel(int index) { levelAsked = index; }
		public static void LoadLevel(string name) { levelAsked = name; }

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
			urlOpened = url;
		}

		public static void Quit()
		{
			Console.WriteLine("Application quits");
			quitAsked = true;
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>For the host: keeps the object as an asset, outside the scene.</summary>
		public static void Register(string path, GameObject asset)
		{
			GameObject.scene.Remove(asset);
			assets[path] = asset;
		}

		public static Object Load(string path) { Object asset; assets.TryGetValue(path, out asset); return asset; }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		public string name;

		public override string ToString() { return name; }

		/// <summary>
		/// Only GameObjects can be cloned here, unlike Unity. Component fields are copied
		/// member-wise, so references to other objects still point at the originals, whereas Unity
		/// redirects references inside the cloned hierarchy to the clone.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.SetActive(original.activeSelf);
			Transform t = copy.transform, o = original.transform;
			t.localPosition = o.localPosition;
			t.localScale = o.localScale;
			t.localRotation = o.localRotation;
			if (parent != null)
				parent.Attach(t);
			foreach (Component c in original.components)
				if (!(c is Transform))
					copy.components.Add(c.CopyTo(copy));
			for (int i = 0; i < o.childCount; i++)
				Copy(o.GetChild(i).gameObject, t);
			return copy;
		}

		/// <summary>Takes the object and its children out of the scene; a second call does nothing.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
				GameObject.scene.Remove(t.gameObject);
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every object in the scene, in the order made.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		/// <summary>
		/// Only exact names match here. Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// Inactive children are included, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		/// <summary>Calls the method, private ones too, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).Call(methodName, value))
					received = true;
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>A member-wise copy bound to another object, for Instantiate.</summary>
		internal virtual Component CopyTo(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>The direction it was last turned toward.</summary>
		public Vector3 forward = new Vector3(0, 0, 1);

		/// <summary>
		/// Parent rotation and scale are ignored; world position is only the sum of local
		/// positions, unlike Unity.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = null;
				if (value != null)
					value.Attach(this);
				position = p;
			}
		}

		internal void Attach(Transform child)
		{
			child.parentTransform = this;
			children.Add(child);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.Find(t => t.gameObject.name == name); }
		/// <summary>
		/// This stub only records an unnormalized direction and does not rotate the transform.
		/// </summary>
		public void LookAt(Vector3 worldPosition) { forward = worldPosition - position; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Collider : Behaviour
	{
		public Bounds bounds;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>The state last asked by Play.</summary>
		public string state;

		public void SetBool(string name, bool value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public bool GetBool(string name) { object v; return values.TryGetValue(name, out v) && (bool)v; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0; }
		public void Play(string stateName) { state = stateName; }

		internal override Component CopyTo(GameObject go)
		{
			Animator a = (Animator)base.CopyTo(go);
			a.values = new Dictionary<string, object>(values);
			return a;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}

		static List<Routine> routines = new List<Routine>();
		bool started;

		internal override Component CopyTo(GameObject go)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(go);
			b.started = false;
			return b;
		}

		/// <summary>Runs to the first yield; the rest resumes once that wait has passed in game time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine();
			r.owner = this;
			r.steps = routine;
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
				return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		bool Running { get { return enabled && GameObject.scene.Contains(gameObject) && gameObject.activeInHierarchy; } }

		/// <summary>Calls the method of that name, private ones too, if the script has one.</summary>
		internal bool Call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
			return m != null;
		}

		/// <summary>
		/// For the host: one frame of the given length. Start once, then Update, then LateUpdate on each
		/// enabled script of an active object in the scene; then game time advances and the coroutines
		/// that are due resume.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			Time.frameLength = seconds;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in scripts)
				if (!b.started && b.Running)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (string method in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour b in scripts)
					if (b.started && b.Running)
						b.Call(method);
			Time.time += Time.deltaTime;
			Input.heldBefore.Clear();
			Input.heldBefore.UnionWith(Input.held);
			foreach (Routine r in routines.ToArray())
				if (r.due <= Time.time)
				{
					routines.Remove(r);
					if (GameObject.scene.Contains(r.owner.gameObject))
						Step(r);
				}
		}
	}
}
