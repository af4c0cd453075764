// Stand-in for the Unity engine (see README): random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		// The upper bound is excluded; an empty range gives its lower bound, so Range(7, 7) is 7.
		public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
	}
}
