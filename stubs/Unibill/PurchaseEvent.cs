// Stand-in for Unibill's completed-purchase event.
namespace Unibill
{
	public class PurchaseEvent
	{
		public PurchasableItem PurchasedItem { get; private set; }

		public PurchaseEvent(PurchasableItem item)
		{
			PurchasedItem = item;
		}
	}
}
