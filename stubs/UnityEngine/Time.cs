// Stand-in for UnityEngine.Time: a simulated clock advanced by EngineHost.Frame in fixed 0.02 s steps.
namespace UnityEngine
{
	public partial class Time
	{
		internal const float frameStep = 0.02f;
		internal static double timeD, unscaledTimeD, levelLoadTimeD;
		static int frames;
		static float scale = 1f;
		static float fixedStep = 0.02f;

		public static float time { get { return (float)timeD; } }
		public static float deltaTime { get { return frameStep * scale; } }
		public static float unscaledTime { get { return (float)unscaledTimeD; } }
		public static float unscaledDeltaTime { get { return frameStep; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value; } }
		public static float fixedTime { get { return (float)timeD; } }
		public static float fixedUnscaledTime { get { return (float)unscaledTimeD; } }
		public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }
		public static double realtimeSinceStartupAsDouble { get { return unscaledTimeD; } }
		public static double timeAsDouble { get { return timeD; } }
		public static float timeSinceLevelLoad { get { return (float)(timeD - levelLoadTimeD); } }
		public static int frameCount { get { return frames; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;

		internal static void Advance ()
		{
			frames++;
			timeD += 0.02 * scale;
			unscaledTimeD += 0.02;
		}
		internal static void SceneLoaded () { levelLoadTimeD = timeD; }
		internal static void ResetClock ()
		{
			timeD = unscaledTimeD = levelLoadTimeD = 0;
			frames = 0;
			scale = 1f;
			fixedStep = 0.02f;
		}
	}
}
