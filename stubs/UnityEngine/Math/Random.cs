// Stand-in for UnityEngine.Random (Unity is not here): a seedable generator; int Range excludes max,
// float Range includes it.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		internal static void InitState(int seed) { rng = new System.Random(seed); }

		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

		public static float Range(float min, float max) =>
			min + (max - min) * (rng.Next(0, (1 << 24) + 1) / (float)(1 << 24));

		public static float value => Range(0f, 1f);
	}
}
