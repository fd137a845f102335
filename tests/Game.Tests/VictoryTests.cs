/*
 * Checks the Victory scene: the spawned objects rise out of view and are destroyed, a tapped fairy
 * plays a chime and leaves a short-lived sparkle, and the fireworks play an explosion sound one
 * frame after their particle count first drops.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class VictoryTests
	{
		[Fact]
		public void SpawnedVictoryObjectsRiseAndAreGoneAfterLeavingTheView()
		{
			World.Start("Victory");
			GameObject[] rising = Player.Objects.Where(g => g.GetComponent<VictoryObject>() != null).ToArray();
			Assert.Equal(14, rising.Length);
			Assert.All(rising, g => Assert.Equal("Overlay", g.GetComponent<SpriteRenderer>().sortingLayerName));
			// All 14 objects start at y = -15 on the Overlay sorting layer.
			Assert.All(rising, g => Assert.Equal(-15, g.transform.position.y, 0.01f));

			Player.Run(2);
			Assert.All(rising, g => Assert.True(g.transform.position.y > -15));
			// Keeps the last height seen before each object is destroyed. All of them being above
			// 5 shows that they rose out of view before being removed, within the 600 s limit.
			float[] lastY = new float[rising.Length];
			Assert.True(Player.RunUntil(() =>
			{
				for (int i = 0; i < rising.Length; i++)
				{
					if (rising[i] != null)
						lastY[i] = rising[i].transform.position.y;
				}
				return rising.All(g => g == null);
			}, 600));
			Assert.All(lastY, y => Assert.True(y > 5));
		}

		[Fact]
		public void ATappedFairyPlaysOneOfItsSoundsAndLeavesASparkleForItsLifetime()
		{
			World.Start("Victory");
			GameObject fairy = World.Find("Fairy");
			Player.Run(3);
			Player.Tap(fairy);

			Assert.Contains(Player.Sounds, s => s == "chime1 on Fairy" || s == "chime2 on Fairy");
			Assert.True(fairy.GetComponent<AudioSource>().isPlaying);
			GameObject sparkle = World.Find("Sparkly(Clone)");
			Assert.InRange(Vector3.Distance(sparkle.transform.position, fairy.transform.position), 0, 0.5f);
			Player.Run(1);
			// Unity's overloaded == reports a destroyed object as null, so this proves the sparkle
			// was removed within about a second.
			Assert.True(sparkle == null);
		}

		[Fact]
		public void AFallingParticleCountPlaysAnExplosion()
		{
			World.Start("Victory");
			ParticleSystem fireworks = World.Find("Fireworks").GetComponent<ParticleSystem>();
			int last = 0;
			// Stops at the first frame where the particle count falls. At that moment the whistle
			// has played but no explosion yet, and the explosion follows one frame later.
			Assert.True(Player.RunUntil(() =>
			{
				bool fell = fireworks.particleCount < last;
				last = fireworks.particleCount;
				return fell;
			}, 5));
			Assert.Contains("whistle", Player.Sounds);
			Assert.DoesNotContain(Player.Sounds, s => s.StartsWith("explosion"));

			Player.Frame();
			Assert.StartsWith("explosion", Player.Sounds.Last());
		}
	}
}
