/// <summary>
/// Currencies that consumables add to, each stored under TGBilling's CURRENCY_KEY.
/// </summary>
public enum TGInAppsCurrencyName
{
	SURPRISEBOX
}
