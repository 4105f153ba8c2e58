using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

/// <summary>
/// The text table: every visible string by key, read on first use from the strings file embedded
/// with the game (Resources/strings_xx.txt, one "key=value" per line; "#" starts a comment line).
/// </summary>
public static class I18n
{
	static Dictionary<string, string> fields;

	public static Dictionary<string, string> Fields
	{
		get
		{
			if (fields == null)
				fields = Load(GetLanguage());
			return fields;
		}
	}

	// The game ships one language.
	public static string GetLanguage ()
	{
		return "EN";
	}

	static Dictionary<string, string> Load (string language)
	{
		Dictionary<string, string> table = new Dictionary<string, string>();
		Assembly game = typeof(I18n).Assembly;
		string file = "strings_" + language.ToLowerInvariant() + ".txt";
		string resource = Array.Find(game.GetManifestResourceNames(), n => n.EndsWith(file));
		using (StreamReader reader = new StreamReader(game.GetManifestResourceStream(resource)))
		{
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				int eq = line.IndexOf('=');
				if (line.StartsWith("#") || eq < 1)
					continue;
				table[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
		return table;
	}
}
