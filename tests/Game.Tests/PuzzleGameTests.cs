/*
 * Covers the Recycling, Tangram and TicTacToe scenes by driving them through Player input and time
 * steps. The helpers set up a shared starting point. TrayPieces waits until the Tangram pieces
 * rest in the tray. Board starts a TicTacToe scene, optionally taps a difficulty and returns cells
 * 0 to 8 in row-major order. Play taps a cell and waits long enough for the reply. Mark writes a
 * cell's owner directly, with no tap and no computer turn, to set up a position. Overlays counts
 * spawned overlays, so a test can catch a second overlay appearing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PuzzleGameTests
	{
		/// <summary>
		/// Unity gives instantiated copies the suffix (Clone), so this counts every spawned
		/// overlay.
		/// </summary>
		static int Overlays() { return Player.Objects.Count(g => g.name == "Overlay(Clone)"); }

		[Fact]
		public void RecyclingCollectsItemsInTheirOwnBinAndTheLastShowsTheOverlay()
		{
			World.Start("Recycling");
			GameObject bottle = World.Find("Bottle");
			Player.Drag(bottle, new Vector2(-4, -3));
			Player.Run(1.2f);
			// The drop at (-4,-3) is the paper bin, not the bottle's own bin, so the bottle is not
			// collected and after 1.2 s it rests at (4,2).
			Assert.Equal(new Vector3(4, 2, 0), bottle.transform.position);

			// Within reach of its bin the lid opens; released there the item is collected.
			Animator lid = World.Find("PaperBin").GetComponent<Animator>();
			// Press, move and release are sent as separate frames so that the lid's Open flag can
			// be read while the newspaper is still held within reach.
			Player.Press(Player.ScreenPoint(World.Find("Newspaper").transform.position));
			Player.Frame();
			Player.Move(Player.ScreenPoint(new Vector3(-4, -2, 0)));
			Player.Frame();
			Assert.True(lid.GetBool("Open"));
			Player.Release(Player.ScreenPoint(new Vector3(-4, -2, 0)));
			Player.Frame();
			Assert.Null(World.Find("Newspaper"));
			// The box goes into the same bin as the newspaper and is collected straight away; the
			// panel stays up because one item is still left.
			Player.Drag(World.Find("Box"), new Vector2(-4, -3));
			Assert.Null(World.Find("Box"));
			Assert.NotNull(World.Find("Panel"));
			Assert.Equal(0, Overlays());
			// The bottle is the last item. Collecting it in its own bin at (4,-3) removes the
			// panel and spawns exactly one overlay.
			Player.Drag(bottle, new Vector2(4, -3));
			Player.Frame();
			Assert.Null(World.Find("Bottle"));
			Assert.Null(World.Find("Panel"));
			Assert.Equal(1, Overlays());
		}

		static Tangram.BasePiece[] TrayPieces()
		{
			World.Start("Tangram");
			Tangram.BasePiece[] pieces = Player.Objects.Select(g => g.GetComponent<Tangram.BasePiece>()).Where(p => p != null).ToArray();
			// Waits up to 5 s for the first piece to stop starting. Callers depend on the tray
			// position and half scale checked below.
			Assert.True(Player.RunUntil(() => !pieces[0].starting, 5));
			Assert.Equal(new Vector3(-1.4f, -3.5f, 0), pieces[0].transform.position);
			Assert.Equal(0.5f, pieces[0].transform.localScale.x, 3);
			return pieces;
		}

		[Fact]
		public void TangramFireworksStartOnceAllPiecesSnapAndAClickShowsOneOverlay()
		{
			Tangram.BasePiece[] pieces = TrayPieces();
			foreach (Tangram.BasePiece piece in pieces)
				Player.Drag(piece.gameObject, piece.startPos + new Vector3(0.5f, 0.5f, 0));
			Player.Run(0.5f);
			Assert.All(pieces, p => Assert.Equal(p.startPos, p.transform.position));
			Assert.True(World.Find("Fireworks").activeSelf);
			ParticleSystem fire = World.Find("Fire").GetComponent<ParticleSystem>();
			Assert.True(fire.particleCount > 0);

			// A snapped piece no longer follows a drag, and two taps still give a single overlay.
			Player.Drag(pieces[0].gameObject, new Vector2(6, 3));
			Assert.Equal(pieces[0].startPos, pieces[0].transform.position);
			Player.Tap(pieces[0].gameObject);
			Player.Tap(pieces[0].gameObject);
			Assert.Equal(1, Overlays());
			Player.Run(3);
			// Three seconds after the overlay, the fire has stopped emitting.
			Assert.Equal(0, fire.emissionRate);
		}

		[Fact]
		public void TangramPieceDroppedFarGlidesBackToTheTray()
		{
			Tangram.BasePiece piece = TrayPieces()[0];
			Vector3 tray = piece.transform.position;
			// (6,3) is far from any target, so within 1.1 s the piece glides back to the tray,
			// stays at half scale, is not marked snapped and keeps its collider so it can be
			// picked up again.
			Player.Drag(piece.gameObject, new Vector2(6, 3));
			Player.Run(1.1f);
			Assert.Equal(tray, piece.transform.position);
			Assert.Equal(0.5f, piece.transform.localScale.x, 3);
			Assert.False(piece.snapped);
			Assert.True(piece.GetComponent<BoxCollider2D>().enabled);
		}

		static TicTacToe.Button[] Board(string scene, string difficulty = null)
		{
			World.Start(scene);
			if (difficulty != null)
				Player.Tap(World.Find(difficulty));
			// The cells are found by name, so index i is CellI; the lines in the tests read them
			// as a 3x3 grid row by row.
			return Enumerable.Range(0, 9).Select(i => World.Find("Cell" + i).GetComponent<TicTacToe.Button>()).ToArray();
		}

		/// <summary>
		/// Taps a cell and waits for the cross, the computer's thinking and its circle.
		/// </summary>
		static void Play(TicTacToe.Button cell)
		{
			Player.Tap(cell.gameObject);
			Player.Run(2.5f);
		}

		static void Mark(TicTacToe.Button cell, int by)
		{
			// Owner 1 is the player's cross and owner 2 the computer's circle.
			cell.occupied = true;
			cell.occupiedBy = by;
		}

		static Color LineColor() { return World.Find("Line").GetComponent<Renderer>().material.color; }

		[Fact]
		public void TicTacToeCrossesKeepingToAnOpenLineBeatTheEasyComputer()
		{
			TicTacToe.Button[] cells = Board("TicTacToe", "Easy");
			// Choosing Easy disables the Hard button.
			Assert.False(World.Find("Hard").GetComponent<BoxCollider2D>().enabled);
			Assert.True(World.Find("Computer").GetComponent<SpriteRenderer>().enabled);
			TicTacToe.Controller game = World.Find("Computer").GetComponent<TicTacToe.Controller>();
			// All eight winning lines (three rows, three columns and two diagonals) as cell
			// digits.
			string[] lines = { "012", "345", "678", "036", "147", "258", "048", "642" };
			while (!game.win)
			{
				string line = lines.First(l => l.All(c => cells[c - '0'].occupiedBy != 2));
				Play(cells[line.First(c => !cells[c - '0'].occupied) - '0']);
			}
			Assert.Contains("player 1 wins", Player.Logs);
			Assert.Equal(Color.green, LineColor());
			// There is one more cross than circles, because the computer made no move after the
			// winning cross.
			Assert.Equal(cells.Count(c => c.occupiedBy == 1) - 1, cells.Count(c => c.occupiedBy == 2));
			Assert.All(cells, c => Assert.False(c.GetComponent<BoxCollider2D>().enabled));
		}

		[Fact]
		public void HardComputerBlocksTwoCrossesButTakesItsWinningCellFirst()
		{
			TicTacToe.Button[] cells = Board("TicTacToe", "Hard");
			Mark(cells[0], 1);
			Play(cells[1]);
			Assert.Equal(2, cells[2].occupiedBy);

			cells = Board("TicTacToe", "Hard");
			// Circles at 3 and 4 give the computer its own win at 5. It takes that cell instead of
			// blocking 2, and the line turns red.
			Mark(cells[3], 2);
			Mark(cells[4], 2);
			Mark(cells[0], 1);
			Play(cells[1]);
			Assert.Equal(2, cells[5].occupiedBy);
			Assert.False(cells[2].occupied);
			Assert.Equal(Color.red, LineColor());
		}

		[Fact]
		public void TwoPlayersAlternateAndAFullBoardWithoutALineShowsOneOverlay()
		{
			TicTacToe.Button[] cells = Board("TicTacToe2P");
			// Players alternate starting with the cross, so these taps leave rows 1-2-1, 1-2-2 and
			// 2-1-1, a full board with no line.
			foreach (int c in new[] { 0, 1, 2, 4, 3, 5, 7, 6, 8 })
			{
				Player.Tap(cells[c].gameObject);
				Player.Run(0.6f);
			}
			Assert.Equal(new[] { 1, 2, 1, 1, 2, 2, 2, 1, 1 }, cells.Select(c => c.occupiedBy));
			Assert.Contains("tied", Player.Logs);
			// No trigger was set on the line animator, so no winning line is drawn.
			Assert.Empty(World.Find("Line").GetComponent<Animator>().triggers);
			Assert.Equal(1, Overlays());
		}
	}
}
