namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface for user-defined code to run when a user clicked on a buy link in an ad.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		/// <summary>
		/// Process an in-app purchase. Note that while the method being called when an in-app purchase is clicked
		/// is being executed, the purchase can't be canceled by the user.
		/// Once processing the purchase is complete, you must call ICustomInAppPurchase.RecordResolution() to
		/// indicate whether the in-app purchase was successfully fulfilled or you encountered a failure that
		/// the user should be notified about.
		/// </summary>
		/// <param name="purchase">The ICustomInAppPurchase instance with details about the in-app purchase.</param>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}
