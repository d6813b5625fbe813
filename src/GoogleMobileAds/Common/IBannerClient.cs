/*
 * Internal interface for a platform banner: create, load, show, hide and destroy a banner,
 * reporting load, failure, open, close and leaving the app through events.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	#region Banner client interface

	internal interface IBannerClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);

		void LoadAd (AdRequest request);

		void ShowBannerView ();

		void HideBannerView ();

		void DestroyBannerView ();
	}
	#endregion
}
