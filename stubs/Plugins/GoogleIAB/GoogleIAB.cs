// Stand-in for the Prime31 Google Play billing plugin's GoogleIAB: a store that answers unpaid. Every purchase is
// cancelled (purchaseFailedEvent, response 1 = user canceled) unless a test's own call to TestSetPurchaseResult(true)
// lets the store take payment; a paid product is owned (listed by queryInventory) until it is consumed.
// Answers come through GoogleIABManager's events, as the plugin's do.
using System.Collections.Generic;
using Newtonsoft.Json;

public class GoogleIAB
{
	public const int UserCanceledResponse = 1;

	private static bool s_testPaid;
	private static int s_orderCount;
	private static readonly List<GooglePurchase> s_ownedPurchases = new List<GooglePurchase>();

	// For tests only: whether the store takes payment for the purchases that follow.
	public static void TestSetPurchaseResult(bool paid)
	{
		s_testPaid = paid;
	}

	public static void init(string publicKey)
	{
		GoogleIABManager.OnBillingSupported();
	}

	public static void areSubscriptionsSupported()
	{
	}

	public static void unbindService()
	{
	}

	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.OnQueryInventorySucceeded(new List<GooglePurchase>(s_ownedPurchases), new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		if (!s_testPaid)
		{
			GoogleIABManager.OnPurchaseFailed("User canceled", UserCanceledResponse);
			return;
		}

		s_orderCount++;
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		purchase.developerPayload = developerPayload;
		purchase.originalJson = JsonConvert.SerializeObject(new Dictionary<string, object>
		{
			{ "orderId", "GPA.TEST-" + s_orderCount },
			{ "productId", sku },
			{ "purchaseState", 0 },
			{ "developerPayload", developerPayload },
			{ "purchaseToken", "test-token-" + s_orderCount }
		});
		purchase.signature = "unsigned-test-" + s_orderCount;
		s_ownedPurchases.Add(purchase);

		GoogleIABManager.OnPurchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = s_ownedPurchases.Find(p => p.productId == sku);
		if (purchase == null)
			return;

		s_ownedPurchases.Remove(purchase);
		GoogleIABManager.OnConsumePurchaseSucceeded(purchase);
	}
}
