// Stand-in for Heyzap's rewarded video: Fetch makes one ad available, Show plays it at once ("show"),
// and its result comes on the next frame, as the SDK's callback does ("incentivized_result_complete", "hide").
using UnityEngine;

namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		private static readonly HZAdSlot slot = new HZAdSlot("rewarded video");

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
			if (slot.Play()) new GameObject("Heyzap rewarded video").AddComponent<Playback>();
		}

		class Playback : MonoBehaviour
		{
			void Update()
			{
				Destroy(gameObject);
				slot.Raise("incentivized_result_complete");
				slot.Raise("hide");
			}
		}

		internal static void Reset()
		{
			slot.Reset();
		}
	}
}
