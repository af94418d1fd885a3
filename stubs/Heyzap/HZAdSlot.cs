// Stand-in for Heyzap: what its interstitial and rewarded ads share: one fetched ad at a time and
// the display listener that hears its states.
using System;
using UnityEngine;

namespace Heyzap
{
	internal sealed class HZAdSlot
	{
		private const string TAG = "default";
		private readonly string kind;
		internal Action<string, string> listener;
		internal bool available;

		internal HZAdSlot(string kind)
		{
			this.kind = kind;
		}

		internal void Fetch()
		{
			if (!HeyzapAds.started) return;
			available = true;
			Raise("available");
		}

		// Starts the fetched ad ("show"); without one it raises "failed" and returns false.
		internal bool Play()
		{
			if (!available)
			{
				Raise("failed");
				return false;
			}
			available = false;
			Debug.Log("[Heyzap] " + kind + " shown");
			Raise("show");
			return true;
		}

		internal void Reset()
		{
			listener = null;
			available = false;
		}

		internal void Raise(string state)
		{
			if (listener != null) listener(state, TAG);
		}
	}
}
