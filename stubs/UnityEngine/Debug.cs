// Stand-in for the Unity engine: Debug, printing one line per message to standard output.
using System;

namespace UnityEngine
{
	/// <summary>Log lines go to standard output; drawing does nothing.</summary>
	public static class Debug
	{
		/// <summary>A release build, as on a player's phone.</summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }
		public static void LogError(object message, Object context) { LogError(message); }

		/// <summary>The exception's type, message and the place it was thrown, on one line.</summary>
		public static void LogException(Exception exception)
		{
			string at = exception.StackTrace?.Split('\n')[0].Trim();
			LogError(exception.GetType().Name + ": " + exception.Message + (at != null ? " " + at : ""));
		}

		public static void LogException(Exception exception, Object context) { LogException(exception); }

		public static void DrawLine(Vector3 start, Vector3 end) {}
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) {}
		public static void DrawRay(Vector3 start, Vector3 dir) {}
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) {}

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
