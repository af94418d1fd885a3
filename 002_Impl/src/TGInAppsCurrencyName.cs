public enum TGInAppsCurrencyName
{
	SURPRISEBOX
}
