// Stand-in for the Unity engine: Screen, a fixed phone-sized landscape screen.
namespace UnityEngine
{
	/// <summary>The screen: 1280 x 720 landscape at 320 dpi.</summary>
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
	}
}
