using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAd : MonoBehaviour 
{
	public static BannerAd instance;
	
	public bool instantShow;
	// Kept across scene loads, so a reloaded BannerAd destroys the banner of the one before.
	private static BannerView bannerView;
	
	void Start()
	{
		instance = this;
		Load ();
	}
	
	public void Load()
	{
		// Destroying the old banner first keeps only one banner alive when Load runs again.
		if (bannerView != null)
			bannerView.Destroy();
		bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdSize.Banner, AdPosition.Bottom);

		
		AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID").Build(); 
		bannerView.LoadAd(request);

		// Unless instantShow is set, the banner stays hidden until Show is called.
		if (!instantShow)
			bannerView.Hide();
		else
			bannerView.Show();
		
	}
	
	//Show Ad
	public void Show()
	{
		bannerView.Show ();
	}
	
	//Hide Ad
	public void Hide()
	{
		bannerView.Hide ();
	}
}
