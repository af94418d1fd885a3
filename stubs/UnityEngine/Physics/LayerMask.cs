// Stand-in for UnityEngine.LayerMask (Unity is not here): layer bit masks and a fixed table of layer
// names (Unity's built-in ones plus the game's); the host may add names to `layers`.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		int m_Mask;

		public static Dictionary<string, int> layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
			{ "MenuReflection", 8 }, { "DUBAI_MAPA", 9 }, { "Buildings", 10 }, { "Wheel", 11 },
		};

		public int value { get => m_Mask; set => m_Mask = value; }

		public static implicit operator int(LayerMask mask) => mask.m_Mask;
		public static implicit operator LayerMask(int mask) => new LayerMask { m_Mask = mask };

		public static int NameToLayer(string layerName) =>
			layerName != null && layers.TryGetValue(layerName, out int l) ? l : -1;

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0) mask |= 1 << l;
			}
			return mask;
		}
	}
}
