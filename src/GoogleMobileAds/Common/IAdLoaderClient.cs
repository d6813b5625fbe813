/*
 * Internal interfaces for platform ad-loader code. One loads a request and reports failure, or a
 * loaded custom template ad, through events. The other exposes that ad's template id, assets,
 * click and impression calls.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	#region Native client interface

	internal interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		void LoadAd(AdRequest request);
	}

	internal interface ICustomNativeTemplateClient
	{
		string GetTemplateId ();

		byte[] GetImageByteArray (string key);

		System.Collections.Generic.List<string> GetAvailableAssetNames ();

		string GetText (string key);

		void PerformClick (string assetName);

		void RecordImpression ();
	}

	#endregion
}
