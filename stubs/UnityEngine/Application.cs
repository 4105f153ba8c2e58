// Stand-in for UnityEngine.Application and ScreenCapture: an Android player whose data folder is GAME_DATA.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public partial class Application
	{
		// The folder named by GAME_DATA, else ~/.local/share/dungeon-card-game; created when first asked for.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable ("GAME_DATA");
				if (string.IsNullOrEmpty (dir))
					dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".local", "share", "dungeon-card-game");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }

		// The Player ends when it sees EngineHost.QuitRequested.
		public static void Quit ()
		{
			EngineHost.QuitRequested = true;
			EngineHost.Write ("Application.Quit");
		}
	}

	public partial class ScreenCapture
	{
		static readonly byte[] blankPng = Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		// Writes a blank 1x1 PNG; a relative name goes into persistentDataPath.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			string path = Path.IsPathRooted (filename) ? filename : Path.Combine (Application.persistentDataPath, filename);
			File.WriteAllBytes (path, blankPng);
			EngineHost.Write ("ScreenCapture " + path);
		}
	}
}
