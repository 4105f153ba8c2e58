// Stand-in for UnityEngine.Debug: log lines go to EngineHost.Log and the console.
namespace UnityEngine
{
	public partial class Debug
	{
		public static void Log (object message) { EngineHost.Write (message == null ? "Null" : message.ToString ()); }
		public static void LogWarning (object message) { Log ("Warning: " + message); }
		public static void LogError (object message) { Log ("Error: " + message); }
	}
}
