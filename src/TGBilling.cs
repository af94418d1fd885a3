using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Which TGInApps products are owned, kept in PlayerPrefs across runs. Buying goes only through the
/// store (TGUnibill), whose completed purchases come back in SetPurchasedInApp. A pack (a bundle
/// named in other items' includeOn) owns what it includes.
/// </summary>
public class TGBilling : MonoBehaviour
{
	public TGUnibill unibill;

	public event Action<string> onPurchasedInApp;
	public event Action onReceivedInApps;

	private const string PURCHASED_KEY = "TGBILLING_PURCHASED_";
	private const string CURRENCY_KEY = "TGBILLING_CURRENCY_";

	// What the build itself owns (TGInApps initialisers), taken once, so each load starts from it.
	private static bool[] buildPurchased;
	private Dictionary<string, float> prices = new Dictionary<string, float>();

	void Awake()
	{
		TGInAppPurchase[] inapps = TGInApps.INAPPS;
		if (buildPurchased == null || buildPurchased.Length != inapps.Length)
		{
			buildPurchased = new bool[inapps.Length];
			for (int i = 0; i < inapps.Length; i++)
			{
				buildPurchased[i] = inapps[i].purchased;
			}
		}

		for (int i = 0; i < inapps.Length; i++)
		{
			inapps[i].purchased = buildPurchased[i] || PlayerPrefs.GetInt(PURCHASED_KEY + inapps[i].bundle) == 1;
		}

		List<string> owned = new List<string>();
		foreach (TGInAppPurchase inapp in inapps)
		{
			if (inapp.purchased)
			{
				Own(inapp, owned);
			}
		}
	}

	public bool IsPurchased(string bundle)
	{
		TGInAppPurchase inapp = TGInApps.getTGInAppPurchase(bundle);
		return inapp != null && inapp.purchased;
	}

	public void StartItemPurchase(string bundle)
	{
		TGInAppPurchase inapp = TGInApps.getTGInAppPurchase(bundle);
		if (inapp == null)
		{
			Debug.LogError("TGBilling: unknown in-app " + bundle);
			return;
		}

		if (inapp.purchased && inapp.purchaseType != TGPurchaseType.Consumable)
		{
			return;
		}

		unibill.StartUnibillPurchase(TGBuildConfig.FULL_BUNDLE_ID + "." + bundle);
	}

	/// <summary>
	/// Records a completed purchase: a consumable adds to its currency, anything else is owned
	/// from now on, with everything it includes. onPurchasedInApp is raised for the consumable, or
	/// for each bundle that became owned.
	/// </summary>
	public void SetPurchasedInApp(TGInAppPurchase inapp)
	{
		if (inapp == null)
		{
			return;
		}

		List<string> owned = new List<string>();
		if (inapp.purchaseType == TGPurchaseType.Consumable)
		{
			string key = CURRENCY_KEY + inapp.currencyName;
			PlayerPrefs.SetFloat(key, PlayerPrefs.GetFloat(key) + inapp.currencyPurchaseAmount);
			owned.Add(inapp.bundle);
		}
		else
		{
			PlayerPrefs.SetInt(PURCHASED_KEY + inapp.bundle, 1);
			// Both are sold as "no more Ads" (TGAds reads this key).
			if (inapp.bundle == "premiumclub" || inapp.bundle == "packall")
			{
				PlayerPrefs.SetInt("PURCHASED_REMOVE_ADS", 1);
			}
			Own(inapp, owned);
		}
		PlayerPrefs.Save();

		foreach (string bundle in owned)
		{
			if (onPurchasedInApp != null)
			{
				onPurchasedInApp(bundle);
			}
		}
	}

	private void Own(TGInAppPurchase inapp, List<string> owned)
	{
		if (!inapp.purchased)
		{
			owned.Add(inapp.bundle);
		}
		inapp.purchased = true;

		foreach (TGInAppPurchase item in TGInApps.INAPPS)
		{
			if (!item.purchased && item.includeOn != null && Array.IndexOf(item.includeOn, inapp.bundle) >= 0)
			{
				Own(item, owned);
			}
		}
	}

	/// <summary>
	/// Spends an amount of a currency bought with consumables; false, spending nothing, when short.
	/// </summary>
	public bool ExpendCurrencyAmount(TGInAppsCurrencyName currency, float amount)
	{
		string key = CURRENCY_KEY + currency;
		float balance = PlayerPrefs.GetFloat(key);
		if (balance < amount)
		{
			return false;
		}

		PlayerPrefs.SetFloat(key, balance - amount);
		PlayerPrefs.Save();
		return true;
	}

	public void RestorePurchases()
	{
		unibill.RestorePurchases();
	}

	/// <summary>
	/// One product's price from the store; the product's own title and description are kept.
	/// </summary>
	public void UpdateInAppPrice(string bundle, string title, string description, string priceString, float value, bool available)
	{
		TGInAppPurchase inapp = TGInApps.getTGInAppPurchase(bundle);
		if (inapp == null || !available)
		{
			return;
		}

		inapp.priceText = priceString;
		prices[bundle] = value;
	}

	/// <summary>
	/// After every price has come: each pack's packDiscountText tells what it saves against the
	/// prices of what it includes, e.g. "SAVE 60% (USD 30.00)".
	/// </summary>
	public void ReceivedInApps(string isoCurrencySymbol)
	{
		foreach (TGInAppPurchase pack in TGInApps.INAPPS)
		{
			float packPrice;
			float total = 0f;
			foreach (TGInAppPurchase item in TGInApps.INAPPS)
			{
				float price;
				if (item.includeOn != null && Array.IndexOf(item.includeOn, pack.bundle) >= 0 && prices.TryGetValue(item.bundle, out price))
				{
					total += price;
				}
			}

			if (total > 0f && prices.TryGetValue(pack.bundle, out packPrice) && packPrice < total)
			{
				int percent = (int)Math.Round(100.0 * (total - packPrice) / total);
				pack.packDiscountText = "SAVE " + percent + "% (" + (isoCurrencySymbol + " " + (total - packPrice).ToString("0.00", CultureInfo.InvariantCulture)).Trim() + ")";
			}
		}

		if (onReceivedInApps != null)
		{
			onReceivedInApps();
		}
	}
}
