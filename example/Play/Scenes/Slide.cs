/*
 * Builds the sliding puzzle level. The scene holds the piece and empty-slot templates, the preview
 * and a hidden frame, the overlay buttons, particles and the GUI. One Puzzle object carries
 * Generator and Controller. The Generator gets the tile templates, preview and material; the
 * Controller gets the frame, overlay, win sounds and particles. DefaultGUI then gets the puzzle
 * object and the buttons, whose clicks call DefaultGUI's own methods or the preview's Click.
 */
using General;
using Slide;
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		static partial void RegisterSlide()
		{
			Player.Register("Slide_Level", SlideLevel);
		}

		/// <summary>
		/// The sliding puzzle: tiles of 2 units from (-2, 2) (3x3 fills -3..3; 4x4 scales them to
		/// 1.5), the preview over the board, the overlay's buttons on the right.
		/// </summary>
		static void SlideLevel()
		{
			MainCamera();
			Fade();

			GameObject piece = Make("Piece", new Vector3(-2, 2, 0), typeof(MeshRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(BasePiece3D));
			piece.transform.localScale = new Vector3(2, 2, 1);
			Player.Set(piece.GetComponent<BasePiece3D>(), "clickSounds", new[] { Clip("click1", 0.2f), Clip("click2", 0.2f) });
			// The empty slot shares the piece's position and scale, so it fills exactly one tile.
			GameObject empty = Make("Empty", new Vector3(-2, 2, 0), typeof(MeshRenderer), typeof(EmptyPiece));
			empty.transform.localScale = new Vector3(2, 2, 1);

			GameObject preview = Make("Preview", new Vector3(0, 0, -1), typeof(SpriteRenderer), typeof(PreviewButton));
			GameObject frame = Make("Frame", Vector3.zero, typeof(SpriteRenderer));
			frame.GetComponent<SpriteRenderer>().sprite = Art("frame", 640, 640);
			frame.GetComponent<SpriteRenderer>().enabled = false;

			GameObject overlay = Make("Overlay", new Vector3(6, 0, -2));
			// scenes[i] and names[i] pair up: NextPuzzle gets nextpuzzle, Replay gets current and
			// Categories gets CategorySelect; the buttons stand 2 apart from y 2 down to -2.
			string[] scenes = { "nextpuzzle", "current", "CategorySelect" };
			string[] names = { "NextPuzzle", "Replay", "Categories" };
			for (int i = 0; i < 3; i++)
			{
				GameObject button = Child(overlay, names[i], new Vector3(0, 2 - 2 * i, 0), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(OverlayButton));
				button.GetComponent<SpriteRenderer>().sprite = Art(names[i]);
				button.GetComponent<OverlayButton>().scene = scenes[i];
			}
			GameObject particles = Make("Particles", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemAutoDestroy));

			GameObject puzzle = Make("Puzzle", Vector3.zero, typeof(Generator), typeof(Controller), typeof(AudioSource));
			Generator generator = puzzle.GetComponent<Generator>();
			// levelsPerGame is public and is set directly, with five entries.
			generator.levelsPerGame = new[] { 20, 15, 29, 32, 11 };
			Player.Set(generator, "baseObject", Player.Prefab(piece));
			Player.Set(generator, "emptyBaseObject", Player.Prefab(empty));
			Player.Set(generator, "preview", preview);
			Player.Set(generator, "prefabMat", new Material(Shader.Find("Unlit/Transparent")));
			Controller controller = puzzle.GetComponent<Controller>();
			Player.Set(controller, "frame", frame);
			Player.Set(controller, "overlay", Player.Prefab(overlay));
			Player.Set(controller, "winSounds", new[] { Clip("win1", 2), Clip("win2", 2) });
			Player.Set(controller, "particles", Player.Prefab(particles));

			GameObject gui = Make("GUI", Vector3.zero, typeof(DefaultGUI));
			gui.tag = "DefaultGUI";
			DefaultGUI dg = gui.GetComponent<DefaultGUI>();
			Player.Set(dg, "loadScene", true);
			// scene and previousLevelButton are public fields set directly; the other DefaultGUI
			// values go through Player.Set.
			dg.scene = "CategorySelect";
			Player.Set(dg, "generator", puzzle);
			Player.Set(dg, "nextLevelButton", GuiButton(gui, "Next", 560, -300, dg.NextLevelClick));
			dg.previousLevelButton = GuiButton(gui, "Previous", -560, -300, dg.PreviousLevelClick);
			string[] levels = { "Easy", "Normal", "Hard" };
			Difficulty[] values = { Difficulty.EASY, Difficulty.NORMAL, Difficulty.HARD };
			GameObject[] difficulties = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				// A for loop's variable is one variable across all passes, so capturing i would
				// make every click pass 3; d holds each pass's own copy.
				int d = i;
				// Difficulty buttons sit at x -120, 0 and 120 at y 320, each sized 100 by 80.
				difficulties[i] = GuiButton(gui, levels[i], -120 + 120 * i, 320, () => dg.DifficultyButtonClick(d));
				difficulties[i].AddComponent<DifficultyButton>().difficulty = values[i];
				((RectTransform)difficulties[i].transform).sizeDelta = new Vector2(100, 80);
			}
			Player.Set(dg, "difficultyButtons", difficulties);
			GuiButton(gui, "Back", -560, 300, dg.BackButtonClick);
			GuiButton(gui, "PreviewButton", 560, 300, preview.GetComponent<PreviewButton>().Click);
		}

		static GameObject GuiButton(GameObject gui, string name, float x, float y, System.Action click)
		{
			// The button is a RectTransform child of gui anchored at (x, y), and Ui.Button gets
			// only the click, with no press or release hooks.
			GameObject button = Child(gui, name, Vector3.zero, typeof(RectTransform));
			((RectTransform)button.transform).anchoredPosition = new Vector2(x, y);
			Ui.Button(button, click);
			return button;
		}
	}
}
