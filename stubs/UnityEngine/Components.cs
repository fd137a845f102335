// Stand-in for Unity's built-in components: Camera, renderers, 2D colliders, Animator, audio and
// particles. Nothing is drawn or heard: what would be seen or heard is state the host can read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// An orthographic camera (as the game's are) looking down +z, with no rotation.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The enabled camera on an active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.Live())
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled && g.tag == "MainCamera" && g.activeInHierarchy)
						return c;
				}
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x * 2 - 1) * HalfWidth, p.y + (v.y * 2 - 1) * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 v) { return new Vector3(v.x / Screen.width, v.y / Screen.height, v.z); }

		public Vector3 ScreenToWorldPoint(Vector3 v) { return ViewportToWorldPoint(ScreenToViewportPoint(v)); }

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3(((w.x - p.x) / HalfWidth + 1) / 2 * Screen.width, ((w.y - p.y) / orthographicSize + 1) / 2 * Screen.height, w.z - p.z);
		}

		internal Rect View
		{
			get { Vector3 p = transform.position; return new Rect(p.x - HalfWidth, p.y - orthographicSize, HalfWidth * 2, orthographicSize * 2); }
		}
	}

	public class Renderer : Component
	{
		Material shared;
		bool instanced;

		public bool enabled = true;
		public int sortingOrder;
		public int sortingLayerID;
		public string sortingLayerName = "Default";

		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

		/// <summary>
		/// Never null: like Unity, the first read gives this renderer its own copy, also of a
		/// material assigned to it (a copy is owned only by the renderer that made it).
		/// </summary>
		public Material material
		{
			get
			{
				if (shared == null)
					shared = new Material((Shader)null);
				if (!instanced)
				{
					shared = new Material(shared);
					instanced = true;
				}
				return shared;
			}
			set { shared = value; instanced = false; }
		}

		internal override Component CloneComponent()
		{
			Renderer r = (Renderer)base.CloneComponent();
			r.instanced = false;
			return r;
		}

		internal virtual Vector3 Size { get { return transform.lossyScale; } }

		internal bool InView()
		{
			Vector3 size = Size;
			Vector3 p = transform.position;
			Rect box = new Rect(p.x - Math.Abs(size.x) / 2, p.y - Math.Abs(size.y) / 2, Math.Abs(size.x), Math.Abs(size.y));
			foreach (GameObject g in Engine.Live())
			{
				Camera c = g.GetComponent<Camera>();
				if (c != null && c.enabled && g.activeInHierarchy && c.View.Overlaps(box))
					return true;
			}
			return false;
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		internal override Vector3 Size
		{
			get { return sprite == null ? Vector3.zero : Vector3.Scale(sprite.bounds.size, transform.lossyScale); }
		}
	}

	public sealed class LineRenderer : Renderer
	{
		List<Vector3> points = new List<Vector3>();

		public int positionCount { get { return points.Count; } }

		public void SetVertexCount(int count)
		{
			while (points.Count < count)
				points.Add(Vector3.zero);
			if (points.Count > count)
				points.RemoveRange(count, points.Count - count);
		}

		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }

		internal override Component CloneComponent()
		{
			LineRenderer l = (LineRenderer)base.CloneComponent();
			l.points = new List<Vector3>(points);
			return l;
		}
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Extent { get { return Vector2.zero; } }

		/// <summary>
		/// The box in world units: size times the object's scale, around its position.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 e = Extent;
				return new Bounds(transform.position, new Vector3(Math.Abs(e.x * s.x), Math.Abs(e.y * s.y), 0));
			}
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Extent { get { return size; } }
	}

	/// <summary>
	/// Triggers and bools are recorded. The host may tie a trigger to an animation event: a message
	/// sent to the animator's object after a delay, as a clip's event does.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		static readonly List<KeyValuePair<float, Action>> events = new List<KeyValuePair<float, Action>>();

		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal Dictionary<string, KeyValuePair<string, float>> ties = new Dictionary<string, KeyValuePair<string, float>>();
		public List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			KeyValuePair<string, float> tie;
			if (ties.TryGetValue(name, out tie))
			{
				GameObject target = gameObject;
				string message = tie.Key;
				events.Add(new KeyValuePair<float, Action>(Time.time + tie.Value, () => {
					if (target != null)
						Engine.Send(target, message);
				}));
			}
		}

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		internal static void Fire()
		{
			foreach (KeyValuePair<float, Action> e in events.ToArray())
			{
				if (e.Key <= Time.time)
				{
					events.Remove(e);
					e.Value();
				}
			}
		}

		internal static void Clear() { events.Clear(); }

		internal override Component CloneComponent()
		{
			Animator a = (Animator)base.CloneComponent();
			a.bools = new Dictionary<string, bool>(bools);
			a.ties = new Dictionary<string, KeyValuePair<string, float>>(ties);
			a.triggers = new List<string>();
			return a;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>
	/// Each sound played is recorded for the host (Player.Sounds) and plays for the clip's length.
	/// </summary>
	public sealed class AudioSource : Behaviour
	{
		float playingUntil = -1;
		float level = 1;

		public AudioClip clip;
		public float time;
		public bool playOnAwake = true;
		public bool loop;

		public bool isPlaying { get { return playingUntil >= Time.time; } }
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }

		public void Play()
		{
			if (clip == null || !enabled || !gameObject.activeInHierarchy)
				return;
			Player.Played(clip, gameObject);
			playingUntil = loop ? float.MaxValue : Time.time + clip.length;
		}

		public void Stop() { playingUntil = -1; }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot == null || !enabled)
				return;
			Player.Played(oneShot, gameObject);
			playingUntil = Math.Max(playingUntil, Time.time + oneShot.length);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null)
				Player.Played(clip, null);
		}

		internal override void EngineEnable()
		{
			if (playOnAwake && !isPlaying)
				Play();
		}

		/// <summary>
		/// A disabled source stops, as in Unity.
		/// </summary>
		internal override void EngineDisable() { Stop(); }
	}

	/// <summary>
	/// A plain emit-and-expire count: while playing it emits emissionRate particles a second, each
	/// living startLifetime seconds.
	/// </summary>
	public sealed class ParticleSystem : Component
	{
		List<float> deaths = new List<float>();
		float owed;
		bool playing;
		bool begun;

		public float emissionRate = 10;
		public float startLifetime = 5;
		public bool playOnAwake = true;

		public int particleCount { get { return deaths.Count; } }
		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; begun = true; }
		public void Stop() { playing = false; }

		internal override void EngineEnable()
		{
			if (playOnAwake && !begun)
				Play();
		}

		internal void Simulate()
		{
			deaths.RemoveAll(d => d <= Time.time);
			if (!playing)
				return;
			owed += emissionRate * Time.deltaTime;
			for (; owed >= 1; owed--)
				deaths.Add(Time.time + startLifetime);
		}

		internal override Component CloneComponent()
		{
			ParticleSystem p = (ParticleSystem)base.CloneComponent();
			p.deaths = new List<float>();
			p.begun = false;
			p.playing = false;
			return p;
		}
	}
}
