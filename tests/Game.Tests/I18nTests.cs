/*
 * Checks that the strings table I18n.Fields holds every key the game looks up, in two ways. One
 * scans the game's sources for literal lookups; the other builds the keys the game composes at run
 * time from stat names, card IDs with levels, and boss numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The strings file holds every key the game reads.</summary>
public class I18nTests
{
	static string SrcDir()
	{
		DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
		// Walks up the parent folders from the test binary's folder to the first one holding
		// src/Game.csproj; if none does, d ends as null and the assertion below fails.
		while (d != null && !File.Exists(Path.Combine(d.FullName, "src", "Game.csproj")))
			d = d.Parent;
		Assert.NotNull(d);
		return Path.Combine(d.FullName, "src");
	}

	[Fact]
	public void EveryLiteralKeyInSrcIsInTheFile()
	{
		List<string> keys = new List<string>();
		foreach (string file in Directory.GetFiles(SrcDir(), "*.cs", SearchOption.AllDirectories))
			foreach (Match m in Regex.Matches(File.ReadAllText(file), "I18n\\.Fields\\[\"([^\"]+)\"\\]"))
				keys.Add(m.Groups[1].Value);
		// A floor on the match count, so a pattern that found nothing fails here instead of
		// passing the next check with no keys.
		Assert.True(keys.Count > 40);
		Assert.Empty(keys.Distinct().Where(k => !I18n.Fields.ContainsKey(k)));
	}

	[Fact]
	public void EveryRunTimeKeyIsInTheFile()
	{
		List<string> keys = new List<string>();
		// Values_Manager_Script.AddPoint: where + "Value".
		foreach (string stat in "lifes attack deffense coins skill redrunes greenrunes bluerunes yellowrunes".Split(' '))
			keys.Add(stat + "Value");
		// Cards_Manager / CardCollectionManager.CardName: "card" + 3-digit ID + "name" + (level + 1) + "level".
		for (int id = 1; id <= 35; id++)
			for (int level = 1; level <= 4; level++)
				keys.Add("card" + id.ToString("000") + "name" + level + "level");
		// trophy_show: the 16 bosses.
		for (int boss = 1; boss <= 16; boss++)
			keys.Add("boss" + boss.ToString("00") + "name");
		Assert.Empty(keys.Where(k => !I18n.Fields.ContainsKey(k)));
		Assert.Equal("EN", I18n.GetLanguage());
	}
}
