// Stand-in for Unity's Time and Debug (the engine is not here): the frame clock that step()
// advances, and a log written to standard error.
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static int frameCount;
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}
}
