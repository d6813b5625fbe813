namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Defines the resolution of an in-app purchase request.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// The purchase failed because of a failure in StoreKit.
		/// </summary>
		Failure = 0,

		/// <summary>
		/// The purchase request completed successfully.
		/// </summary>
		Success = 1,

		/// <summary>
		/// The user cancelled the purchase request.
		/// </summary>
		Cancelled = 2,

		/// <summary>
		/// The user clicked the buy button on an in-app purchase ad, but the requested product can't be loaded.
		/// </summary>
		InvalidProduct = 3
	}
}
