// Engine stand-in: the log, kept in EngineHost.Log and written to the error stream.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string line)
		{
			EngineHost.Log.Add(line);
			Console.Error.WriteLine(line);
		}

		public static void Log(object message) { Write(message?.ToString() ?? "Null"); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception exception) { Write("Exception: " + exception); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
