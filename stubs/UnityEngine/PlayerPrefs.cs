// Stand-in for UnityEngine.PlayerPrefs: a real store kept in prefs.txt in persistentDataPath, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public partial class PlayerPrefs
	{
		static Dictionary<string, object> store;
		// The file of the data folder at the last (re)load: a new GAME_DATA takes effect at the next EngineHost.Reset.
		static string file;

		// Stand-in extra for the Player's `prefs`: every key, sorted.
		public static List<string> Keys ()
		{
			List<string> keys = new List<string> (Store.Keys);
			keys.Sort (StringComparer.Ordinal);
			return keys;
		}

		static Dictionary<string, object> Store
		{
			get
			{
				if (store == null) Reload ();
				return store;
			}
		}

		internal static void Reload ()
		{
			store = new Dictionary<string, object> ();
			file = Path.Combine (Application.persistentDataPath, "prefs.txt");
			if (!File.Exists (file)) return;
			foreach (string line in File.ReadAllLines (file, Encoding.UTF8)) {
				string[] p = line.Split ('\t');
				if (p.Length != 3) continue;
				string key = Unescape (p[1]), val = Unescape (p[2]);
				if (p[0] == "i") { int i; if (int.TryParse (val, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) store[key] = i; }
				else if (p[0] == "f") { float f; if (float.TryParse (val, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) store[key] = f; }
				else store[key] = val;
			}
		}

		static void Save (Dictionary<string, object> s)
		{
			StringBuilder sb = new StringBuilder ();
			List<string> keys = new List<string> (s.Keys);
			keys.Sort (StringComparer.Ordinal);
			foreach (string k in keys) {
				object v = s[k];
				string kind = v is int ? "i" : v is float ? "f" : "s";
				string text = v is float ? ((float)v).ToString ("R", CultureInfo.InvariantCulture) : Convert.ToString (v, CultureInfo.InvariantCulture);
				sb.Append (kind).Append ('\t').Append (Escape (k)).Append ('\t').Append (Escape (text)).Append ('\n');
			}
			File.WriteAllText (file, sb.ToString (), Encoding.UTF8);
		}

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r"); }
		static string Unescape (string s)
		{
			StringBuilder sb = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char c = s[++i];
					sb.Append (c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else sb.Append (s[i]);
			}
			return sb.ToString ();
		}

		static void Set (string key, object value)
		{
			Dictionary<string, object> s = Store;
			object old;
			if (s.TryGetValue (key, out old) && old.Equals (value)) return;
			s[key] = value;
			// Every change is written to disk at once here, unlike Unity, which writes changes
			// only on PlayerPrefs.Save or on a normal quit.
			Save (s);
		}

		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value ?? ""); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { object v; return Store.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { object v; return Store.TryGetValue (key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { object v; return Store.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey (string key) { return Store.ContainsKey (key); }
		public static void DeleteKey (string key) { Dictionary<string, object> s = Store; if (s.Remove (key)) Save (s); }
		public static void DeleteAll () { Dictionary<string, object> s = Store; s.Clear (); Save (s); }
	}
}
