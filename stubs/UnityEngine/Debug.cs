// Stand-in for the Unity engine: Debug, printing one line per message to standard output.
using System;

namespace UnityEngine
{
	/// <summary>Log lines go to standard output.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + Text(message)); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + Text(message)); }

		/// <summary>The exception's type, message and the place it was thrown, on one line.</summary>
		public static void LogException(Exception exception)
		{
			string at = exception.StackTrace?.Split('\n')[0].Trim();
			LogError(exception.GetType().Name + ": " + exception.Message + (at != null ? " " + at : ""));
		}

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
