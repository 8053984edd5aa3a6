// Stand-in for the Unity engine, which does not run here: only the members that src/ calls, plus
// Engine, which does the engine's part for the host (frames, touches, keys, clicks). No physics or
// rendering: a position is the parent's position plus the local one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object target)
		{
			// Destroy acts at once here, while Unity only destroys at the end of the current
			// frame.
			if (target is Component component) { component.gameObject.components.Remove(component); return; }
			GameObject gameObject = (GameObject)target;
			gameObject.transform.parent = null;
			gameObject.Drop();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		/// <summary>
		/// This is a plain field, so any tag may be set, while Unity throws when a tag not defined
		/// in the project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// This matches the name alone, while Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		internal void Drop()
		{
			all.Remove(this);
			destroyed = true;
			foreach (Transform child in transform) child.gameObject.Drop();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		// Stands for the enabled flag of Behaviour, Renderer and Collider alike.
		public bool enabled = true;
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
		public Transform FindChild(string name) => Find(name);
		public List<Transform>.Enumerator GetEnumerator() => children.GetEnumerator();
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	/// <summary>
	/// Material is a plain field that gives back the very object assigned, while Unity's
	/// Renderer.material hands out an instance copy.
	/// </summary>
	public class Renderer : Component { public Material material; }
	public class Collider : Component { }
	public class SphereCollider : Collider { }
	public class BoxCollider : Collider { }
	/// <summary>
	/// This is writable and true by default, while Unity's isGrounded is read-only and set by
	/// CharacterController.Move.
	/// </summary>
	public class CharacterController : Collider { public bool isGrounded = true; }
	public class Collision { public GameObject gameObject; }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Degrees, applied as the engine does: about z, then x, then y.
		public Vector3 eulerAngles
		{
			set
			{
				double half = Math.PI / 360;
				double cx = Math.Cos(value.x * half), sx = Math.Sin(value.x * half);
				double cy = Math.Cos(value.y * half), sy = Math.Sin(value.y * half);
				double cz = Math.Cos(value.z * half), sz = Math.Sin(value.z * half);
				w = (float)(cy * cx * cz + sy * sx * sz);
				x = (float)(cy * sx * cz + sy * cx * sz);
				y = (float)(sy * cx * cz - cy * sx * sz);
				z = (float)(cy * cx * sz - sy * sx * cz);
			}
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + w t + q x t, where t = 2 (q x v)
			Vector3 t = new Vector3(2 * (q.y * v.z - q.z * v.y), 2 * (q.z * v.x - q.x * v.z), 2 * (q.x * v.y - q.y * v.x));
			return v + t * q.w + new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static float Range(float min, float max) => min + (max - min) * source.Next(0x1000001) / 0x1000000;
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Time { public static float deltaTime; }

	public static class Input
	{
		public static bool GetKey(string key) => Engine.held.Contains(key);
		public static bool GetKeyDown(string key) => Engine.pressed.Contains(key);
	}

	public static class GUILayout
	{
		public static void Label(string text) { Engine.Labels.Add(text); }
		public static bool Button(string text) { Engine.Buttons.Add(text); return text == Engine.click; }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class Application
	{
		/// <summary>
		/// This only records and prints the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.LastURL = url; Console.WriteLine("open " + url); }
	}

	/// <summary>The engine's own part, called by the host.</summary>
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; public int frame; }

		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
		internal static string click;
		static double now;
		static int frames;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<string> Labels = new List<string>(), Buttons = new List<string>();
		public static string LastURL;

		/// <summary>Empties the scene and the engine's state, for a new scene.</summary>
		public static void NewScene()
		{
			GameObject.all.Clear(); routines.Clear(); held.Clear(); pressed.Clear();
			Labels.Clear(); Buttons.Clear(); click = LastURL = null;
		}

		/// <summary>One frame of the given length: Start, Update, OnGUI, then the coroutines that are due.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			now += seconds;
			frames++;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all.ToArray())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour behaviour && gameObject.activeInHierarchy) live.Add(behaviour);
			foreach (MonoBehaviour behaviour in live)
				if (!behaviour.started && behaviour.enabled) { behaviour.started = true; Send(behaviour, "Start"); }
			foreach (MonoBehaviour behaviour in live) Send(behaviour, "Update");
			Labels.Clear(); Buttons.Clear();
			// OnGUI runs once per frame here, while Unity may call it several times per frame,
			// once per GUI event.
			foreach (MonoBehaviour behaviour in live) Send(behaviour, "OnGUI");
			click = null;
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.gameObject.destroyed) routines.Remove(routine);
				else if (routine.at <= now && routine.frame < frames) { routines.Remove(routine); Resume(routine.owner, routine.steps); }
			}
			pressed.Clear();
		}

		/// <summary>Makes two objects touch, if both have an enabled collider.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			// Any enabled collider on both sides is enough here, while Unity also needs a
			// Rigidbody for collision messages.
			if (!Solid(a) || !Solid(b)) return;
			Tell(a, b);
			Tell(b, a);
		}

		public static void Press(string key) { held.Add(key); pressed.Add(key); }
		public static void Release(string key) { held.Remove(key); }
		/// <summary>Clicks the button with this text: Button returns true in the next frame.</summary>
		public static void Click(string text) { click = text; }

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (!steps.MoveNext()) return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, at = now + (wait == null ? 0 : wait.seconds), frame = frames });
		}

		static bool Solid(GameObject gameObject) => gameObject.components.Exists(c => c is Collider && c.enabled);

		static void Tell(GameObject gameObject, GameObject other)
		{
			foreach (Component component in gameObject.components.ToArray())
				if (component is MonoBehaviour behaviour) Send(behaviour, "OnCollisionEnter", new Collision { gameObject = other });
		}

		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// Disabled behaviours get no messages here, OnCollisionEnter included, while Unity
			// sends collision messages to disabled MonoBehaviours too.
			if (method != null && behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy) method.Invoke(behaviour, args);
		}
	}
}
