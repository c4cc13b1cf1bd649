// Stand-in for the Unity engine: Time, a simulated clock advanced by EngineHost one fixed step a frame.
namespace UnityEngine
{
	/// <summary>The frame clock. Each frame lasts EngineHost.FrameStep seconds of (simulated) real time.</summary>
	public static class Time
	{
		/// <summary>Seconds of the last frame, scaled by timeScale.</summary>
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;

		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get; private set; }

		/// <summary>Simulated real seconds since the start; ignores timeScale.</summary>
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += step;
		}

		internal static void Reset()
		{
			deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
