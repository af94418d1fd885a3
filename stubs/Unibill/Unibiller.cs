// Stand-in for the Unibill store SDK (no store here): reads the products of Resources/unibillInventory.json;
// no purchase is ever paid except through the test-only CompletePurchaseForTest.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Initialise fills AllPurchasableItems from the inventory JSON and raises onBillerReady, with
/// CRITICAL_ERROR and no products when the file is missing or malformed; until then every id is
/// unknown. Restoring replays only the non-consumables paid for since the last reset, then reports
/// success, and onPurchaseDeferred is never raised.
/// </summary>
public static class Unibiller
{
	public static event Action<UnibillState> onBillerReady;
	public static event Action<Unibill.PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<Unibill.PurchaseFailedEvent> onPurchaseFailed;
	public static event Action<PurchasableItem> onPurchaseDeferred;
	public static event Action<bool> onTransactionsRestored;

	public static PurchasableItem[] AllPurchasableItems = new PurchasableItem[0];

	private static readonly HashSet<string> paid = new HashSet<string>();

	public static void Initialise()
	{
		TextAsset inventory = Resources.Load<TextAsset>("unibillInventory");
		UnibillState state = UnibillState.SUCCESS;
		try
		{
			AllPurchasableItems = Parse(inventory.text);
		}
		catch (Exception e)
		{
			Debug.LogError("Unibill: cannot read unibillInventory: " + e.Message);
			AllPurchasableItems = new PurchasableItem[0];
			state = UnibillState.CRITICAL_ERROR;
		}
		if (onBillerReady != null) onBillerReady(state);
	}

	public static void initiatePurchase(string id, string developerPayload)
	{
		PurchasableItem item = Find(id);
		if (item == null)
		{
			Debug.LogError("Unibill: unknown product " + id);
			return;
		}
		if (onPurchaseFailed != null)
			onPurchaseFailed(new Unibill.PurchaseFailedEvent(item, "PAYMENT_DECLINED", "No payment can be made in this stand-in store"));
	}

	public static void restoreTransactions()
	{
		foreach (PurchasableItem item in AllPurchasableItems)
		{
			if (item.PurchaseType != PurchaseType.Consumable && paid.Contains(item.Id) && onPurchaseCompleteEvent != null)
				onPurchaseCompleteEvent(new Unibill.PurchaseEvent(item));
		}
		if (onTransactionsRestored != null) onTransactionsRestored(true);
	}

	// Test-only: the purchase of this product succeeds (and is restored later unless consumable).
	public static void CompletePurchaseForTest(string id)
	{
		PurchasableItem item = Find(id);
		if (item == null) throw new ArgumentException("unknown product " + id);
		if (item.PurchaseType != PurchaseType.Consumable) paid.Add(id);
		if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new Unibill.PurchaseEvent(item));
	}

	// Test-only: forget products, payments and handlers.
	public static void ResetForTest()
	{
		onBillerReady = null;
		onPurchaseCompleteEvent = null;
		onPurchaseFailed = null;
		onPurchaseDeferred = null;
		onTransactionsRestored = null;
		AllPurchasableItems = new PurchasableItem[0];
		paid.Clear();
	}

	private static PurchasableItem Find(string id)
	{
		foreach (PurchasableItem item in AllPurchasableItems)
		{
			if (item.Id == id) return item;
		}
		return null;
	}

	private static PurchasableItem[] Parse(string json)
	{
		List<PurchasableItem> items = new List<PurchasableItem>();
		using (JsonDocument doc = JsonDocument.Parse(json))
		{
			foreach (JsonProperty p in doc.RootElement.GetProperty("purchasableItems").EnumerateObject())
			{
				JsonElement e = p.Value;
				items.Add(new PurchasableItem
				{
					Id = p.Name,
					PurchaseType = Enum.Parse<PurchaseType>(e.GetProperty("purchaseType").GetString()),
					localizedTitle = e.GetProperty("name").GetString(),
					localizedDescription = e.GetProperty("description").GetString(),
					localizedPriceString = e.GetProperty("localizedPrice").GetString(),
					isoCurrencySymbol = e.GetProperty("isoCurrencySymbol").GetString(),
					priceInLocalCurrency = e.GetProperty("priceInLocalCurrency").GetDecimal(),
					AvailableToPurchase = true
				});
			}
		}
		return items.ToArray();
	}
}
