/*
 * Runs the game's ad layer on the Heyzap mediation SDK, with banners, interstitials and rewarded
 * videos shown only on Google Play builds and only while remove-ads has not been bought. Start
 * sets up fetching and the SDK listeners. The listener callbacks then drive the networkBanner,
 * backFillBanner and bannersIsHidden flags, and UpdateBannerCanvas turns those flags into which
 * banner objects are visible. A rewarded video started from the remove-ads canvas stores a
 * timestamp in PlayerPrefs. CheckAdsTimeout then blocks banners and interstitials for
 * bannerTimeOutSeconds after it.
 */
using UnityEngine;
using System.Collections;
using Heyzap;
using UnityEngine.UI;
using System;
using System.IO;

public class TGAds : MonoBehaviour {

	/// <summary>
	/// Length in seconds of the ad-free period earned by the remove-ads reward; 1800 is 30 minutes.
	/// </summary>
	public int bannerTimeOutSeconds = 1800;

	public RectTransform bannerBackground;
	public Button bannerImageButton;
	public Image bannerImage;

	public GameObject backFillPelbetec;
	public GameObject closeAdsButton;

	public GameObject bannerCanvas;
	public Canvas interstitialCanvas;
	public Canvas removeAdsCanvas;
	public Text removeAdsPriceText;

	public event Action onRewardedCompleted;
	public event Action onBannerShow;

	private bool removeAdsRewarded = false;

	private bool backFillBanner = false;
	private bool networkBanner = false;
	private HZBannerShowOptions showOptions;
	private bool bannersIsHidden = false;

	private float bannerCanvasScale = 1f;
	/// <summary>
	/// Longest time, in real seconds, that CheckBannerSize polls for a new banner height.
	/// </summary>
	private float bannerTimeOut = 3f;
	/// <summary>
	/// Starts at -1 so that the first nonzero height reported ends the polling loop.
	/// </summary>
	private float oldBannerHeight = -1f;
	private float countTimeout = 0;
	private Rect newRectBanner;
	private float dt;
	private Coroutine checkBannerSizeRoutine;

	// Use this for initialization
	void Start () {
		// Resets the stored timeout to 0 on every launch, which maps to the file-time epoch, so
		// CheckAdsTimeout allows ads from startup.
		PlayerPrefs.SetString("REMOVE_ADS_TIMEOUT", "0");

		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.DISABLE_AUTOMATIC_FETCHING);
		SetMediationListener();

		FetchHZIncentivizedAd();
		FetchHZInterstitialAd();

