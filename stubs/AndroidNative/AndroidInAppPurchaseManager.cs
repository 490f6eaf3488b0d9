// Stands in for Google Play billing (Android Native's AndroidInAppPurchaseManager): a plain stand-in that answers unpaid.
using System.Collections.Generic;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	// not connected and no inventory, unless a test's own call says so
	public bool IsConnectd;
	public bool IsInventoryLoaded;
	public AndroidInventory inventory = new AndroidInventory();

	// the sku last asked for, and whether the store was asked to load
	public string requestedSKU;
	public bool storeRequested;

	// nothing is ever bought
	public void purchase(string SKU)
	{
		requestedSKU = SKU;
	}

	public void loadStore()
	{
		storeRequested = true;
	}
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

	public GoogleProductTemplate GetProductDetails(string SKU)
	{
		return products.Find(p => p.SKU == SKU);
	}
}

public class GoogleProductTemplate
{
	public string SKU;
	public string price;
}
