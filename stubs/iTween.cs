// Stand-in for the iTween tween library: MoveTo, ScaleTo and FadeTo with the keys and ease types this
// game uses, written from its calls. A tween is a component on the object it moves, so the engine's
// frame loop drives it, it pauses while the object is inactive and it ends with the scene.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeInCubic, easeOutElastic, easeOutBack, easeOutExpo }

	enum Kind { Move, Scale, Fade }

	Kind kind;
	Hashtable args;
	float elapsed, delay, time;
	EaseType ease;
	bool begun, done;
	Vector3 from, to;

	/// <summary>Keys are matched in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	/// <summary>To the position x, y, z; an axis not given keeps its value.</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move);

	/// <summary>To the localScale x, y, z; an axis not given keeps its value.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale);

	/// <summary>To the colour alpha of the object's GUITexture, else of its Renderer's material.</summary>
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Fade);

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.delay = Number(args, "delay", 0);
		t.time = Number(args, "time", 1);
		object e = args["easetype"];
		t.ease = e is EaseType et ? et : e == null ? EaseType.easeOutExpo : (EaseType)Enum.Parse(typeof(EaseType), e.ToString(), true);
	}

	static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun)
		{
			begun = true;
			from = kind == Kind.Move ? transform.position : kind == Kind.Scale ? transform.localScale : new Vector3(Alpha, 0, 0);
			to = kind == Kind.Fade ? new Vector3(Number(args, "alpha", Alpha), 0, 0)
				: new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		}
		float p = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		Vector3 v = p >= 1 ? to : from + (to - from) * Ease(ease, p);
		if (kind == Kind.Move) transform.position = v;
		else if (kind == Kind.Scale) transform.localScale = v;
		else Alpha = v.x;
		if (p < 1) return;
		done = true;
		Destroy(this);
		if (args["onComplete"] is string method) ((args["onCompleteTarget"] as GameObject) ?? gameObject).SendMessage(method);
	}

	float Alpha
	{
		get => guiTexture ? guiTexture.color.a : renderer.material.color.a;
		set
		{
			if (guiTexture) guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value);
			else renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, value);
		}
	}

	/// <summary>The usual easing curves, from 0 at the start to 1 at the end.</summary>
	static float Ease(EaseType e, float t)
	{
		switch (e)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutElastic: return Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * 2 * Mathf.PI / 3) + 1;
			case EaseType.easeOutBack: return 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1);
			default: return 1 - Mathf.Pow(2, -10 * t);
		}
	}
}
