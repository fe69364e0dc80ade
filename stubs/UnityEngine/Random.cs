// A plain stand-in for the Unity engine: seeded random numbers, so runs repeat.
namespace UnityEngine {
	public static class Random {
		internal static System.Random rng = new System.Random(0);

		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}
}
