// Stand-in for the Heyzap ads SDK (no ad network here): start flags and the mediation test suite.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int DISABLE_AUTOMATIC_FETCHING = 1 << 0;

		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
			Debug.Log("[Heyzap] started for publisher " + publisherId);
			if ((options & DISABLE_AUTOMATIC_FETCHING) == 0)
			{
				HZInterstitialAd.Fetch();
				HZIncentivizedAd.Fetch();
			}
		}

		public static void ShowMediationTestSuite()
		{
			Debug.Log("[Heyzap] mediation test suite shown");
		}

		// Test-only: forget the start, fetched ads, listeners and banner.
		public static void ResetForTest()
		{
			started = false;
			HZInterstitialAd.Reset();
			HZIncentivizedAd.Reset();
			HZBannerAd.Reset();
		}
	}
}
