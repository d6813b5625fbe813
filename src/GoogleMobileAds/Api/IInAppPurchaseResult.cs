/*
 * Declares the result passed to IDefaultInAppPurchaseProcessor.ProcessCompletedInAppPurchase, with
 * the product id and a call that finishes the purchase.
 */
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface for the in-app purchase result that is returned after the user completes an
	/// in-app purchase.
	/// Interacting with this interface, you can validate the purchase and indicate to the SDK
	/// whether the app has finished processing the purchase successfully or not.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Gets the product identifier of the purchased product.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId
		{
			// Read-only, so a handler can only inspect which product was bought before deciding
			// whether to call FinishPurchase.
			get;
		}
	
		/// <summary>
		/// Call this when the user successfully completed the purchase.
		/// This will tell the in-app purchase provider to "finish" the purchase
		/// and believe the purchase was successful.
		/// </summary>
		void FinishPurchase();
	}
}
