using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the Player does, on a fresh save folder, and drives it with typed commands.</summary>
public static class Harness
{
	/// <summary>A new save folder (a first install), the Initial scene, and frames until the Menu shows.</summary>
	public static string Boot()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA", dir);
		Restart();
		return dir;
	}

	/// <summary>A new start of the app on the same save folder.</summary>
	public static void Restart()
	{
		Commands.Start();
		RunUntilScene("Menu");
	}

	public static string Run(string command)
	{
		return Commands.Run(command);
	}

	public static void RunUntilScene(string scene, float seconds = 20f)
	{
		for (float t = 0; t < seconds && SceneManager.GetActiveScene().name != scene; t += 0.5f)
			EngineHost.Run(0.5f);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		EngineHost.Run(1f);
	}

	/// <summary>From the Menu, the player picks a hero and starts a run (the tutorial already done).</summary>
	public static Game_Controller StartRun(string hero)
	{
		PlayerPrefs.SetInt("Tutorial", 0);
		string menu = UnityEngine.Object.FindObjectOfType<Menu_Manager>().name;
		Run("call " + menu + " Menu_Manager.HeroMenuOn");
		Run("call " + menu + " Menu_Manager.SelectHero " + hero);
		RunUntilScene("Game");
		return GameObject.Find("Game Controller").GetComponent<Game_Controller>();
	}

	/// <summary>Exceptions the engine caught in scripts since the last Reset.</summary>
	public static string[] Errors()
	{
		return EngineHost.Log.Where(l => l.Contains("Exception")).ToArray();
	}
}
