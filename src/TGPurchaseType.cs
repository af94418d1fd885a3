/// <summary>
/// TGBilling adds currency for Consumable and keeps any other kind owned.
/// </summary>
public enum TGPurchaseType
{
	NonConsumable,
	Consumable,
	Subscription
}
