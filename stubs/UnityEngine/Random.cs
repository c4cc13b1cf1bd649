// Stand-in for the Unity engine: UnityEngine.Random, a seedable source of random numbers (on System.Random).
using System;

namespace UnityEngine
{
	/// <summary>Random numbers as Unity's Random; setting seed restarts the sequence.</summary>
	public static class Random
	{
		static int currentSeed = Environment.TickCount;
		static System.Random rng = new System.Random(currentSeed);

		/// <summary>The seed of the current sequence; setting it starts a new one.</summary>
		public static int seed
		{
			get { return currentSeed; }
			set { currentSeed = value; rng = new System.Random(value); }
		}

		/// <summary>A float from 0 to 1, both included.</summary>
		public static float value { get { return (float)(rng.Next(0, 0x1000001) / (double)0x1000000); } }

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>An int from min (included) to max (excluded); with min above max, from max (excluded) to min (included).</summary>
		public static int Range(int min, int max)
		{
			if (min < max) return (int)(min + (long)rng.Next() % ((long)max - min));
			if (min > max) return (int)(min - (long)rng.Next() % ((long)min - max));
			return min;
		}

		/// <summary>A point inside the sphere of radius 1.</summary>
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(value * 2f - 1f, value * 2f - 1f, value * 2f - 1f);
					if (p.sqrMagnitude <= 1f) return p;
				}
			}
		}
	}
}
