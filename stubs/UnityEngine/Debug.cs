// Stand-in for UnityEngine.Debug: log lines go to EngineHost.Log and the console.
using System;

namespace UnityEngine
{
	public partial class Debug
	{
		public static void Log (object message) { EngineHost.Write (message == null ? "Null" : message.ToString ()); }
		public static void Log (object message, Object context) { Log (message); }
		public static void LogFormat (string format, params object[] args) { Log (string.Format (format, args)); }
		public static void LogWarning (object message) { Log ("Warning: " + message); }
		public static void LogWarning (object message, Object context) { LogWarning (message); }
		public static void LogWarningFormat (string format, params object[] args) { LogWarning (string.Format (format, args)); }
		public static void LogError (object message) { Log ("Error: " + message); }
		public static void LogError (object message, Object context) { LogError (message); }
		public static void LogErrorFormat (string format, params object[] args) { LogError (string.Format (format, args)); }
		public static void LogException (Exception exception) { EngineHost.LogException (exception); }
		public static void LogException (Exception exception, Object context) { EngineHost.LogException (exception); }
		public static void Assert (bool condition) { if (!condition) LogError ("Assertion failed"); }
		public static void Assert (bool condition, object message) { if (!condition) LogError ("Assertion failed: " + message); }
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration = 0f) { }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static bool isDebugBuild { get { return false; } }
	}
}
