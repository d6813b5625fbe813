// A plain stand-in for the rest of the Google Mobile Ads plugin, written from the scripts' calls:
// no ad network is reached. LoadAd makes an ad loaded; Show and Hide print one line each, as the
// device would show the ad; an interstitial, once shown, is closed at once, as a person would.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { }
		public void Show() { Console.WriteLine("banner shown: " + adUnitId); }
		public void Hide() { Console.WriteLine("banner hidden: " + adUnitId); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Destroy() { loaded = false; }

		public void Show()
		{
			Console.WriteLine("interstitial shown: " + adUnitId);
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class CustomNativeTemplateAd { }
}
