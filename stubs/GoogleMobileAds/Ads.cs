// Plain stand-in for the Google Mobile Ads plugin types that src/ uses and src/GoogleMobileAds lacks.
// There is no ad network here: LoadAd gives a blank ad at once, and each call prints one line; the
// banner prints "banner shown" / "banner hidden" only when it appears or goes away.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		// No ad network reads the targeting here, so the builder keeps none of it.
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }

			public Builder AddKeyword(string keyword) { return this; }

			public Builder SetGender(Gender gender) { return this; }

			public Builder SetBirthday(DateTime birthday) { return this; }

			public Builder TagForChildDirectedTreatment(bool tag) { return this; }

			public Builder AddExtra(string key, string value) { return this; }

			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		bool showing;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request) { Debug.Log("banner loaded"); }

		public void Show()
		{
			if (!showing)
				Debug.Log("banner shown");
			showing = true;
		}

		public void Hide()
		{
			if (showing)
				Debug.Log("banner hidden");
			showing = false;
		}

		public void Destroy() { Debug.Log("banner destroyed"); }
	}

	public class InterstitialAd
	{
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("interstitial loaded");
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		// An interstitial is shown once per load.
		public void Show()
		{
			Debug.Log("interstitial shown");
			loaded = false;
		}
	}
}
