// Stand-in for the Unity engine: Application (level loading through the host, quitting, platform facts).
namespace UnityEngine
{
	/// <summary>The running player: an Android phone.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Swaps the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { EngineHost.RequestLevel(name, false); }

		/// <summary>Progress goes to 0.9 over a few frames, then the scene swaps.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName) { return EngineHost.RequestLevel(levelName, true); }

		/// <summary>Sends OnApplicationQuit and asks the host to stop.</summary>
		public static void Quit()
		{
			EngineHost.SendToAll("OnApplicationQuit", null);
			EngineHost.QuitRequested = true;
		}
	}
}
