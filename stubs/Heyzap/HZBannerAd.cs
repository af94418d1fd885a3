// Stand-in for Heyzap's banner: ShowWithOptions shows a blank banner across the top of the screen at once
// ("loaded"), Hide removes it; its dimensions are those of the banner shown, zero when none.
using UnityEngine;

namespace Heyzap
{
	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		private const string TAG = "default";
		private const float BANNER_HEIGHT = 50f;
		private static AdDisplayListener listener;
		private static HZBannerShowOptions shownWith;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			if (!HeyzapAds.started)
			{
				if (listener != null) listener("error", TAG);
				return;
			}
			shownWith = options ?? new HZBannerShowOptions();
			Debug.Log("[Heyzap] banner shown at " + shownWith.Position);
			if (listener != null) listener("loaded", TAG);
		}

		public static void Hide()
		{
			shownWith = null;
		}

		public static bool GetCurrentBannerDimensions(out Rect banner)
		{
			if (shownWith == null)
			{
				banner = new Rect(0f, 0f, 0f, 0f);
				return false;
			}
			banner = new Rect(0f, 0f, Screen.width, BANNER_HEIGHT);
			return true;
		}

		internal static void Reset()
		{
			listener = null;
			shownWith = null;
		}
	}
}
