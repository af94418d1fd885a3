/*
 * Shows a star-rating prompt when a persisted ask-state allows it, then sends the player either to
 * a store review page or to an email window. The state is an integer in PlayerPrefs under
 * TGRATEAPP_STATE. Start flips it between asking and waiting each time it runs, a purchase
 * reported by TGTools.Billing sets it to ask, and StartRateApp sets it to never ask. StarClicked
 * shows the review buttons for low ratings and opens the store after 1.5 seconds for higher ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class TGRateApp : MonoBehaviour 
{
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a first run reads UNKNOW_ASK_STATE.
	/// </summary>
	private enum RateAppState { UNKNOW_ASK_STATE = 0, SHOULD_ASK_RATE = 1, TRY_ASK_RATE_AGAIN = 2, NEVER_ASK_RATE_AGAIN = 4 }
	
	/// <summary>
	/// Needs at least five toggles, since Start and StarClicked index 0 to 4.
	/// </summary>
	public Toggle[] starButtons;
	
	/// Android
	public GameObject Android_notNowButton;
	public GameObject Android_notNowReviewButton;
	public GameObject Android_sendReviewButton;
	public GameObject Android_waitLoadingText;
	public GameObject Android_rateCanvas;
	
	/// Apple
	public GameObject Apple_notNowButton;
	public GameObject Apple_sendReviewButton;
	public GameObject Apple_waitLoadingText;
	public GameObject Apple_rateCanvas;
	
	public Canvas rateCanvas;

	
	// Use this for initialization
	void Start () 
	{
		TGTools.Billing.onPurchasedInApp += InAppPurchased;
		Android_notNowButton.SetActive(true);
		Android_notNowReviewButton.SetActive(false);
		Android_sendReviewButton.SetActive(false);
		Android_waitLoadingText.SetActive(false);
		for(int i=0 ; i<5 ; i++)
		{
			starButtons[i].isOn = false;
		}
		
		// NEVER_ASK_RATE_AGAIN has no case, so it stays as it is. Trace: first run 0 becomes 1
		// with no window; next run 1 becomes 2 and the window shows; the run after that sets 2
		// back to 1.
		switch (PlayerPrefs.GetInt("TGRATEAPP_STATE"))
		{
			case ((int)RateAppState.SHOULD_ASK_RATE):
				PlayerPrefs.SetInt("TGRATEAPP_STATE", (int)RateAppState.TRY_ASK_RATE_AGAIN);
				ShowRateWindow();
				break;
			case ((int)RateAppState.TRY_ASK_RATE_AGAIN):
				PlayerPrefs.SetInt("TGRATEAPP_STATE", (int)RateAppState.SHOULD_ASK_RATE);
				break;
			case ((int)RateAppState.UNKNOW_ASK_STATE):
				PlayerPrefs.SetInt("TGRATEAPP_STATE", (int)RateAppState.SHOULD_ASK_RATE);
				break;	
		}
	}
	
	public void OnDisable()
	{
		// Skips unsubscribing when no billing component is available.
		if (TGTools.Billing != null)
		{
			TGTools.Billing.onPurchasedInApp -= InAppPurchased;
		}
	}
	
	/// <summary>
	/// Any purchase sets the state to ask, even over NEVER_ASK_RATE_AGAIN, so the next Start shows
	/// the window.
	/// </summary>
	private void InAppPurchased(string bundle)
	{
		PlayerPrefs.SetInt("TGRATEAPP_STATE", ((int)RateAppState.SHOULD_ASK_RATE));
	}
	
	/// <summary>
	/// force bypasses the never-ask check; platforms other than these three show nothing.
	/// </summary>
	public void ShowRateWindow(bool force = false)
	{	
		if (force || PlayerPrefs.GetInt("TGRATEAPP_STATE") != (int)RateAppState.NEVER_ASK_RATE_AGAIN)
		{
			switch(TGBuildConfig.BUILD_PLATFORM)
			{
				case TGPlatformTarget.Android_GooglePlay:
					Android_rateCanvas.SetActive(true);
					rateCanvas.gameObject.SetActive(true);
					break;
				case TGPlatformTarget.Apple_iOS:
				case TGPlatformTarget.Apple_MacOSX:
					Apple_rateCanvas.SetActive(true);
					rateCanvas.gameObject.SetActive(true);
					break;
			}
		}
	}
	
	public void SendEmail()
	{
		rateCanvas.gameObject.SetActive(false);
		Apple_rateCanvas.SetActive(false);
		Android_rateCanvas.SetActive(false);
		
		
		// The canvases are hidden first; the subject is the product name plus the platform name
		// with underscores turned into spaces.
		string email = "review@studio.example";
		
		string subject = MyEscapeURL("[REVIEW] " + Application.productName + " - " + TGBuildConfig.BUILD_PLATFORM.ToString().Replace('_', ' '));
		Application.OpenURL("mailto:" + email + "?subject=" + subject);
	}
	
	private string MyEscapeURL (string url)
	{
  		// EscapeURL encodes spaces as '+', which would appear literally in a mailto subject, so
  		// they become %20.
  		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	/// <summary>
	/// number is a zero-based star index, so values 0 to 2 (the first three stars) count as low.
	/// </summary>
	public void StarClicked(int number)
	{
		// Cancels a pending store jump, so lowering the rating within 1.5 seconds stops it.
		CancelInvoke("StartRateApp");
		if (number < 3)
		{
			Android_notNowButton.SetActive(false);
			Android_notNowReviewButton.SetActive(true);
			Android_sendReviewButton.SetActive(true);
			Android_waitLoadingText.SetActive(false);
		}
		else
		{
			Android_notNowButton.SetActive(false);
			Android_notNowReviewButton.SetActive(false);
			Android_sendReviewButton.SetActive(false);
			Android_waitLoadingText.SetActive(true);
			Invoke("StartRateApp", 1.5f);
		}
		
		
		for(int i=0 ; i<5 ; i++)
		{
			// Lights every star up to and including number; for example, 3 lights four stars and
			// schedules StartRateApp.
			starButtons[i].isOn = (i <= number);
		}
	}
	
	public void NotNowButtonClicked()
	{
		// Save flushes the state to disk at once.
		PlayerPrefs.SetInt("TGRATEAPP_STATE", (int)RateAppState.TRY_ASK_RATE_AGAIN);
		PlayerPrefs.Save();
	}
	
	public void StartRateApp()
	{
		// Stops future prompts unless a later purchase resets the state.
		PlayerPrefs.SetInt("TGRATEAPP_STATE", (int)RateAppState.NEVER_ASK_RATE_AGAIN);
		PlayerPrefs.Save();
		rateCanvas.gameObject.SetActive(false);
		Android_rateCanvas.SetActive(false);
		Apple_rateCanvas.SetActive(false);
		
		switch(TGBuildConfig.BUILD_PLATFORM)
		{
			case TGPlatformTarget.Apple_iOS:
				
				// Stays empty if BUILD_TYPE matches none of the three cases.
				string appAPPID = string.Empty;			
				switch (TGBuildConfig.BUILD_TYPE)
				{
					case TGBuildType.Free:
						appAPPID = TGBuildConfig.IOS_FREE_APPID;
						break;
					case TGBuildType.Paid:
						appAPPID = TGBuildConfig.IOS_PAID_APPID;
						break;
					case TGBuildType.Premium:
						appAPPID = TGBuildConfig.IOS_PREMIUM_APPID;
						break;
				}
				 
				Debug.Log("StartRateApp - iOS iTunes Store");
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?pageNumber=0&sortOrdering=1&type=Purple+Software&mt=8&id&id=" + appAPPID);
				break;
			case TGPlatformTarget.Apple_MacOSX:
				Debug.Log("StartRateApp - MacOSX");
				Application.OpenURL("macappstore://userpub.itunes.apple.com/WebObjects/MZUserPublishing.woa/wa/addUserReview?&id=" + TGBuildConfig.MAC_PREMIUM_APPID);
				break;
			case TGPlatformTarget.Android_GooglePlay:
				Debug.Log("StartRateApp - GooglePlay");
				Application.OpenURL("market://details?id=" + TGBuildConfig.FULL_BUNDLE_ID);
				break;
		}
	}
	
}
