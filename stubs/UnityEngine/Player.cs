// Host side of the engine stand-in (not Unity's API): what Unity's player and editor do around the
// scripts. The example and the tests use it to start the game afresh, register scenes, run frames,
// work the mouse and keys, set serialized fields, make prefabs and read what the game did.
using System;
using System.Collections.Generic;
using System.Reflection;
using com.obdevex.uberplugin;

namespace UnityEngine
{
	public static class Player
	{
		static readonly Dictionary<FieldInfo, object> startValues = new Dictionary<FieldInfo, object>();

		internal static bool quit;

		/// <summary>
		/// Where printed lines go (Debug.Log, opened URLs, shares, ...); null prints nothing.
		/// </summary>
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> Opened = new List<string>();
		public static readonly List<string> Sounds = new List<string>();
		public static List<string> Shares { get { return NativeShare.Shares; } }
		public static bool HasQuit { get { return quit; } }
		public static IEnumerable<string> GuiTexts { get { return GUI.texts.ToArray(); } }

		/// <summary>
		/// A fresh start: no objects, no scenes, time 0, the game's static fields as they were at
		/// the first start (Unity reloads them on each play), PlayerPrefs read from prefsPath.
		/// </summary>
		public static void Reset(Assembly game, string prefsPath)
		{
			Engine.Clear();
			Engine.scenes.Clear();
			Animator.Clear();
			Logs.Clear();
			Opened.Clear();
			Sounds.Clear();
			Shares.Clear();
			GUI.texts.Clear();
			Input.held = Input.down = Input.up = false;
			Input.keysDown.Clear();
			Input.mousePosition = Vector3.zero;
			Time.time = 0;
			Time.deltaTime = 1f / 60;
			Handheld.vibrations = 0;
			QualitySettings.SetQualityLevel(5);
			Application.SetLoaded(-1);
			quit = false;
			PlayerPrefs.path = prefsPath;
			PlayerPrefs.Reload();
			foreach (Type type in game.GetTypes())
			{
				if (type.IsGenericTypeDefinition)
					continue;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly)
						continue;
					object start;
					if (startValues.TryGetValue(f, out start))
						f.SetValue(null, start);
					else
						startValues[f] = f.GetValue(null);
				}
			}
		}

		/// <summary>
		/// Frames a second of the device: Time.deltaTime is one over it (60 unless set).
		/// </summary>
		public static void SetFrameRate(float framesPerSecond) { Time.deltaTime = 1 / framesPerSecond; }

		/// <summary>
		/// Scenes in build order; a scene builder makes the scene's objects.
		/// </summary>
		public static void Register(string scene, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(scene, build)); }

		public static IEnumerable<string> SceneNames
		{
			get { foreach (KeyValuePair<string, Action> s in Engine.scenes) yield return s.Key; }
		}

		/// <summary>
		/// An asset GameObject: it gets no messages and is not found; Instantiate clones it.
		/// </summary>
		public static GameObject Prefab(GameObject g)
		{
			if (g.transform.parent != null)
				g.transform.parent = null;
			g.asset = true;
			Engine.objects.RemoveAll(o => o == g || IsUnder(o, g));
			return g;
		}

		static bool IsUnder(GameObject o, GameObject root)
		{
			for (Transform t = o.transform.parent; t != null; t = t.parent)
			{
				if (t.gameObject == root)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Ties a trigger to an animation event: message is sent to the animator's object delay
		/// seconds after the trigger is set.
		/// </summary>
		public static void Tie(Animator animator, string trigger, string message, float delay)
		{
			animator.ties[trigger] = new KeyValuePair<string, float>(message, delay);
		}

		/// <summary>
		/// Sets a field, private or serialized, as the scene loader does.
		/// </summary>
		public static void Set(object target, string field, object value) { Field(target.GetType(), field).SetValue(target, value); }

		public static T Get<T>(object target, string field) { return (T)Field(target.GetType(), field).GetValue(target); }

		static FieldInfo Field(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
			}
			throw new MissingFieldException(type.Name, name);
		}

		public static void Load(string scene)
		{
			Application.LoadLevel(scene);
			Frame();
		}

		public static void Frame() { Engine.Frame(); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
				Engine.Frame();
		}

		/// <summary>
		/// Runs frames until the condition holds or the time is up; tells which.
		/// </summary>
		public static bool RunUntil(Func<bool> condition, float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
			{
				if (condition())
					return true;
				Engine.Frame();
			}
			return condition();
		}

		/// <summary>
		/// The live objects, active ones only, in the order they were made.
		/// </summary>
		public static IEnumerable<GameObject> Objects
		{
			get
			{
				foreach (GameObject g in Engine.Live())
				{
					if (g.activeInHierarchy)
						yield return g;
				}
			}
		}

		/// <summary>
		/// Finds a live object by name, active or not.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.Live())
			{
				if (g.name == name)
					return g;
			}
			return null;
		}

		public static void Press(Vector2 screen)
		{
			Input.mousePosition = screen;
			Input.held = true;
			Input.down = true;
		}

		public static void Move(Vector2 screen) { Input.mousePosition = screen; }

		public static void Release(Vector2 screen)
		{
			Input.mousePosition = screen;
			Input.held = false;
			Input.up = true;
		}

		/// <summary>
		/// The key is held for the next frame.
		/// </summary>
		public static void Key(KeyCode key) { Input.keysDown.Add(key); }

		public static Vector2 ScreenPoint(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

		/// <summary>
		/// Press and release on the object, a frame each.
		/// </summary>
		public static void Tap(GameObject g)
		{
			Vector2 at = ScreenPoint(g.transform.position);
			Press(at);
			Frame();
			Release(at);
			Frame();
		}

		/// <summary>
		/// Press on the object, move to the world point over several frames, release there.
		/// </summary>
		public static void Drag(GameObject g, Vector2 world)
		{
			Vector2 from = ScreenPoint(g.transform.position);
			Vector2 to = ScreenPoint(world);
			Press(from);
			Frame();
			for (int i = 1; i <= 10; i++)
			{
				Move(Vector2.Lerp(from, to, i / 10f));
				Frame();
			}
			Release(to);
			Frame();
		}

		/// <summary>
		/// Ends the program as Unity does: PlayerPrefs are written.
		/// </summary>
		public static void Exit() { PlayerPrefs.Save(); }

		internal static void Played(AudioClip clip, GameObject source)
		{
			Sounds.Add(source == null ? clip.name : clip.name + " on " + source.name);
		}

		internal static void Record(List<string> list, string item, string line)
		{
			list.Add(item);
			Print(line);
		}

		internal static void Print(string line)
		{
			if (Output != null)
				Output(line);
		}
	}
}
