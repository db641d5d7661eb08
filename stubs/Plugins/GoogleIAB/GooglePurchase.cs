// Stand-in for the Prime31 Google Play billing plugin's GooglePurchase: one bought product, as the store reports it.
public class GooglePurchase
{
	public string productId;
	public string developerPayload;
	public string originalJson;
	public string signature;
}
