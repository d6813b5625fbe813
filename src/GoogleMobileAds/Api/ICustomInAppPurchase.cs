/*
 * Declares the purchase object passed to a custom processor, which reads its product id and
 * reports one PurchaseResolutionType when done.
 */
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface to record information about the user's attempt to purchase the selected item.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Gets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId
		{
			// Read-only: implementers provide no setter.
			get;
		}

		/// <summary>
		/// Record the resolution of the in-app purchase.
		/// </summary>
		/// <param name="resolution">The resolution type of the InAppPurchase.</param>
		void RecordResolution(PurchaseResolutionType resolution);
	}
}
