// Stand-in for the Unity engine (its 4.x API): GUI, lights, materials, meshes, animation, sound and
// particles. Nothing is drawn or heard: each keeps what it was last told, so the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The transform's position is in viewport units; localScale adds a share of the screen to the size.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public FontStyle fontStyle;
		public Font font;
		public int fontSize;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Cubemap : Texture { }

	public class RenderTexture : Texture
	{
		/// <summary>For the host: the material that drew this image, and the image it drew from.</summary>
		public Material drawnWith;
		public RenderTexture source;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader ? shader.name : "";
		}

		public void SetFloat(string property, float value) => values[property] = value;
		public void SetVector(string property, Vector2 value) => values[property] = value;
		public float GetFloat(string property) => values.TryGetValue(property, out object v) ? (float)v : 0;
		public Vector2 GetVector(string property) => values.TryGetValue(property, out object v) ? (Vector2)v : default;

		public override string ToString()
		{
			var parts = new List<string>();
			foreach (KeyValuePair<string, object> p in values) parts.Add($"{p.Key}={p.Value}");
			return $"{name}({string.Join(" ", parts)})";
		}
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.drawnWith = mat;
			dest.source = source;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material(null);
		public bool isVisible { get; internal set; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public Texture cookie;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>For the host: the state last played.</summary>
		public string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName };

		public void CrossFade(string animation)
		{
			if (states.ContainsKey(animation)) playing = animation;
		}

		internal override void OnClone()
		{
			var copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in states) copy[s.Key] = new AnimationState { name = s.Key, speed = s.Value.speed };
			states = copy;
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>For the host: the bool parameters as last set.</summary>
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1;

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		internal override void OnClone() => bools = new Dictionary<string, bool>(bools);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>For the host: the clip last played, and how many sounds have started.</summary>
		public AudioClip lastPlayed;
		public int plays;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip)
		{
			lastPlayed = clip;
			plays++;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		/// <summary>For the host: how many bursts have started.</summary>
		public int bursts;

		public void Play()
		{
			isPlaying = true;
			bursts++;
		}

		public void Stop() => isPlaying = false;
	}

	public class ParticleEmitter : Component { }

	/// <summary>Accepted and not drawn.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
