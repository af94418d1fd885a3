/// <summary>
/// One store product of TGInApps. priceText and packDiscountText are filled when the store's
/// prices arrive (TGBilling.UpdateInAppPrice / ReceivedInApps).
/// </summary>
public class TGInAppPurchase
{
	public string bundle;
	public string title;
	public string description;
	public TGPurchaseType purchaseType;
	public string tier;
	public string screenShotPath;
	public bool purchased;
	// The packs whose purchase also owns this item.
	public string[] includeOn;
	public TGInAppsCustomData customData = new TGInAppsCustomData();
	// A consumable adds currencyPurchaseAmount of this currency on each purchase.
	public TGInAppsCurrencyName currencyName;
	public float currencyPurchaseAmount;
	public string priceText = string.Empty;
	public string packDiscountText = string.Empty;
}
