/*
 * Works the category select and main menu through the host's input: plain taps, a press whose
 * frame moves before release, a locked frame, the shop that is open when CategorySelect starts,
 * and the held back button. Results are read from SlideGlobals.Category, the TransitionFade flags,
 * Player.Logs and Application.loadedLevelName.
 */
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests
	{
		/// <summary>
		/// Starts at CategorySelect with a stand-in puzzle scene, and closes the shop that opens there.
		/// </summary>
		static void StartAtCategories()
		{
			World.Start("CategorySelect");
			// Register appends to the build list, so a tapped frame's load of Slide_Level finds a
			// scene to build.
			Player.Register("Slide_Level", () => Scenes.MainCamera());
			Player.Tap(World.Find("Frame1"));
			// Closing the shop gives the frames their colliders back only one frame later (see the
			// shop test below), so this extra frame is needed before any frame can be tapped.
			Player.Frame();
		}

		[Fact]
		public void TappedFrameSetsTheCategoryAndThePuzzleLoadsAfterTheFade()
		{
			StartAtCategories();
			Player.Tap(World.Find("Frame2"));
			// The category is set at the tap, before the fade ends; the level itself loads within
			// 3 s.
			Assert.Equal(Category.TWO, SlideGlobals.Category);
			Assert.True(TransitionFade.fadingOut);
			Assert.True(Player.RunUntil(() => Application.loadedLevelName == "Slide_Level", 3));
		}

		[Fact]
		public void FrameMovedPastTheDragMarginIsNotATap()
		{
			StartAtCategories();
			GameObject frame = World.Find("Frame2");
			Player.Press(Player.ScreenPoint(frame.transform.position));
			Player.Frame();
			// The row moves under the finger, as when it is scrolled.
			frame.transform.position += new Vector3(0.5f, 0, 0);
			// Release happens over the frame's new spot, so the only thing that stops a tap is the
			// 0.5 unit move.
			Player.Release(Player.ScreenPoint(frame.transform.position));
			Player.Frame();
			Assert.False(TransitionFade.fadingOut);
			Assert.Equal(Category.ONE, SlideGlobals.Category);
		}

		[Fact]
		public void LockedFrameStaysLockedAndLeadsToThePurchaseScreen()
		{
			StartAtCategories();
			GameObject frame = World.Find("Frame5");
			Assert.Equal(Color.gray, frame.GetComponent<SpriteRenderer>().color);
			// The lock is a clone parented to the locked frame, not a child made with the scene.
			Assert.Same(frame.transform, World.Find("Lock(Clone)").transform.parent);
			Player.Tap(frame);
			Assert.True(Player.RunUntil(() => Application.loadedLevelName == "PurchaseScreen", 3));
			Assert.Equal(Category.ONE, SlideGlobals.Category);
		}

		[Fact]
		public void PressOutsideTheShopClosesItAndGivesTheFramesBack()
		{
			World.Start("CategorySelect");
			GameObject frame = World.Find("Frame1");
			// While the shop is open, Frame1's collider is off, so frames do not take taps.
			Assert.False(frame.GetComponent<BoxCollider2D>().enabled);
			Player.Tap(World.Find("Frame3"));
			Assert.NotNull(World.Find("Shop"));
			Player.Tap(frame);
			Assert.Null(World.Find("Shop"));
			Assert.False(TransitionFade.fadingOut);
			// The collider comes back one frame after the shop closes, not in the frame of the
			// tap.
			Player.Frame();
			Assert.True(frame.GetComponent<BoxCollider2D>().enabled);
		}

		[Fact]
		public void BuyInTheShopSendsOnePurchaseAndClosesIt()
		{
			World.Start("CategorySelect");
			GameObject buy = World.Find("Buy");
			Player.Move(Player.ScreenPoint(buy.transform.position));
			// The pointer rests over Buy for a frame before the tap. Exactly one FullPurchase log
			// line is expected.
			Player.Frame();
			Player.Tap(buy);
			Assert.Equal(new[] { "FullPurchase" }, Player.Logs);
			Assert.Null(World.Find("Shop"));
		}

		[Fact]
		public void HeldBackButtonReturnsToTheLastScene()
		{
			World.Start("MainMenu");
			Ui.Fire("Play", "down");
			Assert.True(Player.RunUntil(() => Application.loadedLevelName == "CategorySelect", 5));
			Ui.Fire("Back", "down");
			Player.Run(2.5f);
			// A hold of 2.5 s that is then released does not go back; the scene is still
			// CategorySelect 2 s later.
			Ui.Fire("Back", "up");
			Player.Run(2);
			Assert.Equal("CategorySelect", Application.loadedLevelName);
			Ui.Fire("Back", "down");
			// This hold has no release, and the return to MainMenu must come within 6 s.
			Assert.True(Player.RunUntil(() => Application.loadedLevelName == "MainMenu", 6));
			Assert.Equal("CategorySelect", TransitionFade.lastScene);
		}
	}
}
