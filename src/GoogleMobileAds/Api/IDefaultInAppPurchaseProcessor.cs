/*
 * Default purchase handling: validate a SKU, receive the completed result, and supply the Android
 * public key.
 */
namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface for default code processing to run when a user clicked on a buy link in an ad.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		bool IsValidPurchase(string sku);

		string AndroidPublicKey
		{
			get;
		}
	}
}
