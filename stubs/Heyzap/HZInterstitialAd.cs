// Stand-in for Heyzap's interstitial ad: Fetch makes one ad available, Show plays it at once ("show", "hide").
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		private static readonly HZAdSlot slot = new HZAdSlot("interstitial");

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			slot.listener = displayListener == null ? null : new System.Action<string, string>(displayListener);
		}

		public static void Fetch()
		{
			slot.Fetch();
		}

		public static bool IsAvailable()
		{
			return slot.available;
		}

		public static void Show()
		{
			if (slot.Play()) slot.Raise("hide");
		}

		internal static void Reset()
		{
			slot.Reset();
		}
	}
}