		// The purchase-event subscriptions are made only inside this branch, so other builds and
		// users who bought remove-ads never receive them.
		if (TGBuildConfig.BUILD_TYPE == TGBuildType.GOOGLE_PLAY
			&& PlayerPrefs.GetInt("PURCHASED_REMOVE_ADS") == 0)
		{
			HZBannerShowOptions options = new HZBannerShowOptions();
			options.Position = HZBannerShowOptions.POSITION_TOP;

			showOptions = options;

			backFillBanner = true;

			UpdateBannerCanvas();
			LoadAdFromSavedJPG();

			//Ouvir os pagamentos feitos e atualizar o texto com o preço na tela de propagandas
			TGTools.Billing.onPurchasedInApp += InAppPurchased;
			TGTools.Billing.onReceivedInApps += UpdateInAppText;
		}
	}

	public void LoadAdFromSavedJPG()
	{
		string path = Application.persistentDataPath;
		string fileName = path + "/Featured-BANNER.jpg";

		if(File.Exists(fileName))
		{
			byte[] file_bin_data = File.ReadAllBytes(fileName);

			if(file_bin_data != null && file_bin_data.Length > 0)
			{
				// LoadImage resizes the texture to the JPG's own size, so the sprite's current
				// size only serves as the starting allocation. The pivot (0.5, 1) anchors the
				// sprite at its top centre.
				Texture2D texture = new Texture2D(bannerImage.sprite.texture.width, bannerImage.sprite.texture.height,TextureFormat.RGB24, true);
				texture.LoadImage(file_bin_data);

				bannerImage.sprite = Sprite.Create(texture,new Rect(0,0,texture.width,texture.height), new Vector2(0.5f, 1f));
				bannerImage.color = Color.white;
			}
		}
	}

	public void CheckBannerDisplayed(Canvas canvas)
	{
		// World-space canvases are skipped; only the first child is treated as the banner-affected
		// content.
		if (canvas.renderMode != RenderMode.WorldSpace) {
			if (canvas.transform.childCount == 0) {
				return;
			}

			RectTransform bannerRectTransform = canvas.transform.GetChild (0).GetComponent<RectTransform> ();
			if (bannerRectTransform == null) {
				Debug.LogError ("[CANVAS SETUP ERROR] : o filho (" + canvas.transform.GetChild (0).name + ") do canvas (" + canvas.name + ") não possui um RectTransform!");
				return;
			}

			GetBannerSizeAndUpdateRectTransform(canvas, ref bannerRectTransform);
		}
	}

	/// <summary>
	/// Pushes the content down by the banner height. With a 64-pixel backfill and a scaleFactor of
	/// 2, _rect.offsetMax.y becomes -32 and the background top becomes 32 canvas units.
	/// </summary>
	private bool GetBannerSizeAndUpdateRectTransform(Canvas _canvas, ref RectTransform _rect) {
		Rect newRect;
		bool succeeded = HZBannerAd.GetCurrentBannerDimensions(out newRect);
		float height = 0;
		if (!backFillBanner
			&& !networkBanner)
		{
			_rect.offsetMax = Vector2.zero;
			UpdateBannerCanvas ();
			return succeeded;
		}
		// A real reported height means the network banner has won, so the code switches the flags
		// away from backfill.
		if (succeeded && newRect.height > 0) {
			height = newRect.height;
			backFillBanner = false;
			networkBanner = true;
		} else if (backFillBanner) {
			height = 64;
			bannerCanvasScale = _canvas.scaleFactor;

			bannerBackground.offsetMax = new Vector2 (0, height/bannerCanvasScale);

			networkBanner = false;
		}
		_rect.offsetMax = new Vector2 (0, -(height / _canvas.scaleFactor));

		UpdateBannerCanvas ();
		return succeeded;
	}

	#region mediation setup

	//fetch para cache
	private void FetchHZInterstitialAd()
	{
		if (TGBuildConfig.BUILD_TYPE == TGBuildType.GOOGLE_PLAY) {
			HZInterstitialAd.Fetch ();
		}
	}

	private void FetchHZIncentivizedAd()
	{
		if (TGBuildConfig.BUILD_TYPE == TGBuildType.GOOGLE_PLAY) {
			HZIncentivizedAd.Fetch ();
		}
	}
		

	public void ShowDashboard() {
		if (Debug.isDebugBuild) {
			HeyzapAds.ShowMediationTestSuite();
		}
	}

	/// <summary>
	/// Keeps an already loaded network banner; otherwise the backfill shows until the banner
	/// listener reports "loaded".
	/// </summary>
	public void ShowBanner()
	{
		if (TGBuildConfig.BUILD_TYPE == TGBuildType.GOOGLE_PLAY
			&& PlayerPrefs.GetInt("PURCHASED_REMOVE_ADS") == 0
			&& CheckAdsTimeout())
		{
			if(!networkBanner)
			{
				backFillBanner = true;
			}

			bannersIsHidden = false;

			HZBannerAd.ShowWithOptions(showOptions);

			UpdateBannerCanvas ();

			if(onBannerShow != null)
			{
				onBannerShow();
			}
		}
	}

	//Mostrar o interstitial
	public bool ShowInterstitial()
	{
		// Returns true only when a network interstitial was actually shown. Otherwise the banner
		// is hidden and the game's own interstitialCanvas is shown in its place.
		if (TGBuildConfig.BUILD_TYPE == TGBuildType.GOOGLE_PLAY
			&& PlayerPrefs.GetInt("PURCHASED_REMOVE_ADS") == 0
			&& CheckAdsTimeout ()) 
		{
			bool available = HZInterstitialAd.IsAvailable ();
			if (available) {
				HZInterstitialAd.Show ();
			} else {
				HideBanner ();

				interstitialCanvas.gameObject.SetActive (true);
			}

			// Cancelling first keeps repeated calls from stacking several delayed fetches.
			CancelInvoke ("FetchHZInterstitialAd");
			Invoke ("FetchHZInterstitialAd", 40.0f);

			return available;
		}

		return false;
	}

	public bool InterstitialAvailable()
	{
		return HZInterstitialAd.IsAvailable ();
	}

	public bool RewardedAvailable()
	{
		return HZIncentivizedAd.IsAvailable ();
	}

	public bool ShowRewarded()
	{
		// Clears the remove-ads flag, so Start30minRewarded has to set it after this call.
		removeAdsRewarded = false;
		bool available = HZIncentivizedAd.IsAvailable ();

		if (available) {
			HZIncentivizedAd.Show ();
		}

		CancelInvoke ("FetchHZIncentivizedAd");
		Invoke ("FetchHZIncentivizedAd", 40.0f);

		return available;
	}

	public void HideBanner()
	{
		backFillBanner = false;
		networkBanner = false;
		HZBannerAd.Hide ();
		UpdateBannerCanvas ();

		bannersIsHidden = true;

		// onBannerShow fires on hiding too, so subscribers are told of any change to the banner
		// layout.
		if(onBannerShow != null)
		{
			onBannerShow();
		}
	}

	private void SetMediationListener()
	{
		//Banner listener
		HZBannerAd.AdDisplayListener bannerListener = delegate(string adState, string adTag) {
			if (adState == "loaded") {
				backFillBanner = false;
				networkBanner = true;
				UpdateBannerCanvas();
				if (checkBannerSizeRoutine != null) {
					StopCoroutine(checkBannerSizeRoutine);
				}
				checkBannerSizeRoutine = StartCoroutine(CheckBannerSize());
            }
			if (adState == "error") {
				backFillBanner = true;
				networkBanner = false;
				UpdateBannerCanvas();
				if(onBannerShow != null)
				{
					onBannerShow();
				}
			}
		};

		HZBannerAd.SetDisplayListener(bannerListener);

		//Interstitial Listener
		HZInterstitialAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			// When the ad closes, InterstitialFinished may open the remove-ads offer or show the
			// banner, and the game is then unpaused.
			if ( adState.Equals("hide") ) {
				// The interstitial ad has finished. Continue your game logic, or show another ad!
				
				//on interstitial show finished
				InterstitialFinished();
				TGTools.PauseGame(false);
			}
			if ( adState.Equals("audio_starting") ) {
				TGTools.MuteAudio(true);
			}
			if ( (adState.Equals("audio_finished")) ) {
				TGTools.MuteAudio(false);
			}
		};
		
		HZInterstitialAd.SetDisplayListener(listener);

		//Rewarded Listener
		HZIncentivizedAd.AdDisplayListener rewardedListener = delegate(string adState, string adTag) {
			if (adState.Equals("incentivized_result_complete")) {
				//the user has completed an incentivized ad successfully, so award them!
				if(!removeAdsRewarded)
				{
					if(onRewardedCompleted != null)
					{
						onRewardedCompleted();
					}
				}else
				{
					TimeOutRewardedComplete();
				}
			}
			if (adState.Equals("incentivized_result_incomplete")) {
			//ad finished early or user backed out, so don’t award them! :/
				removeAdsRewarded = false;
			}
		};
		
		HZIncentivizedAd.SetDisplayListener(rewardedListener);
	}

	#endregion

	public void OpenBackFillBanner()
	{
		string tgMoreGamesDataString = PlayerPrefs.GetString ("TGMOREGAMES_CONFIG");

		// The first line of the stored config is taken as the link. An empty first line disables
		// the banner button instead.
		if (tgMoreGamesDataString == null || tgMoreGamesDataString.Length == 0) {
			return;
		}
		string[] tgMoreGamesData = tgMoreGamesDataString.Split('\n');

		string url = string.Empty;

		if (tgMoreGamesData != null && tgMoreGamesData.Length > 0) {
				url = tgMoreGamesData[0].Trim();
		}

		if (url == null || url.Length == 0) {
			bannerImageButton.enabled = false;
		}

		if(url != null && url.Length > 0)
		{
			Application.OpenURL(url);
		}
	}
		
	/// <summary>
	/// Polls every five frames' worth of unscaled time until the height is nonzero and differs from
	/// the last one, or until 3 seconds pass. At 60 fps, dt is about 0.083 s, which gives about 36
	/// polls before timeout.
	/// </summary>
	IEnumerator CheckBannerSize() {
		countTimeout = 0;

		HZBannerAd.GetCurrentBannerDimensions (out newRectBanner);
		while ( newRectBanner.height == 0 || newRectBanner.height == oldBannerHeight) {
			dt = Time.unscaledDeltaTime * 5;
			HZBannerAd.GetCurrentBannerDimensions (out newRectBanner);

			countTimeout += dt;
			yield return new WaitForSecondsRealtime (dt);

			if (countTimeout > bannerTimeOut) {
				break;
			}
		}

		oldBannerHeight = newRectBanner.height;
		// bannerCanvasScale keeps its default of 1 unless a backfill layout has stored the canvas
		// scale.
		bannerBackground.offsetMax = new Vector2 (0, oldBannerHeight/bannerCanvasScale);

		if(onBannerShow != null)
		{
			onBannerShow();
		}

		UpdateBannerCanvas ();

		yield return null ;
	}

	//rewarded chamada após interstitial
	public void InterstitialFinished()
	{
		//se tiver rewarded mostrar o canvas para ativar a rewarded
		//se não ter rewarded, chamar o show banner

		Debug.Log("REWARDED AVAILABLE? " + RewardedAvailable());

		// With a rewarded video ready, the banner is swapped for the remove-ads offer; otherwise
		// the banner returns, subject to the timeout check.
		if (RewardedAvailable()) {
			HideBanner();
			removeAdsCanvas.gameObject.SetActive(true);
		}else
		{
			ShowBanner();
		}
	}

	#region check active canvas methods

	private void UpdateBannerCanvas()
	{
		// show back fill se network for false
		// if true, hide backfill, mostra a rede
		// close button equal to network visible

		bool show = true;

		// Hidden overrides both flags and turns off the whole banner canvas.
		if (bannersIsHidden) {
			backFillPelbetec.SetActive (false);
			closeAdsButton.SetActive (false);

			bannerCanvas.gameObject.SetActive (false);

			return;
		}

		// Comparing with show, which is true, is the same as testing backFillBanner. The backfill
		// shows only without a network banner, and the close button shows with either kind of
		// banner.
		backFillPelbetec.SetActive (!networkBanner && backFillBanner == show);
		closeAdsButton.SetActive (networkBanner || backFillBanner == show);

		bannerCanvas.gameObject.SetActive (backFillPelbetec.activeSelf || closeAdsButton.activeSelf);
	}

	private void UpdateInAppText()
	{
		// If several entries match, the last one sets the price; if none match, the text keeps its
		// value.
		foreach(TGInAppPurchase purchase in TGInApps.INAPPS)
		{
			if(purchase.bundle == "premiumclub")
			{
				removeAdsPriceText.text = purchase.priceText;
			}
		}
	}

	#endregion

	#region in app purchase event

	public void InAppPurchased(string bundle)
	{
		// Only the "premiumclub" product hides ads here; other bundles are ignored.
		if(bundle == "premiumclub")
		{
			HideBanner();
			removeAdsCanvas.gameObject.SetActive(false);
		}
	}

	#endregion

	#region start show ads if provider not complete

	public void Start30minRewarded()
	{
		//chamado quando a pessoa clica no canvas para ficar 30 min sem ver ads
		removeAdsCanvas.gameObject.SetActive (false);
		// The flag is set after ShowRewarded, because ShowRewarded clears it.
		ShowRewarded ();

		removeAdsRewarded = true;
	}

	private bool CheckAdsTimeout()
	{
		// The stored value is a UTC file time. A reward saved 600 s ago gives 600 ≤ 1800, so the
		// result is false; after 1801 s the result is true.
		System.DateTime lastTime = System.DateTime.FromFileTimeUtc (Int64.Parse(PlayerPrefs.GetString ("REMOVE_ADS_TIMEOUT", "0")));
		double timeDifference = (System.DateTime.UtcNow - lastTime).TotalSeconds;

		if (timeDifference > bannerTimeOutSeconds) {
			//se acabou o tempo mostrar ads
			return true;
		}

		return false;
	}

	private void TimeOutRewardedComplete()
	{
		PlayerPrefs.SetString ("REMOVE_ADS_TIMEOUT", DateTime.Now.ToFileTimeUtc().ToString());
		PlayerPrefs.Save ();

		// Waiting one second beyond the timeout makes CheckAdsTimeout pass when ShowBanner runs.
		Invoke ("ShowBanner", bannerTimeOutSeconds+1);

		removeAdsCanvas.gameObject.SetActive (false);

		removeAdsRewarded = false;

		HideBanner ();
	}
	#endregion
}
