// Stand-in for UnityEngine.Mathf and UnityEngine.Random (System.Random based, InitState fixes the sequence).
using System;

namespace UnityEngine
{
	public partial struct Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
		public static int Abs (int value) { return Math.Abs (value); }
		public static int Max (int a, int b) { return a > b ? a : b; }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01 (float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
	}

	public partial class Random
	{
		static System.Random rng = new System.Random ();

		public static void InitState (int seed) { rng = new System.Random (seed); }
		// Both ends included.
		public static float Range (float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * (float)rng.NextDouble (); }
		// Upper end excluded; equal ends give min; reversed ends give (max, min], as Unity.
		public static int Range (int minInclusive, int maxExclusive)
		{
			if (minInclusive < maxExclusive) return rng.Next (minInclusive, maxExclusive);
			if (minInclusive == maxExclusive) return minInclusive;
			return rng.Next (maxExclusive + 1, minInclusive + 1);
		}
	}
}
