/*
 * Tests the Slide_Level sliding puzzle. The first test reads the shuffled layout that
 * World.Start's seeded Random produced, solves it with a breadth-first search over 3x3 layouts and
 * plays each step by dragging the tile at that cell onto the hole. The other tests check the 4x4
 * layout that Hard builds, a short drag against a drag of a tile not next to the hole, and how the
 * Next and Previous buttons behave at the ends of a category.
 */
using System.Collections.Generic;
using General;
using Play;
using Slide;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SlideTests
	{
		static Controller Board() { return World.Find("Puzzle").GetComponent<Controller>(); }

		static Material Look(GameObject g) { return g.GetComponent<Renderer>().sharedMaterial; }

		/// <summary>
		/// The cells whose tiles go into the hole, one after another, to solve a 3x3 board written
		/// as the type in each cell ('_' for the hole), found breadth first.
		/// </summary>
		static List<int> Solve(string start)
		{
			// Tiles 0 to 7 in order, with the hole in the last cell.
			const string goal = "01234567_";
			// Maps each layout reached to the layout it came from and the cell whose tile moved
			// into the hole. The start maps to the default pair, which ends the walk back.
			Dictionary<string, KeyValuePair<string, int>> from = new Dictionary<string, KeyValuePair<string, int>>();
			from[start] = default(KeyValuePair<string, int>);
			Queue<string> queue = new Queue<string>();
			queue.Enqueue(start);
			// An unsolvable start never reaches the goal; the queue then runs empty and Dequeue
			// throws.
			while (!from.ContainsKey(goal))
			{
				string s = queue.Dequeue();
				int h = s.IndexOf('_');
				// The neighbours are the cells above and below (±3), and left or right only when
				// the hole is not on that edge; -1 marks a skipped side. For example, h = 3 gives
				// 0, 6, -1 and 4.
				foreach (int c in new[] { h - 3, h + 3, h % 3 > 0 ? h - 1 : -1, h % 3 < 2 ? h + 1 : -1 })
				{
					// This drops the skipped sides and the up or down moves that fall off the
					// board.
					if (c < 0 || c > 8)
						continue;
					char[] next = s.ToCharArray();
					// The tile at c moves into the hole, and the hole moves to c.
					next[h] = s[c];
					next[c] = '_';
					string t = new string(next);
					if (!from.ContainsKey(t))
					{
						from[t] = new KeyValuePair<string, int>(s, c);
						queue.Enqueue(t);
					}
				}
			}
			List<int> moves = new List<int>();
			// Walks back from the goal and inserts each cell at the front, so the list comes out
			// in play order. It is empty when the start is already solved.
			for (string s = goal; s != start; s = from[s].Key)
				moves.Insert(0, from[s].Value);
			return moves;
		}

		[Fact]
		public void ShuffledBoardSolvedByDragsShowsTheWinAndTheOverlayGoesToTheNextPuzzle()
		{
			World.Start("Slide_Level");
			Player.Run(0.1f);
			Controller board = Board();
			Assert.Equal("Paarden-bij-boerderij-2", World.Find("Preview").GetComponent<SpriteRenderer>().sprite.name);
			// Every cell starts as '_' and each piece writes its type digit, so the one '_' left
			// is the hole.
			char[] cells = "_________".ToCharArray();
			foreach (BasePiece3D p in board.basePieces)
				cells[p.position] = (char)('0' + p.type);
			List<int> moves = Solve(new string(cells));
			Assert.NotEmpty(moves);
			// The hole's piece stays fully transparent until the puzzle is won.
			Assert.Equal(0f, Look(board.emptyPiece).color.a);

			foreach (int cell in moves)
			{
				Assert.False(board.winned);
				// BasePiece3D.empty holds the hole's cell, so each step drops the chosen tile onto
				// the hole's current position.
				Player.Drag(board.basePieces.Find(p => p.position == cell).gameObject, board.positions[BasePiece3D.empty]);
				Player.Run(0.2f);
			}
			Player.Run(1);
			Assert.True(board.winned);
			Assert.InRange(Look(board.emptyPiece).color.a, 0.5f, 2f);
			Assert.True(World.Find("Frame").GetComponent<SpriteRenderer>().enabled);
			Assert.NotNull(World.Find("Overlay(Clone)"));
			Assert.True(World.Find("Particles(Clone)").GetComponent<ParticleSystem>().particleCount > 0);
			Assert.Contains(Player.Sounds, s => s.StartsWith("win") && s.EndsWith(" on Puzzle"));
			// The level buttons are hidden while the win overlay is up and come back after
			// NextPuzzle.
			Assert.False(World.Find("Next").activeSelf);
			Assert.False(World.Find("Previous").activeSelf);

			Player.Tap(World.Find("NextPuzzle"));
			Player.Run(0.1f);
			Assert.Equal(1, World.Find("Puzzle").GetComponent<Generator>().level);
			Assert.Equal("Boerderij-4", Look(board.basePieces[0].gameObject).mainTexture.name);
			Assert.Null(World.Find("Overlay(Clone)"));
			Assert.False(World.Find("Frame").GetComponent<SpriteRenderer>().enabled);
			// The next puzzle starts unsolved, both by its flag and by CheckWin.
			Assert.False(board.winned || board.CheckWin());
			Assert.Equal(1f, Look(board.basePieces[0].gameObject).color.a);
			Assert.True(World.Find("Next").activeSelf && World.Find("Previous").activeSelf);
		}

		[Fact]
		public void HardBuildsSixteenCellsEachAQuarterOfThePicture()
		{
			World.Start("Slide_Level");
			Assert.True(Ui.Fire("Hard", "click"));
			// The Hard choice only takes effect once the scene is loaded again.
			Player.Load("Slide_Level");
			Controller board = Board();
			// Sixteen positions and fifteen tiles make a 4x4 board with one hole.
			Assert.Equal(16, board.positions.Count);
			Assert.Equal(15, board.basePieces.Count);
			BasePiece3D tile = board.basePieces[4];
			Assert.Equal(1.5f, tile.transform.localScale.x);
			// Each tile shows a quarter of the picture in each direction, placed in quarter steps;
			// this tile's offset is (0, 0.5).
			Assert.Equal(new Vector2(0.25f, 0.25f), Look(tile.gameObject).GetTextureScale("_MainTex"));
			Assert.Equal(new Vector2(0, 0.5f), Look(tile.gameObject).GetTextureOffset("_MainTex"));
		}

		[Fact]
		public void AShortDragSnapsBackAndATileAwayFromTheHoleStays()
		{
			World.Start("Slide_Level");
			Player.Run(0.1f);
			Controller board = Board();
			int hole = BasePiece3D.empty;
			Vector3 to = board.positions[hole];
			// Tiles within 2.1 units of the hole count as its neighbours and tiles beyond that as
			// not.
			BasePiece3D near = board.basePieces.Find(p => Vector3.Distance(p.transform.position, to) < 2.1f);
			BasePiece3D far = board.basePieces.Find(p => Vector3.Distance(p.transform.position, to) > 2.1f);
			Vector3 nearAt = near.transform.position, farAt = far.transform.position;

			// Dragged only a quarter of the way, the neighbour snaps back and plays a click.
			Player.Drag(near.gameObject, Vector3.Lerp(nearAt, to, 0.25f));
			// Dragged onto the hole, the far tile stays where it was and makes no sound.
			Player.Drag(far.gameObject, to);
			Player.Run(0.2f);
			Assert.Equal(nearAt, near.transform.position);
			Assert.Equal(farAt, far.transform.position);
			Assert.Equal(hole, BasePiece3D.empty);
			Assert.Contains(Player.Sounds, s => s.StartsWith("click") && s.EndsWith(" on " + near.name));
			Assert.DoesNotContain(Player.Sounds, s => s.EndsWith(" on " + far.name));
		}

		[Fact]
		public void LevelButtonsHideAtTheCategorysEndsAndNextWrapsToItsFirstPicture()
		{
			World.Start("Slide_Level");
			// The category is read when the scene loads, so the scene is loaded again after
			// setting it.
			SlideGlobals.Category = Category.FIVE;
			Player.Load("Slide_Level");
			GameObject next = World.Find("Next"), previous = World.Find("Previous");
			Assert.False(previous.activeSelf);
			// Ten Next clicks from the first picture reach index 10, the last in this category,
			// where Next hides.
			for (int i = 0; i < 10; i++)
				Assert.True(Ui.Fire("Next", "click"));
			Assert.False(next.activeSelf);
			Assert.True(previous.activeSelf);
			Assert.Equal("Western-3", Look(Board().basePieces[0].gameObject).mainTexture.name);

			// Moving to the next level from the last picture wraps to level 0, where Previous
			// hides again.
			World.Find("GUI").GetComponent<DefaultGUI>().NextLevelClick();
			Assert.Equal(0, World.Find("Puzzle").GetComponent<Generator>().level);
			Assert.Equal("Indiaan", Look(Board().basePieces[0].gameObject).mainTexture.name);
			Assert.True(next.activeSelf);
			Assert.False(previous.activeSelf);
			Assert.True(Ui.Fire("Next", "click") && Ui.Fire("Previous", "click"));
			Assert.False(previous.activeSelf);
		}
	}
}
