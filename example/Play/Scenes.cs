using System;
using System.Reflection;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// The scenes in build order, and what every scene builder uses.
	/// </summary>
	public static partial class Scenes
	{
		public static void Start(string scene, string prefsPath)
		{
			Player.Reset(typeof(SlideGlobals).Assembly, prefsPath);
			Ui.Clear();
			RegisterMenus();
			RegisterSlide();
			RegisterMoreGames();
			RegisterCountingToMemory();
			RegisterRecyclingToTicTacToe();
			RegisterVictory();
			Player.Load(scene);
		}

		// Each group of scenes registers itself, in build order, from its own file under Scenes/.
		static partial void RegisterMenus();
		static partial void RegisterSlide();
		static partial void RegisterMoreGames();
		static partial void RegisterCountingToMemory();
		static partial void RegisterRecyclingToTicTacToe();
		static partial void RegisterVictory();

		public static GameObject Make(string name, Vector3 position, params Type[] components)
		{
			GameObject g = new GameObject(name, components);
			g.transform.position = position;
			return g;
		}

		public static GameObject Child(GameObject parent, string name, Vector3 localPosition, params Type[] components)
		{
			GameObject g = new GameObject(name, components);
			g.transform.parent = parent.transform;
			g.transform.localPosition = localPosition;
			return g;
		}

		/// <summary>
		/// Blank placeholder art: a sprite of the given size in pixels, 100 pixels a unit.
		/// </summary>
		public static Sprite Art(string name, int width = 100, int height = 100)
		{
			Texture2D texture = new Texture2D(width, height);
			texture.name = name;
			return Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
		}

		public static AudioClip Clip(string name, float seconds = 1) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

		public static GameObject MainCamera(float size = 5)
		{
			GameObject cam = Make("Main Camera", new Vector3(0, 0, -10), typeof(Camera));
			cam.tag = "MainCamera";
			cam.GetComponent<Camera>().orthographicSize = size;
			return cam;
		}

		/// <summary>
		/// The fade object is kept from scene to scene, so a scene makes it only when none is there.
		/// </summary>
		public static void Fade()
		{
			if (TransitionFade.initialized)
				return;
			GameObject fade = Make("TransitionFade", Vector3.zero, typeof(AudioSource), typeof(TransitionFade));
			AudioSource music = fade.GetComponent<AudioSource>();
			music.clip = Clip("music", 120);
			music.loop = true;
			Player.Set(fade.GetComponent<TransitionFade>(), "mat", new Material(Shader.Find("Transition/Cutoff")));
		}
	}
}
