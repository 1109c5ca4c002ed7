// Stand-in for the Unity engine: its frame loop, for the host that plays the engine's part (not Unity's
// API). The host registers a builder for each scene, sets the touch and the keys, and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60;

		/// <summary>A builder for each scene name that Application.LoadLevel may ask for.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>Where the scripts' log lines and the engine's own lines go.</summary>
		public static TextWriter Log = Console.Out;

		/// <summary>Every exception a script threw; the frame goes on, as in the engine.</summary>
		public static readonly List<string> Errors = new List<string>();

		/// <summary>The touch and the keys for the next frame.</summary>
		public static bool Touching;
		public static Vector3 TouchPosition;
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

		public static IReadOnlyList<GameObject> Objects => objects;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> pending = new List<Pending>();
		static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;
		internal static int frame;
		internal static double now;

		/// <summary>A coroutine waiting to resume, or an Invoke waiting to be called.</summary>
		internal class Pending
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string invoke;
			public double due;
			public int frame;
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n; i++) Step();
		}

		/// <summary>One frame of FrameTime, scaled by Time.timeScale.</summary>
		public static void Step()
		{
			LoadPendingLevel();
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			Input.wasHeld = Input.held;
			Input.held = Touching;
			Input.mousePosition = TouchPosition;
			StartNew();
			// FixedUpdate runs exactly once per frame here, with the frame's scaled deltaTime,
			// unlike Unity, which runs it zero or more times per frame on its own fixed timestep.
			Broadcast("FixedUpdate");
			Physics.Step(Time.deltaTime);
			if (Input.GetMouseButtonDown(0) && Camera.main is Camera cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				Send(hit.collider.gameObject, "OnMouseDown");
			Broadcast("Update");
			foreach (Pending p in pending.Where(p => p.frame < frame && p.due <= now + 1e-6).ToList())
			{
				if (!pending.Remove(p) || p.owner.destroyed) continue;
				if (p.invoke != null) Call(p.owner, p.invoke);
				else Resume(p.owner, p.routine);
			}
			Broadcast("LateUpdate");
			Render();
			Broadcast("OnGUI");
			// Delayed destroys are carried out here, after OnGUI; Unity carries out a Destroy with
			// no delay after the current Update loop and before rendering.
			foreach ((Object obj, double due) d in doomed.Where(d => d.due <= now + 1e-6).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
			Keys.Clear();
			LoadPendingLevel();
		}

		static void LoadPendingLevel()
		{
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
			pending.Clear();
			doomed.Clear();
			Application.loadedLevelName = name;
			Log.WriteLine($"== scene {name} ==");
			if (Scenes.TryGetValue(name, out Action build)) build();
			else Error($"Scene '{name}' is not registered");
			Awaken();
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go) => go.components.OfType<MonoBehaviour>().ToList();

		static void Awaken()
		{
			foreach (GameObject go in objects.ToList())
				foreach (MonoBehaviour mb in Behaviours(go))
					if (!mb.awoken && go.activeInHierarchy)
					{
						mb.awoken = true;
						Call(mb, "Awake");
					}
		}

		/// <summary>Awake, then Start once for each enabled script that has not started, including those that Start creates.</summary>
		static void StartNew()
		{
			for (int round = 0; round < 10; round++)
			{
				Awaken();
				List<MonoBehaviour> fresh = objects.Where(o => o.activeInHierarchy).SelectMany(Behaviours)
					.Where(mb => mb.awoken && !mb.started && mb.enabled).ToList();
				if (fresh.Count == 0) return;
				foreach (MonoBehaviour mb in fresh.Where(mb => !mb.destroyed && mb.gameObject.activeInHierarchy))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in objects.ToList())
				foreach (MonoBehaviour mb in Behaviours(go))
					if (mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) Call(mb, message);
		}

		/// <summary>A message to every script of the object, as the engine sends contacts and touches.</summary>
		internal static void Send(GameObject go, string message, object arg = null)
		{
			foreach (MonoBehaviour mb in Behaviours(go).Where(mb => !mb.destroyed))
				if (arg == null) Call(mb, message);
				else Call(mb, message, arg);
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a script's method by name, whatever its access; an exception is logged and the frame goes on.</summary>
		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
			}
			catch (Exception e)
			{
				Error(e is TargetInvocationException t ? t.InnerException : e);
				return null;
			}
		}

		static void Error(Exception e) => Error($"{e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}");

		static void Error(string line)
		{
			Errors.Add(line);
			Log.WriteLine(line);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine == null || !routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Error(e);
				return;
			}
			double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			pending.Add(new Pending { owner = owner, routine = routine, due = now + wait, frame = frame });
		}

		internal static void StopCoroutines(GameObject go) => pending.RemoveAll(p => p.routine != null && IsUnder(p.owner.transform, go));

		static bool IsUnder(Transform t, GameObject go)
		{
			for (; t != null; t = t.parent)
				if (t.gameObject == go) return true;
			return false;
		}

		static void Render()
		{
			Camera cam = Camera.main;
			foreach (GameObject go in objects.ToList())
			{
				Renderer r = go.renderer;
				if (r == null) continue;
				// Visibility here is tested only for the object's position against the main
				// camera, whereas Unity's isVisible counts the renderer's bounds in any camera.
				bool seen = cam != null && go.activeInHierarchy && cam.Sees(go.transform.position);
				if (seen == r.isVisible) continue;
				r.isVisible = seen;
				if (go.activeInHierarchy) Send(go, seen ? "OnBecameVisible" : "OnBecameInvisible");
			}
			// OnDrawGizmos is sent to scripts every frame here, unlike Unity, which calls it only
			// in the editor.
			Broadcast("OnDrawGizmos");
			if (cam == null) return;
			RenderTexture image = new RenderTexture();
			foreach (MonoBehaviour mb in Behaviours(cam.gameObject).Where(mb => mb.started && mb.enabled && Method(mb.GetType(), "OnRenderImage") != null))
			{
				RenderTexture dest = new RenderTexture();
				Call(mb, "OnRenderImage", image, dest);
				image = dest;
			}
			cam.lastFrame = image;
		}

		/// <summary>Instantiate: the whole hierarchy and its components; fields pointing inside it point at the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (MonoBehaviour mb in map.Values.OfType<MonoBehaviour>().ToList()) Remap(mb, map);
			Awaken();
			return root;
		}

		static GameObject CloneTree(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(o.name) { tag = o.tag, layer = o.layer };
			c.SetActive(o.activeSelf);
			Transform t = c.transform, ot = o.transform;
			t.SetParent(parent, false);
			t.localPosition = ot.localPosition;
			t.localRotation = ot.localRotation;
			t.localScale = ot.localScale;
			map[o] = c;
			map[ot] = t;
			foreach (Component k in o.components.Skip(1))
			{
				Component copy = (Component)k.Copy();
				copy.gameObject = c;
				copy.OnClone();
				c.components.Add(copy);
				map[k] = copy;
			}
			foreach (Transform child in ot.children) CloneTree(child.gameObject, t, map);
			return c;
		}

		static void Remap(MonoBehaviour mb, Dictionary<Object, Object> map)
		{
			for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(mb);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(mb, n);
					if (!(v is Object[] a)) continue;
					Object[] copy = (Object[])a.Clone();
					for (int i = 0; i < copy.Length; i++)
						if (copy[i] is Object e && map.TryGetValue(e, out Object m)) copy[i] = m;
					f.SetValue(mb, copy);
				}
		}

		internal static void RemoveFromScene(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) RemoveFromScene(child.gameObject);
		}

		internal static void Destroy(Object obj, float t) => doomed.Add((obj, now + t));

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				go.transform.SetParent(null, false);
				objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}
	}
}
