// Stand-in for Unibill's product: one entry of unibillInventory.json with its store texts and price.
public class PurchasableItem
{
	public string Id;
	public PurchaseType PurchaseType;
	public string localizedTitle;
	public string localizedDescription;
	public string localizedPriceString;
	public string isoCurrencySymbol;
	public decimal priceInLocalCurrency;
	public bool AvailableToPurchase;
}
