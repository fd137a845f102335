/*
 * Reads commands one per line and turns each into an action on the running game through Player and
 * Ui, or into a printed message when the command or its arguments don't fit. Run loops until the
 * input ends, a quit command arrives or the game has quit by itself, and then calls Player.Exit.
 * Do dispatches on the first word; commands that press a button or key call Player.Frame
 * afterwards. Show prints each object, the GUI texts and the sounds heard since the previous show,
 * which soundsShown keeps track of.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	/// <summary>
	/// The console: one command a line. What the game prints shows up as it happens.
	/// </summary>
	public static class Shell
	{
		const string Help = "commands: scene NAME | tap OBJECT | drag OBJECT X Y | click BUTTON | down BUTTON | up BUTTON | key KEYCODE | wait SECONDS | show | quit";

		static int soundsShown;

		public static void Run(TextReader input)
		{
			soundsShown = 0;
			string line;
			// A blank line splits into no words, which Do skips. The loop ends when ReadLine gives
			// null at the end of input or when Do returns false for quit, and the check below also
			// ends it when the game quits by itself.
			while ((line = input.ReadLine()) != null && Do(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)))
			{
				if (Player.HasQuit)
					break;
			}
			Player.Exit();
		}

		/// <summary>
		/// Carries out one command; false for quit.
		/// </summary>
		static bool Do(string[] words)
		{
			if (words.Length == 0)
				return true;
			string arg = words.Length > 1 ? words[1] : "";
			float x, y, seconds;
			KeyCode key;
			switch (words[0])
			{
				case "quit":
					return false;
				case "show":
					Show();
					break;
				case "scene":
					if (!Player.SceneNames.Any(s => string.Equals(s, arg, StringComparison.OrdinalIgnoreCase)))
						Console.WriteLine("no scene '" + arg + "'; scenes: " + string.Join(", ", Player.SceneNames));
					else
						Player.Load(arg);
					break;
				case "tap":
				case "drag":
					GameObject target = Target(arg);
					if (target == null)
						Console.WriteLine("no active object '" + arg + "' with a collider");
					else if (words[0] == "tap")
						Player.Tap(target);
					else if (words.Length == 4 && Number(words[2], out x) && Number(words[3], out y))
						Player.Drag(target, new Vector2(x, y));
					else
						Console.WriteLine("drag OBJECT X Y, X and Y in world units");
					break;
				case "click":
				case "down":
				case "up":
					// The command word itself tells Ui.Fire which of the button's three handlers
					// to run. A frame follows only when such a handler was found and run.
					if (Ui.Fire(arg, words[0]))
						Player.Frame();
					else
						Console.WriteLine("no active button '" + arg + "' with a " + words[0] + " handler");
					break;
				case "key":
					// Case is ignored, so "space" gives KeyCode.Space. Enum.TryParse also accepts
					// a number written out, such as "32".
					if (Enum.TryParse(arg, true, out key))
					{
						Player.Key(key);
						Player.Frame();
					}
					else
						Console.WriteLine("no key '" + arg + "'");
					break;
				case "wait":
					if (Number(arg, out seconds) && seconds >= 0)
						Player.Run(seconds);
					else
						Console.WriteLine("wait SECONDS");
					break;
				default:
					Console.WriteLine("unknown command '" + words[0] + "'; " + Help);
					break;
			}
			return true;
		}

		static bool Number(string text, out float value)
		{
			// The invariant culture keeps '.' as the decimal point whatever the machine's locale.
			// NumberStyles.Float allows a sign, an exponent and surrounding spaces, but no
			// thousands separators.
			return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		static GameObject Target(string name)
		{
			// The name must match exactly, case included, unlike scene names. When several objects
			// qualify, the last one in Player.Objects is chosen.
			return Player.Objects.LastOrDefault(g => g.name == name && g.GetComponent<Collider2D>() != null);
		}

		/// <summary>
		/// Each active object with what a player would see of it, then the sounds since last time.
		/// </summary>
		static void Show()
		{
			Console.WriteLine("scene " + Application.loadedLevelName + ", " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s");
			foreach (GameObject g in Player.Objects)
			{
				List<string> seen = new List<string>();
				// Parts are looked up only on the object itself, not its children. White is left
				// out, so a colour shows only when a sprite or its material is tinted.
				foreach (SpriteRenderer r in Parts<SpriteRenderer>(g).Where(r => r.enabled))
					seen.Add("sprite " + (r.sprite == null ? "none" : r.sprite.name) + (r.color == Color.white ? "" : " " + r.color)
						+ (r.sharedMaterial == null || r.sharedMaterial.color == Color.white ? "" : " material " + r.sharedMaterial.color));
				foreach (MeshRenderer r in Parts<MeshRenderer>(g).Where(r => r.enabled && r.sharedMaterial != null))
					seen.Add("mesh " + Describe(r.sharedMaterial));
				foreach (LineRenderer r in Parts<LineRenderer>(g).Where(r => r.enabled))
					seen.Add("line of " + r.positionCount + " points" + (r.sharedMaterial == null ? "" : " " + r.sharedMaterial.color));
				foreach (TextMesh t in Parts<TextMesh>(g))
					seen.Add("text \"" + t.text + "\"");
				foreach (Text t in Parts<Text>(g).Where(t => t.enabled))
					seen.Add("ui text \"" + t.text + "\"");
				foreach (Image i in Parts<Image>(g).Where(i => i.enabled))
					seen.Add("ui image " + (i.sprite == null ? "none" : i.sprite.name) + (i.color == Color.white ? "" : " " + i.color));
				foreach (ParticleSystem p in Parts<ParticleSystem>(g))
					seen.Add(p.particleCount + " particles");
				foreach (Animator a in Parts<Animator>(g).Where(a => a.triggers.Count > 0))
					seen.Add("animated " + string.Join(",", a.triggers));
				string where = g.GetComponent<RectTransform>() != null ? "ui " + ((RectTransform)g.transform).anchoredPosition : g.transform.position.ToString();
				if (g.transform.rotation.eulerAngles != Vector3.zero)
					where += " turned " + g.transform.rotation.eulerAngles;
				Console.WriteLine("  " + g.name + " " + where + (seen.Count > 0 ? ": " + string.Join("; ", seen) : ""));
			}
			foreach (string text in Player.GuiTexts)
				Console.WriteLine("  gui " + text);
			// Only sounds added since the last show are printed. With 5 recorded and soundsShown
			// at 3, the fourth and fifth print and the count becomes 5.
			List<string> sounds = Player.Sounds.Skip(soundsShown).ToList();
			soundsShown = Player.Sounds.Count;
			Console.WriteLine("  sounds: " + (sounds.Count == 0 ? "none" : string.Join(", ", sounds)));
		}

		static IEnumerable<T> Parts<T>(GameObject g) where T : Component
		{
			// Yields at most one component, the one GetComponent returns, so each loop in Show
			// runs zero times or once.
			T part = g.GetComponent<T>();
			if (part != null)
				yield return part;
		}

		static string Describe(Material m)
		{
			Texture2D t = m.mainTexture;
			// A textured material is described by its texture's name with the _MainTex scale and
			// offset; an untextured one by its own name.
			string text = t == null ? m.name : t.name + " scale " + m.GetTextureScale("_MainTex") + " offset " + m.GetTextureOffset("_MainTex");
			return text + (m.color == Color.white ? "" : " " + m.color);
		}
	}
}
