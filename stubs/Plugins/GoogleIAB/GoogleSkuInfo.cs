// Stand-in for the Prime31 Google Play billing plugin's GoogleSkuInfo (a product's store listing). The stand-in store
// lists no product details and the game reads none, so it holds nothing.
public class GoogleSkuInfo
{
}
