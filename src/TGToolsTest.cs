/*
 * Test screen whose button handlers call each TGTools service. Start fills a scroll list with one
 * button per TGInApps.INAPPS entry and subscribes to rewarded-ad and menu-selection events. It
 * also polls the leaderboard every second for the avatar and user name, and stops each poll once
 * that value is non-null.
 */
using UnityEngine;
using UnityEngine.UI;

public class TGToolsTest : MonoBehaviour 
{
	public Text rewardText;
	public GameObject InAppPurchaseScrollContent;
	public RectTransform canvasMainRectTransform;
	public Canvas gameCanvas;
	public GameObject cube;
	public GameObject menuItemButtonPrefab;
	public UIBitmapFont selectedFont;
	public RawImage userAvatar;
	public UIBitmapFont userName;
	
	// Use this for initialization
	void Start () 
	{	
		if (rewardText != null)
		{
			rewardText.text = string.Empty;
		}
		AddInApps();
		// Removed in OnDisable, but only when both Ads and Billing are non-null.
		TGTools.Ads.onRewardedCompleted += RewardedCompleted;
		TGMenuItemButton.onMenuItemSelected += MenuItemSelected;
		
		// First call after 2 seconds, then once per second until the callee cancels it.
		InvokeRepeating("UpdateAvatar", 2 , 1.0f);
		InvokeRepeating("UpdateUsername", 2 , 1.0f);
	}
	
	void OnDestroy()
	{
		TGMenuItemButton.onMenuItemSelected -= MenuItemSelected;
	}
	
	void OnDisable()
	{
		if (TGTools.Ads != null && TGTools.Billing != null)
		{
			TGTools.Ads.onRewardedCompleted -= RewardedCompleted;
		}
	}
	
	public void TestRecordGameplay()
	{
		TGTools.RecordGameplay.ShowRecGamePlay();
	}
	
	public void TestReloadScene()
	{
		TGTools.LoadScene("TGToolsTestScene");
	}
	
	public void TestLocalNotification()
	{
		TGTools.LocalNotification.SendNotification(27,5,"Test Notification!");
	}
	
	public void TestMoreGames()
	{
		TGTools.MoreGames.ShowMoreGames();
	}
	
	public void TestHideAds()
	{
		TGTools.Ads.HideBanner();
	}
	
	public void TestShowBanner()
	{
		TGTools.Ads.ShowBanner();
	}
	
	public void TestShowInterstitial()
	{
		TGTools.Ads.ShowInterstitial();
	}
	
	public void TestShowRewarded()
	{
		if (rewardText != null)
		{
			rewardText.text = string.Empty;
		}
		 
		TGTools.Ads.ShowRewarded();
	}

	public void TestShowDashboard()
	{
		TGTools.Ads.ShowDashboard();
	}
	
	public void MenuItemSelected(string bundle)
	{
		if (selectedFont != null)
		{
			selectedFont.text = "InApp Selected: " + bundle;
		}
	}
	
	public void RewardedCompleted()
	{
		
		if (rewardText != null)
		{
			rewardText.text = "Completed";
		}
	}
	
	public void AddInApps()
	{
		// One buy button found in the scene is shared by every item button.
		TGMenuBuyButton menuBuyButton = FindObjectOfType<TGMenuBuyButton>();
		
		foreach (TGInAppPurchase inAppPurchase in TGInApps.INAPPS)
		{
			GameObject menuItemButton = Instantiate(menuItemButtonPrefab);
			menuItemButton.name = inAppPurchase.bundle;
			menuItemButton.GetComponent<TGMenuItemButton>().menuBuyButton = menuBuyButton;
			// Passing false keeps the prefab's local layout instead of its world position.
			menuItemButton.transform.SetParent(InAppPurchaseScrollContent.transform, false);
			
			// The button that becomes the content's only child is selected, so with empty content
			// the first in-app starts selected.
			if (InAppPurchaseScrollContent.transform.childCount == 1)
			{
				menuItemButton.GetComponent<TGMenuItemButton>().selected = true;
			}
		}
	}
	
	public void RestorePurchases()
	{
		TGTools.Billing.RestorePurchases();
	}
	
	public void Update()
	{
		cube.transform.RotateAround(cube.transform.position, Vector3.up, Time.deltaTime * 15.0f);
	}
	
	public void UpdateAvatar()
	{
		// Once an avatar exists it is shown and polling stops.
		if (TGTools.LeaderBoard.GetUserAvatar() != null)
		{
			userAvatar.texture = TGTools.LeaderBoard.GetUserAvatar();
			CancelInvoke("UpdateAvatar");
		}
	}
	
	public void UpdateUsername()
	{
		if (TGTools.LeaderBoard.GetUserName() != null)
		{
			userName.text = TGTools.LeaderBoard.GetUserName();
			CancelInvoke("UpdateUsername");
		}
	}
	
	public void ShowLeaderBoard()
	{
		TGTools.LeaderBoard.ShowLeaderboard();
	}
	
	public void RateApp()
	{
		// true shows the window even after the player chose never to be asked again.
		TGTools.RateApp.ShowRateWindow(true);
	}
}
