/*
 * Builds the Recycling, Tangram and TicTacToe scenes; TicTacToe is registered twice through
 * lambdas so one builder serves both one and two players. Drawn is the shared maker: Make plus a
 * SpriteRenderer with blank art named after the object, which later lines may replace or hide.
 * Each builder then collects its pieces into arrays and passes them, with clips and a WinOverlay,
 * to a controller through Player.Set.
 */
using System;
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		static partial void RegisterRecyclingToTicTacToe()
		{
			Player.Register("Recycling", RecyclingGame);
			Player.Register("Tangram", TangramGame);
			// Each lambda fixes the flag, so the two scene names differ only in
			// controller.multiplayer.
			Player.Register("TicTacToe", () => TicTacToeGame(false));
			Player.Register("TicTacToe2P", () => TicTacToeGame(true));
		}

		/// <summary>
		/// An object drawn with a blank sprite of its own name.
		/// </summary>
		static GameObject Drawn(string name, Vector3 position, params Type[] components)
		{
			GameObject g = Make(name, position, components);
			// Drawn adds the SpriteRenderer itself, and no caller lists one in components.
			g.AddComponent<SpriteRenderer>().sprite = Art(name);
			return g;
		}

		static void RecyclingGame()
		{
			// The Recycling controller goes on the camera itself and gets the overlay there.
			Player.Set(MainCamera().AddComponent<Recycling.Controller>(), "overlay", WinOverlay());
			Drawn("Panel", new Vector3(0, 4.3f, 0));
			GameObject paper = Drawn("PaperBin", new Vector3(-4, -3, 0), typeof(Animator));
			GameObject glass = Drawn("GlassBin", new Vector3(4, -3, 0), typeof(Animator));
			string[] items = { "Newspaper", "Box", "Bottle" };
			for (int i = 0; i < items.Length; i++)
			{
				// Items line up 4 apart at y 2: Newspaper at -4, Box at 0 and Bottle at 4. The
				// "Trash" tag must be defined in the project, because Unity throws when an
				// undefined tag is assigned.
				GameObject item = Drawn(items[i], new Vector3(i * 4 - 4, 2, 0), typeof(BoxCollider2D), typeof(Recycling.Trash));
				item.tag = "Trash";
				// The first two items go to the paper bin and the bottle to the glass bin; the bin
				// GameObject becomes TrashType and its Animator becomes animation.
				GameObject bin = i < 2 ? paper : glass;
				Recycling.Trash trash = item.GetComponent<Recycling.Trash>();
				Player.Set(trash, "TrashType", bin);
				Player.Set(trash, "animation", bin.GetComponent<Animator>());
				Player.Set(trash, "sound", Clip("trash"));
			}
		}

		static void TangramGame()
		{
			MainCamera();
			GameObject[] pieces = new GameObject[4];
			for (int i = 0; i < pieces.Length; i++)
			{
				// Pieces form a 2 by 2 block: i % 2 picks x -1 or 1 and i / 2 picks y 2 or 0, so
				// Piece3 sits at (1, 0).
				pieces[i] = Drawn("Piece" + i, new Vector3(i % 2 * 2 - 1, 2 - i / 2 * 2, 0), typeof(BoxCollider2D), typeof(AudioSource), typeof(Animator), typeof(Tangram.BasePiece));
				// Drawn gave the piece 100-pixel art; this swaps in 200-pixel art, 2 units across,
				// to match the 2 by 2 collider.
				pieces[i].GetComponent<SpriteRenderer>().sprite = Art("Piece" + i, 200, 200);
				pieces[i].GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
				AudioSource snap = pieces[i].GetComponent<AudioSource>();
				snap.clip = Clip("snap");
				snap.playOnAwake = false;
				Player.Set(pieces[i].GetComponent<Tangram.BasePiece>(), "animations", new[] { pieces[i].GetComponent<Animator>() });
			}
			GameObject fire = Make("Fire", new Vector3(0, 3, 0), typeof(ParticleSystem), typeof(Tangram.ParticleController));
			Player.Set(fire.GetComponent<Tangram.ParticleController>(), "stopAfterTime", 3f);
			// Fire and Fireworks start inactive and are only handed to the controller.
			fire.SetActive(false);
			GameObject fireworks = Make("Fireworks", Vector3.zero);
			fireworks.SetActive(false);
			Tangram.Controller controller = Make("Tray", new Vector3(0, -3.5f, 0), typeof(Tangram.Controller)).GetComponent<Tangram.Controller>();
			Player.Set(controller, "pieces", pieces);
			Player.Set(controller, "overlay", WinOverlay());
			Player.Set(controller, "fireworks", fireworks);
			Player.Set(controller, "fire", fire.GetComponent<Tangram.ParticleController>());
			Player.Set(controller, "startSpeed", 0.5f);
		}

		/// <summary>
		/// Grid, grid lines and the computer player stay hidden until a difficulty is chosen; two
		/// players get the board at once.
		/// </summary>
		static void TicTacToeGame(bool multiplayer)
		{
			MainCamera();
			// A single object carries the computer's sprite, its Animator and
			// TicTacToe.Controller; cells and difficulty buttons take it as their Controller.
			GameObject computer = Drawn("Computer", new Vector3(6, -0.5f, 0), typeof(Animator), typeof(TicTacToe.Controller));
			computer.GetComponent<SpriteRenderer>().enabled = false;
			Player.Tie(computer.GetComponent<Animator>(), "Play", "AiMove", 1);
			GameObject[] grid = new GameObject[9];
			for (int i = 0; i < grid.Length; i++)
			{
				// Cells run left to right, then top to bottom, 1.5 apart: i % 3 gives x -1.5, 0 or
				// 1.5 and i / 3 gives y 1, -0.5 or -2, so Cell4 is the centre at (0, -0.5).
				grid[i] = Drawn("Cell" + i, new Vector3(i % 3 * 1.5f - 1.5f, 1 - i / 3 * 1.5f, 0), typeof(BoxCollider2D), typeof(Animator), typeof(TicTacToe.Button));
				grid[i].GetComponent<SpriteRenderer>().enabled = false;
				// Both the sprite and the collider are off, so hidden cells cannot be clicked
				// either.
				grid[i].GetComponent<BoxCollider2D>().enabled = false;
				Animator tic = grid[i].GetComponent<Animator>();
				Player.Tie(tic, "Cross", "CrossMove", 0.5f);
				Player.Tie(tic, "Circle", "CircleMove", 0.5f);
				TicTacToe.Button button = grid[i].GetComponent<TicTacToe.Button>();
				button.Controller = computer;
				Player.Set(button, "crossAudio", Clip("cross"));
				Player.Set(button, "circleAudio", Clip("circle"));
			}
			GameObject[] difficulties = { Drawn("Easy", new Vector3(-2, 3.5f, 0), typeof(BoxCollider2D), typeof(TicTacToe.DifficultyButton)),
				Drawn("Hard", new Vector3(2, 3.5f, 0), typeof(BoxCollider2D), typeof(TicTacToe.DifficultyButton)) };
			for (int i = 0; i < difficulties.Length; i++)
			{
				difficulties[i].GetComponent<TicTacToe.DifficultyButton>().Controller = computer;
				// Easy gets difficulty 1 and Hard gets 2.
				Player.Set(difficulties[i].GetComponent<TicTacToe.DifficultyButton>(), "difficulty", i + 1);
			}
			GameObject[] gridLines = new GameObject[4];
			for (int i = 0; i < gridLines.Length; i++)
			{
				// The lines fall midway between cells: i = 0 and 1 are at x -0.75 and 0.75 through
				// y -0.5, and i = 2 and 3 are at y 0.25 and -1.25 with x 0.
				gridLines[i] = Drawn("GridLine" + i, i < 2 ? new Vector3(i * 1.5f - 0.75f, -0.5f, 0) : new Vector3(0, 3.25f - i * 1.5f, 0));
				gridLines[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			TicTacToe.Controller controller = computer.GetComponent<TicTacToe.Controller>();
			// multiplayer is a public field, so it is set directly instead of through Player.Set.
			controller.multiplayer = multiplayer;
			Player.Set(controller, "grid", grid);
			Player.Set(controller, "DifficultyButtons", difficulties);
			Player.Set(controller, "gridLines", gridLines);
			Player.Set(controller, "lines", Drawn("Line", new Vector3(0, -0.5f, 0), typeof(Animator)).GetComponent<Animator>());
			Player.Set(controller, "lineDing", Drawn("DifficultyLine", new Vector3(0, 2.5f, 0)));
			Player.Set(controller, "lineSound", Clip("line"));
			Player.Set(controller, "overlay", WinOverlay());
		}
	}
}
