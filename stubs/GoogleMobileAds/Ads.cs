// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the ad network is not reached and
// no ad is served. A banner records and prints what it is asked (load, show, hide, destroy).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public sealed class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public sealed class AdRequest
	{
		public List<string> TestDevices { get; private set; }

		public sealed class Builder
		{
			readonly List<string> testDevices = new List<string>();

			public Builder AddTestDevice(string deviceId)
			{
				testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build() { return new AdRequest { TestDevices = new List<string>(testDevices) }; }
		}
	}

	public sealed class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public sealed class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;

		public bool loaded { get; private set; }
		public bool shown { get; private set; }
		public bool destroyed { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			size = adSize;
			this.position = position;
		}

		/// <summary>
		/// Unlike the SDK's BannerView, LoadAd fetches nothing and raises no load or failure event.
		/// It only marks the banner loaded and logs the request.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("[ad] banner " + size.Width + "x" + size.Height + " at " + position + " loaded for " + adUnitId + " (test devices: " + string.Join(", ", request.TestDevices) + ")");
		}

		public void Show()
		{
			shown = true;
			Debug.Log("[ad] banner shown");
		}

		public void Hide()
		{
			shown = false;
			Debug.Log("[ad] banner hidden");
		}

		public void Destroy()
		{
			destroyed = true;
			shown = false;
			Debug.Log("[ad] banner destroyed");
		}
	}
}
