/*
 * Shows pack discount labels on Amazon builds only; any other build deactivates this object. On
 * Amazon, each label stays hidden until the billing service reports in-app products. Then each
 * label whose grandparent is named like a product bundle is shown and filled. Opening and closing
 * the offers window hides and restores the ad banner.
 */
using UnityEngine;

public class OffersManager : MonoBehaviour {
	public UIBitmapFont[] offersText;
	public GameObject windowOffers;
    
	void Start () {
		if(TGBuildConfig.BUILD_TYPE == TGBuildType.AMAZON) 
		{
			foreach(UIBitmapFont text in offersText)
			{
				text.transform.parent.gameObject.SetActive(false);
			}
			TGTools.Billing.onReceivedInApps += OnReceivedInApps;
		}
		else
		{
			gameObject.SetActive(false);
		}

		windowOffers.SetActive(false);
	}

	void OnReceivedInApps()
	{
		foreach(UIBitmapFont text in offersText)
		{
			foreach(TGInAppPurchase inApp in TGInApps.INAPPS)
			{		
				if(inApp.bundle == text.transform.parent.parent.name)
				{
					text.transform.parent.gameObject.SetActive(true);
					text.text = inApp.packDiscountText;
					break;
				}
			}
		}
	}

	public void OnOpenOffers ()
	{
		if(TGTools.Ads != null)
		{
			TGTools.Ads.HideBanner();
		}
	}

	public void OnCloseOffers (){
		if(TGTools.Ads != null)
		{
			TGTools.Ads.ShowBanner();
		}
	}

}
