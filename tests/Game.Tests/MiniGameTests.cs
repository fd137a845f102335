/*
 * Plays the Counting, Connect, Differences, Drawing and Memory mini games through taps, drags, UI
 * events and direct field sets. The helpers find objects among the active ones in Player.Objects
 * or by name with World.Find. Each test checks the game's visible state (texts, colours, anchored
 * positions, line points), the sounds recorded as "clip on object", and private fields read
 * through Player.Get.
 */
using System.Collections.Generic;
using System.Linq;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MiniGameTests
	{
		static Counting.CountingButton Answer(bool correct)
		{
			// First throws if no active button has the wanted correct flag, so it fails the test
			// rather than returning null.
			return Player.Objects.Select(g => g.GetComponent<Counting.CountingButton>()).First(b => b != null && b.correct == correct);
		}

		static int Fish() { return Player.Objects.Count(g => g.name == "Fish(Clone)"); }

		/// <summary>
		/// Reads the controller's private difficulty field by reflection. It is 5 at the start and
		/// 6 after a won round.
		/// </summary>
		static int Difficulty() { return Player.Get<int>(World.Find("Counting").GetComponent<Counting.Controller>(), "difficulty"); }

		static void Click(string button)
		{
			Ui.Fire(button, "click");
			// The extra frame lets whatever the handler started take effect before the test
			// checks.
			Player.Frame();
		}

		[Fact]
		public void TheRightCountAdvancesTheRound()
		{
			World.Start("Counting");
			Counting.CountingButton right = Answer(true);
			Click(right.name);
			// A pick made before the round has run for a while plays no sound.
			Assert.Empty(Player.Sounds);

			Player.Run(2);
			// After 2 s the right button's label shows the number of active Fish clones.
			Assert.Equal(Fish().ToString(), right.GetComponentInChildren<Text>().text);
			Click(right.name);
			// Player.Played records a clip as "clip on object", so this is the clip named correct,
			// played on the Counting object.
			Assert.Equal(new[] { "correct on Counting" }, Player.Sounds);
			Player.Run(3.1f);
			Assert.Equal(6, Difficulty());
			// The next round's right answer again matches the fish on screen.
			Assert.Equal(Fish(), Answer(true).number);
		}

		[Fact]
		public void AWrongCountKeepsTheRoundAndAllowsAnotherPick()
		{
			World.Start("Counting");
			Player.Run(2);
			Counting.CountingButton wrong = Answer(false);
			Click(wrong.name);
			Player.Run(4);
			// A wrong pick turns its image red and leaves difficulty at 5, with no sound.
			Assert.Equal(Color.red, wrong.GetComponentInChildren<Image>().color);
			Assert.Equal(5, Difficulty());
			Assert.Empty(Player.Sounds);

			Click(Answer(true).name);
			Assert.Equal(new[] { "correct on Counting" }, Player.Sounds);
		}

		static LineRenderer PressAt(string dot, params string[] through)
		{
			World.Start("Connect");
			Player.Press(Player.ScreenPoint(World.Find(dot).transform.position));
			Player.Frame();
			Through(through);
			// The line belongs to the Connect object, not to the dots.
			return World.Find("Connect").GetComponent<LineRenderer>();
		}

		static void Through(params string[] dots)
		{
			foreach (string dot in dots)
			{
				Player.Move(Player.ScreenPoint(World.Find(dot).transform.position));
				Player.Frame();
			}
		}

		/// <summary>
		/// Exact vector equality: the line point must be placed on the dot's position itself.
		/// </summary>
		static bool On(LineRenderer line, int index, string dot) { return line.GetPosition(index) == World.Find(dot).transform.position; }

		[Fact]
		public void TheDotsInOrderWin()
		{
			LineRenderer line = PressAt("Dot1", "Dot2", "Dot3", "Dot4");
			Assert.True(World.Find("Magnifier").activeSelf);
			// Dot k lands at index 2k−3 of the line: Dot2 at 1, Dot3 at 3, Dot4 at 5, Dot5 at 7.
			Assert.True(On(line, 1, "Dot2") && On(line, 3, "Dot3") && On(line, 5, "Dot4"));
			Assert.DoesNotContain(Player.Objects, g => g.name == "Overlay(Clone)");

			Through("Dot5");
			Assert.True(On(line, 7, "Dot5"));
			Player.Run(1.1f);
			Assert.True(World.Find("Picture").GetComponent<SpriteRenderer>().color.a >= 1);
			Assert.True(line.material.color.a <= 0);
			// About 1.1 s after the last dot, the picture is fully opaque, the line fully faded,
			// and exactly one overlay exists.
			Assert.Single(Player.Objects, g => g.name == "Overlay(Clone)");
		}

		[Fact]
		public void ADotOutOfOrderIsSkipped()
		{
			LineRenderer line = PressAt("Dot1", "Dot3");
			// Dot3 out of order adds no point: after pressing on Dot1 the count is still 2.
			Assert.Equal(2, line.positionCount);
			Assert.Empty(Player.Sounds);

			Through("Dot2", "Dot3");
			Assert.True(On(line, 3, "Dot3"));
		}

		/// <summary>
		/// The text has the form "x" followed by the number still to find.
		/// </summary>
		static string Left() { return World.Find("Left to find").GetComponent<TextMesh>().text; }

		[Fact]
		public void AllDifferencesFoundShowsTheOverlay()
		{
			World.Start("Differences");
			Player.Tap(World.Find("Mark1a"));
			Assert.Equal("x2", Left());
			Player.Tap(World.Find("Mark2b"));
			Player.Tap(World.Find("Mark3a"));
			// The count reaches x0 and the overlay appears only after a second has run.
			Player.Run(1);
			Assert.Equal("x0", Left());
			Assert.Single(Player.Objects, g => g.name == "Overlay(Clone)");
		}

		[Fact]
		public void APairCountsOnce()
		{
			World.Start("Differences");
			Player.Tap(World.Find("Mark1a"));
			GameObject partner = World.Find("Mark1b");
			Assert.True(partner.GetComponent<SpriteRenderer>().enabled);
			Player.Tap(partner);
			Assert.Equal("x2", Left());
			Assert.Equal(new[] { "found on Mark1a" }, Player.Sounds);
			// Tapping Mark1a shows its partner and sets Play on the partner's animator once; the
			// second tap adds no count, sound or trigger.
			Assert.Equal(new[] { "Play" }, partner.GetComponent<Animator>().triggers);
		}

		[Fact]
		public void SelectingABrushRaisesItAfterTheWave()
		{
			World.Start("Drawing");
			List<string> raised = new List<string>();
			for (int i = 0; i < 90; i++)
			{
				// Single throws unless exactly one brush sits at x −560 in each frame, so the test
				// also checks that only one brush is raised at a time.
				string top = Player.Objects.Single(g => g.name.StartsWith("Brush") && ((RectTransform)g.transform).anchoredPosition.x == -560).name;
				if (raised.LastOrDefault() != top)
					raised.Add(top);
				Player.Frame();
			}
			// Over 90 frames, 1.5 s at the default 60 frames a second, the raised brush goes 1 to
			// 5 and back to 1.
			Assert.Equal("123454321", string.Concat(raised.Select(n => n.Substring(5))));

			Click("Brush4");
			Assert.Equal(new Vector2(-560, -120), ((RectTransform)World.Find("Brush4").transform).anchoredPosition);
			Assert.Equal(new Vector2(-600, 240), ((RectTransform)World.Find("Brush1").transform).anchoredPosition);
			Assert.Equal(new Vector2(-600, -240), ((RectTransform)World.Find("Brush5").transform).anchoredPosition);

			// A wave from a selected brush other than the first ends with that brush raised.
			Drawing.BrushButton third = World.Find("Brush3").GetComponent<Drawing.BrushButton>();
			// Setting the private flags by hand starts a wave from Brush3 without a click.
			Player.Set(World.Find("Brush1").GetComponent<Drawing.BrushButton>(), "selected", false);
			Player.Set(third, "selected", true);
			Player.Set(third, "wave", true);
			Player.Run(3);
			Assert.Equal(new Vector2(-560, 0), ((RectTransform)third.transform).anchoredPosition);
			Assert.Equal(new Vector2(-600, 240), ((RectTransform)World.Find("Brush1").transform).anchoredPosition);
		}

		[Fact]
		public void TheNextButtonRaisesTheMemoryLevel()
		{
			World.Start("Memory");
			GameObject next = World.Find("Next");
			SpriteRenderer sprite = next.GetComponent<SpriteRenderer>();
			Player.Press(Player.ScreenPoint(next.transform.position));
			Player.Frame();
			// While pressed the button is tinted 0.75 grey; releasing away from it at the screen
			// origin restores white and does not change the level.
			Assert.Equal(new Color(0.75f, 0.75f, 0.75f), sprite.color);
			Player.Release(Vector2.zero);
			Player.Frame();
			Assert.Equal(Color.white, sprite.color);
			// level is static; Player.Reset puts the game's static fields back to their first
			// values, so each test starts at 0.
			Assert.Equal(0, Memory.Controller.level);

			Player.Tap(next);
			Player.Frame();
			Assert.Equal(1, Memory.Controller.level);
			// The old Next compares equal to null, as destroyed objects do, while an object named
			// Next is found again.
			Assert.True(next == null && World.Find("Next") != null);
		}
	}
}
