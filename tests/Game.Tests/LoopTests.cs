/*
 * Checks one full TransitionFade cycle: the cutoff of the fade's private material is partway
 * between 0.01 and 0.99 about 0.65 s into the fade-out, the scene reloads while the same fade
 * object lives on, and the cutoff returns to 1 when the fade-in ends.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LoopTests
	{
		[Fact]
		public void FadeRunsOutLoadsTheSceneAsyncAndFadesBackIn()
		{
			World.Start("MainMenu");
			GameObject fade = World.Find("TransitionFade");
			Material mat = Player.Get<Material>(fade.GetComponent<TransitionFade>(), "mat");
			Assert.Equal(1f, mat.GetFloat("_Cutoff"));

			TransitionFade.FadeAndLoadScene("MainMenu");
			Player.Run(0.65f);
			Assert.InRange(mat.GetFloat("_Cutoff"), 0.01f, 0.99f);
			Assert.True(TransitionFade.fadingOut);

			Assert.True(Player.RunUntil(() => TransitionFade.fadingIn, 2));
			// Assert.Same shows the reload keeps this fade object; the scene does not build a new
			// one.
			Assert.Same(fade, World.Find("TransitionFade"));
			Assert.Equal("MainMenu", TransitionFade.lastScene);
			Assert.True(Player.RunUntil(() => !TransitionFade.fadingIn, 2));
			Assert.Equal(1f, mat.GetFloat("_Cutoff"));
		}
	}
}
