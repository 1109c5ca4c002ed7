// The start: plays the engine's part for the game's scripts. It registers a builder for every scene,
// reads a touch script (standard input, or the file named on the command line), one command a line,
// and runs it frame by frame at 60 frames a second of game time, printing every log line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		string script = args.Length > 0 ? File.ReadAllText(args[0]) : Console.IsInputRedirected ? Console.In.ReadToEnd() : "";
		if (script.Trim() == "") script = "scene Menu\nwait 5";
		bool ok = true;
		foreach (string line in script.Split('\n')) ok &= Execute(line);
		return ok ? 0 : 1;
	}

	/// <summary>One command of the touch script; false for a line it cannot read.</summary>
	public static bool Execute(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		try
		{
			switch (w[0])
			{
				case "scene": Load(w[1]); break;
				case "wait": Engine.Run(F(1)); break;
				case "tap": Tap(F(1), F(2)); break;
				case "swipe": Swipe(F(1), F(2), F(3), F(4)); break;
				case "key": Engine.Keys.Add(Enum.Parse<KeyCode>(w[1], true)); Engine.Step(); break;
				case "screen": Screen.width = (int)F(1); Screen.height = (int)F(2); break;
				case "set": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
				case "show": Engine.Log.WriteLine(Show(string.Join(" ", w.Skip(1)))); break;
				case "prefs": Engine.Log.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.Dump())); break;
				default: throw new FormatException("unknown command");
			}
			return true;
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			Engine.Log.WriteLine($"cannot read '{line.Trim()}': {e.Message}");
			return false;
		}
	}

	/// <summary>Loads the scene the way the game does, and plays its first frame.</summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Step();
	}

	/// <summary>Presses for one frame and releases.</summary>
	public static void Tap(float x, float y)
	{
		Engine.TouchPosition = new Vector3(x, y, 0);
		Engine.Touching = true;
		Engine.Step();
		Engine.Touching = false;
		Engine.Step();
	}

	/// <summary>Presses, drags over four frames and releases.</summary>
	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		Engine.TouchPosition = new Vector3(x1, y1, 0);
		Engine.Touching = true;
		Engine.Step();
		for (int i = 1; i <= 4; i++)
		{
			Engine.TouchPosition = new Vector3(x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4, 0);
			Engine.Step();
		}
		Engine.Touching = false;
		Engine.Step();
	}

	/// <summary>One line for the object: position, active state, where to touch it and what its components hold.</summary>
	public static string Show(string name)
	{
		GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
		if (go == null) return $"{name}: not in the scene";
		var parts = new List<string> { $"{name}: {(go.activeInHierarchy ? "active" : "inactive")} position={go.transform.position} rotation={go.transform.rotation.eulerAngles}" };
		Camera cam = Camera.main;
		if (go.collider != null && cam != null && cam.WorldToScreenPoint(go.transform.position) is Vector3 s && s.z > 0)
			parts.Add($"screen=({s.x:F0}, {s.y:F0})");
		parts.AddRange(go.GetComponents<Component>().Select(Describe).Where(d => d != null));
		return string.Join(" | ", parts);
	}

	static string Describe(Component c)
	{
		switch (c)
		{
			case GUITexture g: return $"rect={g.GetScreenRect()} alpha={g.color.a:F2}" + (g.texture ? $" texture={g.texture.name}" : "");
			case GUIText t: return $"text=\"{t.text}\" fontSize={t.fontSize}";
			case Rigidbody r: return $"velocity={r.velocity} drag={r.drag:F2} angularDrag={r.angularDrag:F2}" + (r.isKinematic ? " kinematic" : "");
			case Animation a: return $"animation={a.playing}";
			case Animator a: return $"animator speed={a.speed:F3} on=[{string.Join(",", a.bools.Where(b => b.Value).Select(b => b.Key))}]";
			case AudioSource s: return $"sound={(s.lastPlayed ? s.lastPlayed.name : "none")} plays={s.plays}";
			case ParticleSystem p: return $"particle bursts={p.bursts}";
			case Light l: return $"light={l.color}" + (l.cookie ? $" cookie={l.cookie.name}" : "");
			case Renderer r: return $"texture={(r.material.mainTexture ? r.material.mainTexture.name : "none")} alpha={r.material.color.a:F2}";
			case Camera cam: return $"frame={Frame(cam.lastFrame)}";
			case MonoBehaviour m: return m.GetType().Name;
			default: return null;
		}
	}

	static string Frame(RenderTexture t) => t == null || t.drawnWith == null ? "image" : $"{Frame(t.source)} > {t.drawnWith}";
}
