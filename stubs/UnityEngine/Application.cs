// Stand-in for the Unity engine: Application (level loading through the host, quitting, platform facts).
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>The running player: an Android phone.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath { get { return Path.Combine(AppContext.BaseDirectory, "persistent"); } }

		/// <summary>Swaps the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { EngineHost.RequestLevel(name, false); }
		public static void LoadLevel(int index) { LoadLevel(EngineHost.LevelName(index)); }

		/// <summary>Progress goes to 0.9 over a few frames, then (if allowSceneActivation) the scene swaps.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName) { return EngineHost.RequestLevel(levelName, true); }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(EngineHost.LevelName(index)); }

		/// <summary>Sends OnApplicationQuit and asks the host to stop.</summary>
		public static void Quit()
		{
			EngineHost.SendToAll("OnApplicationQuit", null);
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}
