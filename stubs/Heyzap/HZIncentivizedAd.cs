// Stand-in for Heyzap's rewarded video: Fetch makes one ad available, Show plays it at once ("show"),
// and its result comes on the next frame, as the SDK's callback does ("incentivized_result_complete", "hide").
using UnityEngine;

namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		private const string TAG = "default";
		private static AdDisplayListener listener;
		private static bool available;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Fetch()
		{
			if (!HeyzapAds.started) return;
			available = true;
			Raise("available");
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Show()
		{
			if (!available)
			{
				Raise("failed");
				return;
			}
			available = false;
			Debug.Log("[Heyzap] rewarded video shown");
			Raise("show");
			new GameObject("Heyzap rewarded video").AddComponent<Playback>();
		}

		class Playback : MonoBehaviour
		{
			void Update()
			{
				Destroy(gameObject);
				Raise("incentivized_result_complete");
				Raise("hide");
			}
		}

		internal static void Reset()
		{
			listener = null;
			available = false;
		}

		private static void Raise(string state)
		{
			if (listener != null) listener(state, TAG);
		}
	}
}
