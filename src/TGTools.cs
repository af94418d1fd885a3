/*
 * Persistent singleton that gives static access to service components assigned in the inspector.
 * Instance uses an object already in the scene, or instantiates the TGTools prefab from Resources.
 * Awake destroys duplicates, keeps the survivor across scenes and shows the banner after each
 * non-loading scene loads. The class also loads scenes through LoadingScene, pauses and mutes, and
 * measures a deltaTime in real time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGTools : MonoBehaviour 
{
	public TGAds _Ads;
	public TGBilling _Billing;
	public TGMoreGames _MoreGames;
	public TGLocalNotification _LocalNotification;
	public TGRecGamePlay _RecordGameplay;
	public TGLeaderboard _LeaderBoard;
	public TGRateApp _RateApp;
	public bool resetPlayerPrefsOnDebugMode = false;
	
	private static TGTools _Instance = null;
	
	public static TGAds Ads
	{
		get { return Instance._Ads; }
	}
	
	public static TGBilling Billing
	{
		get { return Instance._Billing; }
	}
	
	public static TGMoreGames MoreGames
	{
		get { return Instance._MoreGames; }
	}
	
	public static TGLocalNotification LocalNotification
	{
		get { return Instance._LocalNotification; }
	}
	
	public static TGRecGamePlay RecordGameplay
	{
		get { return Instance._RecordGameplay; }
	}
	
	public static TGLeaderboard LeaderBoard
	{
		get { return Instance._LeaderBoard; }
	}
	
	public static TGRateApp RateApp
	{
		get { return Instance._RateApp; }
	}
	
	public static float deltaTime = 0f;
	
	private static float oldTimeScale = 1.0f;
	private static float lastFrameTime;
	
	public static TGTools Instance
	{
		get {
			// Lazy lookup, so the first access to any static service property creates or finds the
			// object.
			if (_Instance == null)
			{
				TGTools existingTGTools = FindObjectOfType<TGTools>();
				if (existingTGTools == null) 
				{
					GameObject go = Instantiate(Resources.Load<GameObject>("TGTools"));
					_Instance = go.GetComponent<TGTools>();
				}
				else
				{
					_Instance = existingTGTools;
				}
				_Instance.name = "TGTools";
			}
			
			return _Instance; 
		}
	}
		
	private void OnNewSceneLoaded(Scene sceneLoaded, LoadSceneMode sceneLoadedMode) 
	{
		// Forces a collection after every scene load; LoadingScene itself gets no banner.
		System.GC.Collect();
		
		if (sceneLoaded.name == "LoadingScene")
		{
			return;
		}
		
		Ads.ShowBanner();
	}
	
	public static void LoadScene(string newScene)
	{
		// LoadingScene reads these statics to know which scene to load next.
		TGLoadingScene.nextSceneName = newScene;
		TGLoadingScene.showFeaturedGame = true;
		SceneManager.LoadScene("LoadingScene");
	}
	
	public static void PauseGame(bool pause)
	{
		MuteAudio(pause);
		if (pause)
		{
			// Pause and unpause calls must alternate: a second pause would save the already-zero
			// scale.
			oldTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = oldTimeScale;
		}
	}
	
	public static void MuteAudio(bool mute)
	{
		AudioListener.pause = mute;
	}
	
	
	void Awake()
	{
		
		// A duplicate destroys itself before it can subscribe, so OnNewSceneLoaded is hooked only
		// once.
		if (_Instance != null && _Instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		
		_Instance = this;
		
		// Runs only when a debug build also has the inspector flag set; it wipes all prefs and the
		// asset cache.
		if (Debug.isDebugBuild && resetPlayerPrefsOnDebugMode)
		{
			PlayerPrefs.Save();
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			Caching.CleanCache();
		}
		
		DontDestroyOnLoad(this.gameObject);

		// 33 fps on mobile, 66 elsewhere.
		Application.targetFrameRate = Application.isMobilePlatform ? 33 : 66;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SceneManager.sceneLoaded += OnNewSceneLoaded;
		lastFrameTime = Time.realtimeSinceStartup;
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// Real seconds since the previous Update, unaffected by Time.timeScale, so it keeps
		// counting while PauseGame has frozen the game.
		deltaTime = Time.realtimeSinceStartup - lastFrameTime;
		lastFrameTime = Time.realtimeSinceStartup;
	}
}
