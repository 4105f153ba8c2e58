// Stand-in for UnityEngine.Application, Screen and ScreenCapture: an Android player whose data folder is GAME_DATA.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
		Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
		Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25,
		Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33,
		Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40,
		ChineseTraditional = 41, Unknown = 42
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public partial class Application
	{
		// Stand-in extra: the language the device reports (English unless a test changes it).
		public static SystemLanguage Language = SystemLanguage.English;

		// The folder named by GAME_DATA, else ~/.local/share/DungeonFaster; created when first asked for.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable ("GAME_DATA");
				if (string.IsNullOrEmpty (dir))
					dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".local", "share", "DungeonFaster");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}
		public static string temporaryCachePath { get { return Path.Combine (persistentDataPath, "cache"); } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string streamingAssetsPath { get { return Path.Combine (AppContext.BaseDirectory, "StreamingAssets"); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static bool isPlaying { get { return true; } }
		public static bool isFocused { get { return true; } }
		public static string version { get { return "1.0"; } }
		public static string productName { get { return "Dungeon Faster"; } }
		public static string companyName { get { return "MelvaNor"; } }
		public static string identifier { get { return "com.MelvaNor.WavesOT"; } }
		public static string unityVersion { get { return "2017.4"; } }
		public static SystemLanguage systemLanguage { get { return Language; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static void Quit () { Quit (0); }
		public static void Quit (int exitCode)
		{
			EngineHost.QuitRequested = true;
			EngineHost.Write ("Application.Quit");
		}
		public static void OpenURL (string url) { EngineHost.Write ("Application.OpenURL " + url); }
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

	public partial class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public partial class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
		public static float dpi { get { return 420f; } }
		public static bool fullScreen { get; set; } = true;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static void SetResolution (int width, int height, bool fullscreen) { }
	}

	public partial class ScreenCapture
	{
		static readonly byte[] blankPng = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		// Writes a blank 1x1 PNG; a relative name goes into persistentDataPath.
		public static void CaptureScreenshot (string filename) { CaptureScreenshot (filename, 1); }
		public static void CaptureScreenshot (string filename, int superSize)
		{
			string path = Path.IsPathRooted (filename) ? filename : Path.Combine (Application.persistentDataPath, filename);
			File.WriteAllBytes (path, blankPng);
			EngineHost.Write ("ScreenCapture " + path);
		}
	}
}
