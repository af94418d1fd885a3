/*
 * Connects the Unibill purchase library to TGTools.Billing. Start checks for the inventory
 * resource, subscribes to Unibill events and initialises it. When ready, each item's localized
 * data goes to Billing, keyed by the last dot-separated part of its id. A completed purchase is
 * matched by that part against TGInApps.INAPPS. Purchase and restore requests go straight to
 * Unibiller.
 */
using UnityEngine;
using Uniject.Impl;

public class TGUnibill : MonoBehaviour 
{
	void Start()
	{
		// As you want this PurchasableManager to persist 
		// through scene changes, use DontDestroyOnLoad
		DontDestroyOnLoad(this.gameObject);

		// Without the inventory it returns before subscribing, so Unibill is never initialised.
		if (Resources.Load("unibillInventory.json") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			return;
		}
		
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onTransactionsRestored += onTransactionsRestored;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;
		Unibiller.onPurchaseDeferred += onDeferred;
		
		// This will kick off the Unibill system. Don't call any Unibill methods before this call has returned!
		Unibiller.Initialise(); 
	}	
	
	private void onBillerReady(UnibillState state)
	{
		// Only CRITICAL_ERROR skips the price update.
		if (state != UnibillState.CRITICAL_ERROR)
		{	
			string isoCurrencySymbol = string.Empty;
			
			foreach (PurchasableItem p in Unibiller.AllPurchasableItems)
			{
				
				string aux_1 = p.priceInLocalCurrency.ToString();
				float valueInLocal = float.Parse(aux_1);
				
				// The last segment is the key; for example "a.b.gems" gives "gems".
				string[] aux = p.Id.Split('.');
				string bundle = aux[aux.Length - 1];
				TGTools.Billing.UpdateInAppPrice(bundle, p.localizedTitle, p.localizedDescription, p.localizedPriceString, valueInLocal, p.AvailableToPurchase);
				// The last non-empty currency symbol found wins and is passed on after the loop.
				if (p.isoCurrencySymbol != string.Empty)
				{
					isoCurrencySymbol = p.isoCurrencySymbol.Trim();
				}			
			}		
	
			TGTools.Billing.ReceivedInApps(isoCurrencySymbol);
		}
	}
	
	void onTransactionsRestored(bool success)
	{
		Debug.Log("Transactions restored.");
		
	}

	void onPurchased(Unibill.PurchaseEvent e)
	{
		Debug.Log("Purchase OK: " + e.PurchasedItem.Id);
		string[] aux = e.PurchasedItem.Id.Split('.');
		string bundle = aux[aux.Length - 1];

		// Every INAPPS entry with a matching bundle is marked as purchased.
		foreach (TGInAppPurchase inApp in TGInApps.INAPPS)
		{
			if (bundle == inApp.bundle)
			{
				TGTools.Billing.SetPurchasedInApp(inApp);
			}
		}
	}
	
	void onDeferred(PurchasableItem item)
	{
		Debug.Log("Purchase deferred blud: " + item.Id);
	}

	void onFailed(Unibill.PurchaseFailedEvent e)
	{
		Debug.Log("Purchase failed: " + e.Message + " -> " + e.Reason + " -> "  + e.PurchasedItem.Id);
	}
	
	public void StartUnibillPurchase(string fullBundleID)
	{
		Debug.Log("START PURCHASE -> " + fullBundleID);
		 
		Unibiller.initiatePurchase(fullBundleID, string.Empty);
	}
	
	public void RestorePurchases()
	{
		 Unibiller.restoreTransactions();
	}
}
