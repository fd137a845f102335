/*
 * Covers the MainMenu and PurchaseScreen features: the held buy button, the rating prompt, the
 * share text, the banner and the graphics benchmark. Most tests start with cleared prefs; the
 * rating test restarts with prefs kept so that the start count builds up.
 */
using GoogleMobileAds.Api;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreTests
	{
		[Fact]
		public void HeldBuyButtonOpensTheStoreLinkBuiltByBuildSettings()
		{
			World.Start("MainMenu");
			Player.Load("PurchaseScreen");
			Ui.Fire("BuyPaid", "down");
			// Nothing opens after 2.9 s of holding but the link is open by 3.1 s, so the hold
			// limit lies between the two.
			Player.Run(2.9f);
			Assert.Empty(Player.Opened);
			Player.Run(0.2f);
			Assert.Equal(new[] { "market://details?id=com.example.slidingpuzzle" }, Player.Opened);
		}

		[Fact]
		public void RatingScreenShowsFromTheFifthStartUntilDontRemind()
		{
			for (int start = 1; start <= 5; start++)
			{
				// Only the first start clears prefs, so the count reaches five and only the fifth
				// start shows the screen.
				World.Start("MainMenu", start > 1);
				Assert.Equal(start == 5, World.Find("RatingScreen").activeSelf);
				Player.Exit();
			}
			// After Never, the screen is gone and stays hidden on the next start.
			Ui.Fire("Never", "click");
			Assert.False(World.Find("RatingScreen").activeSelf);
			Player.Exit();
			World.Start("MainMenu", true);
			Assert.False(World.Find("RatingScreen").activeSelf);
		}

		[Fact]
		public void ShareTextCarriesBothStoreLinks()
		{
			World.Start("MainMenu");
			Ui.Fire("Share", "down");
			Player.Run(3.1f);
			string share = Assert.Single(Player.Shares);
			Assert.Contains("app/id100000001", share);
			Assert.Contains("details?id=com.example.slidingpuzzle.free", share);
		}

		[Fact]
		public void BannerIsHiddenUntilABannerShowIsEnabled()
		{
			World.Start("MainMenu");
			// Reads the member named bannerView of BannerAd.instance so that its load, show and
			// destroy flags can be checked.
			BannerView banner = Player.Get<BannerView>(BannerAd.instance, "bannerView");
			Assert.True(banner.loaded);
			Assert.False(banner.shown);
			Player.Load("PurchaseScreen");
			Assert.True(banner.shown);
			World.Find("BannerShow").SetActive(false);
			Assert.False(banner.shown);
			Player.Load("MainMenu");
			// Going back to MainMenu destroys the old view and leaves a new one in place.
			Assert.True(banner.destroyed);
			Assert.False(Player.Get<BannerView>(BannerAd.instance, "bannerView").destroyed);
		}

		[Fact]
		public void GraphicsBenchmarkLowersTheQualityOnlyOnASlowDevice()
		{
			World.Start("MainMenu");
			// After 10.1 s at the default frame rate, the benchmark has removed itself and left
			// the quality at 5. At 30 fps it stores highgraphics as 0 and drops the quality to 0.
			Player.Run(10.1f);
			Assert.Null(World.Find("GraphicsBenchmark").GetComponent<GraphicsBenchmark>());
			Assert.False(PlayerPrefs.HasKey("highgraphics"));
			Assert.Equal(5, QualitySettings.GetQualityLevel());

			World.Start("MainMenu");
			Player.SetFrameRate(30);
			Player.Run(10.1f);
			Assert.Null(World.Find("GraphicsBenchmark").GetComponent<GraphicsBenchmark>());
			Assert.Equal(0, PlayerPrefs.GetInt("highgraphics", 1));
			Assert.Equal(0, QualitySettings.GetQualityLevel());
		}
	}
}
