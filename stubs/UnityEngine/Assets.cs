// Stand-in for Unity's assets and their loading: Texture2D (PNG through BigGustave), Sprite,
// Material, Shader, Resources, Gradient, the immediate-mode GUI, WWW (HTTP through HttpClient)
// and AsyncOperation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BigGustave;

namespace UnityEngine
{
	public sealed class Texture2D : Object
	{
		readonly byte[] png;

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			name = "";
		}

		Texture2D(byte[] png, string name)
		{
			Png image = Png.Open(png);
			this.png = png;
			width = image.Width;
			height = image.Height;
			this.name = name;
		}

		internal static Texture2D FromPng(byte[] bytes, string name)
		{
			try
			{
				return new Texture2D(bytes, name);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// A loaded picture gives back its own PNG; a made one is a blank picture of its size.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			if (png != null)
				return (byte[])png.Clone();
			using (MemoryStream stream = new MemoryStream())
			{
				PngBuilder.Create(width, height, true).Save(stream);
				return stream.ToArray();
			}
		}
	}

	public sealed class Sprite : Object
	{
		public Bounds bounds { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100); }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
			Vector3 center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0);
			return new Sprite { bounds = new Bounds(center, size), name = texture.name };
		}
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, whereas Unity's Shader.Find returns null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	/// <summary>
	/// Properties by name; color is "_Color" and mainTexture "_MainTex", as in Unity's shaders.
	/// </summary>
	public sealed class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			name = shader == null ? "Default-Material" : shader.name;
		}

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture2D>(source.textures);
			scales = new Dictionary<string, Vector2>(source.scales);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		internal override Object CloneAsset() { return new Material(this); }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture2D mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public Color GetColor(string property)
		{
			Color c;
			return colors.TryGetValue(property, out c) ? c : Color.white;
		}

		public void SetColor(string property, Color value) { colors[property] = value; }

		public float GetFloat(string property)
		{
			float f;
			return floats.TryGetValue(property, out f) ? f : 0;
		}

		public void SetFloat(string property, float value) { floats[property] = value; }

		public Texture2D GetTexture(string property)
		{
			Texture2D t;
			return textures.TryGetValue(property, out t) ? t : null;
		}

		public void SetTexture(string property, Texture2D value) { textures[property] = value; }

		public Vector2 GetTextureScale(string property)
		{
			Vector2 v;
			return scales.TryGetValue(property, out v) ? v : new Vector2(1, 1);
		}

		public void SetTextureScale(string property, Vector2 value) { scales[property] = value; }

		public Vector2 GetTextureOffset(string property)
		{
			Vector2 v;
			return offsets.TryGetValue(property, out v) ? v : Vector2.zero;
		}

		public void SetTextureOffset(string property, Vector2 value) { offsets[property] = value; }
	}

	/// <summary>
	/// Loads from the Resources folder beside the program; a missing file gives null, as in Unity.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		public static T Load<T>(string path) where T : Object
		{
			// Only textures load in this stub, and any other asset type gives null, whereas
			// Unity's Resources.Load loads any asset type.
			if (typeof(T) != typeof(Texture2D))
				return null;
			Texture2D texture;
			if (!loaded.TryGetValue(path, out texture))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
				texture = File.Exists(file) ? Texture2D.FromPng(File.ReadAllBytes(file), Path.GetFileName(path)) : null;
				if (texture != null)
					loaded[path] = texture;
			}
			return texture as T;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			loaded.Clear();
			// The operation comes back already done, whereas Unity's unloading finishes over later
			// frames.
			return new AsyncOperation { isDone = true };
		}
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	public sealed class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
		public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys;
			this.alphaKeys = alphaKeys;
		}

		/// <summary>
		/// Blends linearly between the keys on each side of time; outside them the end key holds.
		/// </summary>
		public Color Evaluate(float time)
		{
			Color c = Blend(colorKeys.Length, i => colorKeys[i].time, i => colorKeys[i].color, time);
			Color a = Blend(alphaKeys.Length, i => alphaKeys[i].time, i => new Color(0, 0, 0, alphaKeys[i].alpha), time);
			return new Color(c.r, c.g, c.b, a.a);
		}

		static Color Blend(int count, Func<int, float> at, Func<int, Color> value, float time)
		{
			if (time <= at(0))
				return value(0);
			for (int i = 1; i < count; i++)
			{
				if (time <= at(i))
					return Color.Lerp(value(i - 1), value(i), (time - at(i - 1)) / (at(i) - at(i - 1)));
			}
			return value(count - 1);
		}
	}

	public sealed class GUIStyle { }

	public sealed class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle();
	}

	/// <summary>
	/// Records what OnGUI draws this frame, for the host to show.
	/// </summary>
	public static class GUI
	{
		internal static readonly List<string> texts = new List<string>();

		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			// Nothing is drawn and nothing typed can change the text. The call records a line and
			// returns the text unchanged, whereas Unity's TextArea shows an editable box and
			// returns the edited text.
			texts.Add(string.Format("text area at ({0}, {1}) {2}x{3}: {4}", position.x, position.y, position.width, position.height, text));
			return text;
		}
	}

	public sealed class AsyncOperation
	{
		internal int scene;

		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	/// <summary>
	/// An HTTP GET through HttpClient, which honours the http_proxy setting. A coroutine that
	/// yields it resumes once the answer or an error is in.
	/// </summary>
	public sealed class WWW
	{
		readonly Task task;
		byte[] data = new byte[0];

		public string url { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			task = Fetch();
		}

		async Task Fetch()
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) })
				using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
				{
					data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }

		internal bool Wait()
		{
			task.Wait();
			return true;
		}

		public byte[] bytes { get { return isDone ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>
		/// The picture received, or, as in Unity, a small placeholder when it is not one.
		/// </summary>
		public Texture2D texture
		{
			get { return Texture2D.FromPng(bytes, Path.GetFileNameWithoutExtension(url)) ?? new Texture2D(8, 8); }
		}
	}
}
