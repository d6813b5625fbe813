namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines the native ad formats available in the Google Mobile Ads SDK.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// A native ad format that enables publishers to show ads with their own assets and rendering.
		/// </summary>
		CustomTemplate = 0
	}
}
