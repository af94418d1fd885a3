using UnityEngine;

public class MenuOffersButton : MonoBehaviour {

	public TGMenuItemButton surpriseBoxButton;

	// Use this for initialization
	void Start () {
		// Hidden on Google Play builds.
		gameObject.SetActive(TGBuildConfig.BUILD_TYPE != TGBuildType.GOOGLE_PLAY);


	}

	/// <summary>
	/// The surprise box texts are refreshed only when every aircraft in-app is purchased.
	/// </summary>
	public void CheckSurpriseStatus()
	{
		bool status = true;
		foreach (TGInAppPurchase inapp in TGInApps.INAPPS)
		{
			if(inapp.customData.isAircraft == true && inapp.purchased == false)
			{
				status = false;
				break;
			}
		}

		if (status)
		{
			//wait for the aircraft buttons to activate and then change surpriseBox description
			Invoke("CheckSurpriseBox", 0.2f);
		}
	}

	void CheckSurpriseBox()
	{
		foreach (TGInAppPurchase inapp in TGInApps.INAPPS)
		{
			if (inapp.bundle == "surprisebox")
			{
				surpriseBoxButton.SetButtonTexts(inapp, false);
			}
		}

	}
	
}
