// Stand-in for the Unity engine: SystemInfo, fixed values of a plausible phone.
namespace UnityEngine
{
	/// <summary>Device facts: a mid-range phone.</summary>
	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 2048; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static int graphicsShaderLevel { get { return 30; } }
	}
}
