// Stand-in for Unity's static services: Application (scenes, URLs, screenshots), Screen, Time,
// Input, PlayerPrefs (kept in a file), Debug, QualitySettings and Handheld. What the phone would do
// (open a store, vibrate) is recorded and printed through Player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	/// <summary>
	/// Unity's numbering: English is 10.
	/// </summary>
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
		English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
		Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
		Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		static int level = -1;

		/// <summary>
		/// The device's language: this machine's UI culture, by its neutral culture's English name
		/// (the invariant culture reads as English, a language without a name here as Unknown).
		/// </summary>
		public static SystemLanguage systemLanguage { get; } = Language(CultureInfo.CurrentUICulture);

		static SystemLanguage Language(CultureInfo culture)
		{
			while (!culture.IsNeutralCulture && culture.Name != "")
				culture = culture.Parent;
			SystemLanguage language;
			if (culture.Name == "")
				return SystemLanguage.English;
			return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
		}

		public static int loadedLevel { get { return level; } }
		public static string loadedLevelName { get { return level < 0 ? "" : Engine.scenes[level].Key; } }

		internal static void SetLoaded(int index) { level = index; }

		/// <summary>
		/// Scene names compare without case; an unknown name is logged and nothing loads.
		/// </summary>
		static int Index(string name)
		{
			int index = Engine.scenes.FindIndex(s => string.Equals(s.Key, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return index;
		}

		/// <summary>
		/// The scene loads at the start of the next frame; loadedLevel names it from the call on.
		/// </summary>
		public static void LoadLevel(string name) { LoadLevel(Index(name)); }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				return;
			level = index;
			Engine.pendingScene = index;
		}

		/// <summary>
		/// Loads in the background and switches once allowSceneActivation is true.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = Index(name) };
			if (op.scene >= 0)
				Engine.pendingAsync = op;
			return op;
		}

		public static void OpenURL(string url) { Player.Record(Player.Opened, url, "[open url] " + url); }

		public static void Quit() { Player.quit = true; Player.Print("[quit]"); }

		/// <summary>
		/// Writes the screen as a blank PNG, superSize times the screen's size.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			using (FileStream file = File.Create(filename))
				PngBuilder.Create(Screen.width * superSize, Screen.height * superSize, false).Save(file);
		}
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60;
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	/// <summary>
	/// The host sets the pointer and keys; a press or release counts for the next frame.
	/// </summary>
	public static class Input
	{
		internal static bool held;
		internal static bool down;
		internal static bool up;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool frameDown;
		static bool frameUp;
		static readonly HashSet<KeyCode> frameKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition;

		internal static void BeginFrame()
		{
			frameDown = down;
			frameUp = up;
			down = up = false;
			frameKeys.Clear();
			frameKeys.UnionWith(keysDown);
			keysDown.Clear();
		}

		internal static void EndFrame() { frameDown = frameUp = false; frameKeys.Clear(); }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && frameDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && frameUp; }
		public static bool GetKey(KeyCode key) { return frameKeys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return frameKeys.Contains(key); }
	}

	/// <summary>
	/// Kept in a file (PlayerPrefs.path) so that values last from one start to the next; Save
	/// writes it, as does the host when the program ends.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "slide-puzzle-game", "playerprefs.txt");

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							int tab = line.LastIndexOf('\t');
							if (tab > 0)
								values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
						}
					}
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Record(Player.Logs, "" + message, "" + message); }
	}

	public static class QualitySettings
	{
		static int level = 5;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	/// <summary>
	/// The phone's vibrator: each call is counted and printed.
	/// </summary>
	public static class Handheld
	{
		public static int vibrations { get; internal set; }

		public static void Vibrate()
		{
			vibrations++;
			Player.Print("[vibrate]");
		}
	}
}
