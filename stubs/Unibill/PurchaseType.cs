// Stand-in for Unibill's product kinds (the "purchaseType" of unibillInventory.json).
public enum PurchaseType
{
	Consumable,
	NonConsumable,
	Subscription
}
