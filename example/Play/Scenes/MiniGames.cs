/*
 * Builds the Counting, Connect, Differences, Drawing and Memory scenes. Each builder makes a
 * camera and lays out pieces with blank art and clips. Where a controller script exists, it
 * receives arrays, prefabs and clips through Player.Set. QuietSource and WithArt change components
 * that Make has already added, so the object must carry an AudioSource or a SpriteRenderer first.
 * Three of the games end on WinOverlay; Memory builds its own overlay and Drawing has none.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
	public static partial class Scenes
	{
		static partial void RegisterCountingToMemory()
		{
			Player.Register("Counting", CountingScene);
			Player.Register("Connect", ConnectScene);
			Player.Register("Differences", DifferencesScene);
			Player.Register("Drawing", DrawingScene);
			Player.Register("Memory", MemoryScene);
		}

		/// <summary>
		/// A sound source that plays only when a script asks it to.
		/// </summary>
		static void QuietSource(GameObject g, string clip)
		{
			// GetComponent returns null when g has no AudioSource, which would make the next line
			// throw, so every caller lists AudioSource in Make.
			AudioSource source = g.GetComponent<AudioSource>();
			source.clip = Clip(clip);
			// Without this, Unity would play the clip as soon as the object wakes.
			source.playOnAwake = false;
		}

		/// <summary>
		/// WithArt returns g so the call can wrap Make or Child inline.
		/// </summary>
		static GameObject WithArt(GameObject g, string art, int width, int height)
		{
			g.GetComponent<SpriteRenderer>().sprite = Art(art, width, height);
			return g;
		}

		/// <summary>
		/// The end-of-game overlay, a prefab the game instantiates once it is won.
		/// </summary>
		static GameObject WinOverlay() { return Player.Prefab(WithArt(Make("Overlay", new Vector3(0, 0, -1), typeof(SpriteRenderer)), "overlay", 800, 500)); }

		static Gradient EdgeGradient(Color to)
		{
			Gradient gradient = new Gradient();
			// Alpha stays 1 at both ends and only the colour blends, so EdgeGradient(Color.green)
			// evaluated at 0.5 gives (0.5, 1, 0.5).
			gradient.SetKeys(new[] { new GradientColorKey(Color.white, 0), new GradientColorKey(to, 1) }, new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
			return gradient;
		}

		static void CountingScene()
		{
			MainCamera();
			// At z 200 the sunbeams sit far behind the game objects at z 0.
			WithArt(Make("Sunbeams", new Vector3(0, 5, 200), typeof(SpriteRenderer), typeof(Counting.RotateSunbeams)), "sunbeams", 900, 900);
			GameObject game = Make("Counting", Vector3.zero, typeof(AudioSource), typeof(Counting.Controller));
			QuietSource(game, "correct");
			Counting.Controller controller = game.GetComponent<Counting.Controller>();
			// There are two fish prefabs with art fish0 and fish1; only the second is flipped, and
			// both use the bubble clip.
			GameObject[] fish = new GameObject[2];
			for (int i = 0; i < fish.Length; i++)
			{
				fish[i] = WithArt(Make("Fish", Vector3.zero, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(Counting.Fish)), "fish" + i, 100, 60);
				QuietSource(fish[i], "bubble");
				Player.Set(fish[i].GetComponent<Counting.Fish>(), "flipped", i == 1);
				Player.Prefab(fish[i]);
			}
			GameObject[] buttons = new GameObject[4];
			for (int i = 0; i < buttons.Length; i++)
			{
				// Answer buttons are anchored 200 apart in one row at y -300, from x -300 for i =
				// 0 to x 300 for i = 3.
				GameObject b = buttons[i] = Make("Answer" + (i + 1), Vector3.zero, typeof(RectTransform), typeof(Counting.CountingButton));
				((RectTransform)b.transform).anchoredPosition = new Vector2(-300 + 200 * i, -300);
				Counting.CountingButton answer = b.GetComponent<Counting.CountingButton>();
				Player.Set(answer, "edge", Child(b, "Edge", Vector3.zero, typeof(RectTransform), typeof(Image)).GetComponent<Image>());
				Player.Set(answer, "text", Child(b, "Number", Vector3.zero, typeof(RectTransform), typeof(Text)).GetComponent<Text>());
				Player.Set(answer, "correctGrad", EdgeGradient(Color.green));
				Player.Set(answer, "incorrectGrad", EdgeGradient(Color.red));
				// answer is declared inside the loop, so each lambda holds its own button; the
				// button's Clicked runs before the controller's.
				Ui.Button(b, () => { answer.Clicked(); controller.Clicked(); });
			}
			Player.Set(controller, "buttons", buttons);
			Player.Set(controller, "fish", fish);
			Player.Set(controller, "overlay", WinOverlay());
		}

		static void ConnectScene()
		{
			MainCamera();
			GameObject game = Make("Connect", Vector3.zero, typeof(LineRenderer), typeof(AudioSource), typeof(Connect.Controller));
			QuietSource(game, "dot");
			// Reading .material gives this renderer its own material instance, so the black colour
			// applies to this line only.
			game.GetComponent<LineRenderer>().material.color = Color.black;
			// The array order is the order the dots are passed as points, running from bottom left
			// up over the top at (0, 3) to bottom right.
			Vector3[] at = { new Vector3(-3, -2), new Vector3(-3, 1), new Vector3(0, 3), new Vector3(3, 1), new Vector3(3, -2) };
			GameObject[] dots = new GameObject[at.Length];
			for (int i = 0; i < at.Length; i++)
				dots[i] = WithArt(Make("Dot" + (i + 1), at[i], typeof(SpriteRenderer), typeof(BoxCollider2D)), "dot", 30, 30);
			SpriteRenderer picture = WithArt(Make("Picture", new Vector3(0, 0, 1), typeof(SpriteRenderer)), "picture", 700, 600).GetComponent<SpriteRenderer>();
			// The finished picture starts fully transparent, with alpha 0.
			picture.color = new Color(1, 1, 1, 0);
			GameObject magnifier = Make("Magnifier", Vector3.zero);
			GameObject glass = WithArt(Child(magnifier, "Glass", Vector3.zero, typeof(SpriteRenderer), typeof(BoxCollider2D)), "glass", 300, 300);
			// 300-pixel glass art is 3 units across, which matches the 3 by 3 collider.
			glass.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
			// The second camera sits at z -13 with an orthographicSize of 1, against the main
			// camera's 5.
			Camera zoom = Make("Magnifier Camera", new Vector3(0, 0, -13), typeof(Camera)).GetComponent<Camera>();
			zoom.orthographicSize = 1;
			Connect.Controller controller = game.GetComponent<Connect.Controller>();
			Player.Set(controller, "points", dots);
			Player.Set(controller, "finish", picture);
			Player.Set(controller, "overlay", WinOverlay());
			Player.Set(controller, "drawingCompleteSound", Clip("drawing complete"));
			Player.Set(controller, "winClickSound", Clip("win click"));
			Player.Set(controller, "magnifyCam", zoom);
			Player.Set(controller, "magnifyObject", magnifier);
			Player.Set(controller, "magnifyGlass", glass);
		}

		static void DifferencesScene()
		{
			MainCamera();
			GameObject game = Make("Differences", Vector3.zero, typeof(Differences.Controller));
			Differences.Controller controller = game.GetComponent<Differences.Controller>();
			Player.Set(controller, "text", Make("Left to find", new Vector3(0, 4), typeof(TextMesh)).GetComponent<TextMesh>());
			Player.Set(controller, "overlay", WinOverlay());
			// Each difference is a pair of marks at the same place on the left and the right picture.
			Vector3[] at = { new Vector3(-2, 1), new Vector3(1, -1.5f), new Vector3(-1, -3) };
			// The count is taken from at, so adding a position also raises numDifferences.
			Player.Set(controller, "numDifferences", at.Length);
			for (int i = 0; i < at.Length; i++)
			{
				Differences.CheckMark[] pair = new Differences.CheckMark[2];
				for (int side = 0; side < 2; side++)
				{
					// Marks sit 4.5 units left and right of each offset and are named with a or b;
					// the second entry gives Mark2a at (-3.5, -1.5) and Mark2b at (5.5, -1.5).
					GameObject mark = WithArt(Make("Mark" + (i + 1) + "ab"[side], at[i] + new Vector3(side == 0 ? -4.5f : 4.5f, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Animator), typeof(AudioSource), typeof(Differences.CheckMark)), "check", 60, 60);
					QuietSource(mark, "found");
					pair[side] = mark.GetComponent<Differences.CheckMark>();
					Player.Set(pair[side], "controller", game);
				}
				// Each mark points to the other, so both must exist first; that is why this runs
				// after the inner loop.
				Player.Set(pair[0], "pair", pair[1].gameObject);
				Player.Set(pair[1], "pair", pair[0].gameObject);
			}
		}

		static void DrawingScene()
		{
			MainCamera();
			GameObject[] brushes = new GameObject[5];
			for (int i = 0; i < brushes.Length; i++)
			{
				brushes[i] = Make("Brush" + (i + 1), Vector3.zero, typeof(RectTransform), typeof(Drawing.BrushButton));
				((RectTransform)brushes[i].transform).anchoredPosition = new Vector2(-600, 240 - 120 * i);
				Drawing.BrushButton brush = brushes[i].GetComponent<Drawing.BrushButton>();
				Player.Set(brush, "selectedPos", -560f);
				Player.Set(brush, "allBrushes", brushes);
				// Only the first brush starts selected and waving.
				Player.Set(brush, "selected", i == 0);
				Player.Set(brush, "wave", i == 0);
				Ui.Button(brushes[i], brush.Selected);
			}
		}

		static void MemoryScene()
		{
			MainCamera();
			// The memory overlay is made directly in the scene, not through WinOverlay.
			GameObject overlay = WithArt(Make("Overlay", Vector3.zero, typeof(SpriteRenderer)), "overlay", 800, 500);
			// Next sits at local z -1 on the overlay, and its 200 by 100 pixel art matches the 2
			// by 1 collider.
			GameObject next = WithArt(Child(overlay, "Next", new Vector3(0, -1.5f, -1), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Memory.OverlayNextButton)), "next", 200, 100);
			next.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
		}
	}
}
