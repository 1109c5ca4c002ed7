// Stand-in for the Unity engine (its 4.x API): objects, components, scripts and the static services
// the game's scripts call. It is not Unity; it only lets the scripts run as they do there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		/// <summary>False once the object is destroyed, as in the engine.</summary>
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => id;
		public override string ToString() => $"{name} ({GetType().FullName})";

		/// <summary>
		/// Only a GameObject can be cloned here: any other Object throws InvalidCastException,
		/// where Unity also clones a component's GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

		internal Object Copy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;

		/// <summary>Deactivating stops the coroutines of this object and of its children.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value) Engine.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		/// <summary>Calls the method of that name on every script of this object.</summary>
		public void SendMessage(string methodName) => Engine.Send(this, methodName);

		/// <summary>Active objects of the scene only.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws a UnityException; Find
		/// above matches the bare name only, where Unity reads a name containing '/' as a path down
		/// the hierarchy.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Light light => GetComponent<Light>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Light light => gameObject.light;
		public AudioSource audio => gameObject.audio;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public Animation animation => gameObject.animation;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public Renderer renderer => gameObject.renderer;

		/// <summary>Called on a fresh copy made by Instantiate, to give it state of its own.</summary>
		internal virtual void OnClone() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs to the first yield at once; resumes after WaitForSeconds, else on the next frame.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		/// <summary>
		/// Both overloads return nothing here, where Unity's StartCoroutine returns a Coroutine
		/// that can be yielded on or stopped.
		/// </summary>
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

		/// <summary>Calls the method after the delay, whether the object is active or not.</summary>
		public void Invoke(string methodName, float time) =>
			Engine.pending.Add(new Engine.Pending { owner = this, invoke = methodName, due = Engine.now + time, frame = Engine.frame });

		public bool IsInvoking(string methodName) => Engine.pending.Any(p => p.owner == this && p.invoke == methodName);

		public static void print(object message) => Debug.Log(message);

		internal override void OnClone() => awoken = started = false;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent { get => parentTransform; set => SetParent(value); }

		public void SetParent(Transform value, bool worldPositionStays = true)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			if (!worldPositionStays) return;
			position = p;
			rotation = r;
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

		public int GetChildCount() => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;

		/// <summary>For the host: what Load returns under that name. A GameObject becomes a prefab, outside the scene.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) Engine.RemoveFromScene(go);
			assets[path] = asset;
		}
	}

	/// <summary>Kept for the run of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Ints and strings sit in separate tables, so one key can hold both at once; in Unity a
		/// key holds a single value, and setting it replaces a value of another type.
		/// </summary>
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static string GetString(string key) => strings.TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => strings[key] = value;
		public static bool HasKey(string key) => ints.ContainsKey(key) || strings.ContainsKey(key);
		public static void DeleteAll() { ints.Clear(); strings.Clear(); }

		/// <summary>For the host: every saved value, one "key=value" each.</summary>
		public static IEnumerable<string> Dump() =>
			ints.Select(p => $"{p.Key}={p.Value}").Concat(strings.Select(p => $"{p.Key}=\"{p.Value}\"")).OrderBy(s => s);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.WriteLine(message);
		/// <summary>
		/// Draws nothing here; Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.now;
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// 1280 by 720 unless the host sets them; in Unity these report the real screen and have no
		/// setter.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class Input
	{
		internal static bool held, wasHeld;
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; set; }

		/// <summary>
		/// Only button 0 ever reports a press here; in Unity buttons 1 and 2 read the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
		public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key);
	}
}
