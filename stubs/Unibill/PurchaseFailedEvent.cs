// Stand-in for Unibill's failed-purchase event: the product, a reason code and a message.
namespace Unibill
{
	public class PurchaseFailedEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }
		public string Reason { get; private set; }
		public string Message { get; private set; }

		public PurchaseFailedEvent(PurchasableItem item, string reason, string message)
		{
			PurchasedItem = item;
			Reason = reason;
			Message = message;
		}
	}
}
