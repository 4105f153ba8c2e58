// Stand-in for UnityEngine.Time: a simulated clock advanced by EngineHost.Frame in fixed 0.02 s steps.
namespace UnityEngine
{
	public partial class Time
	{
		internal const float frameStep = 0.02f;
		internal static double timeD;
		static int frames;

		public static float time { get { return (float)timeD; } }
		public static float deltaTime { get { return frameStep; } }
		public static float fixedDeltaTime { get { return frameStep; } }
		public static int frameCount { get { return frames; } }

		internal static void Advance ()
		{
			frames++;
			timeD += 0.02;
		}
		internal static void ResetClock ()
		{
			timeD = 0;
			frames = 0;
		}
	}
}
