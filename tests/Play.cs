using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install and plays the example's own scenes through the engine
/// stand-in's frame loop, as a player would; no script may throw along the way.
/// </summary>
public abstract class Play : IDisposable
{
	static Play() => Scenes.Register();

	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Engine.Log = log;
		Engine.Errors.Clear();
		Engine.Touching = false;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 1280;
		Screen.height = 720;
		BribeviaAdsManager.Instance.IsShowingWebview = false;
		LoopTrackCs.isStart = true;
		PlyerMStright.magnetEnabled = false;
		characterSelTween.charSelected = "";
		typeof(SmoothFollowCs).GetField("firstPoint", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	public void Dispose() => Assert.Empty(Engine.Errors);

	protected string Log => log.ToString();
	protected static PlyerMStright Runner => PlyerMStright.playerStraight;
	protected static Vector3 RunnerAt => Runner.transform.position;
	protected static int Saved(string key) => PlayerPrefs.GetInt(key);

	/// <summary>Scene objects, active or not.</summary>
	protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	/// <summary>Taps the middle of a GUI button's rect, or of a 3D object as the main camera sees it.</summary>
	protected static void TapOn(string name)
	{
		GameObject go = Find(name);
		Rect r = go.guiTexture ? go.guiTexture.GetScreenRect() : default;
		Vector3 p = go.guiTexture ? new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0) : Camera.main.WorldToScreenPoint(go.transform.position);
		Host.Tap(p.x, p.y);
	}

	protected static void RunUntil(Func<bool> done, float seconds = 20)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Step();
		Assert.True(done());
	}

	protected static void AssertAt(string name, float x, float y)
	{
		Assert.Equal(x, Find(name).transform.position.x, 2);
		Assert.Equal(y, Find(name).transform.position.y, 2);
	}

	/// <summary>Puts the first obstacle in the middle lane, where the runner starts.</summary>
	protected static void ObstacleAhead() => Find("Obstacle0").transform.position = new Vector3(0, 1, 1300);

	/// <summary>Runs into that obstacle and waits out the death animation, until the continue popup shows.</summary>
	protected static void DieAtObstacle()
	{
		ObstacleAhead();
		RunUntil(() => Runner.StopRun);
		Engine.Run(1.3f);
	}
}
