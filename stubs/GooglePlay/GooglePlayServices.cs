// Stand-in for the game's Google Play Games wrapper (achievements and leaderboards): records and logs
// each call; no service is reached.
using System.Collections.Generic;
using UnityEngine;

public partial class GooglePlayServices
{
	static GooglePlayServices instance;

	// A new start of the app (EngineHost.Reset) makes a new service with no calls.
	static GooglePlayServices()
	{
		EngineHost.AfterReset += () => instance = null;
	}

	// Created on first use.
	public static GooglePlayServices Instance
	{
		get
		{
			if (instance == null)
				instance = new GooglePlayServices();
			return instance;
		}
	}

	// "achievement <id>" and "score <board> <score>", in call order.
	public List<string> Calls = new List<string>();

	public void UnlockAchievement(string achievementId)
	{
		Record("achievement " + achievementId);
	}

	public void AddScoreToLeaderboard(string leaderboardId, long score)
	{
		Record("score " + leaderboardId + " " + score);
	}

	void Record(string call)
	{
		Calls.Add(call);
		Debug.Log("play games: " + call);
	}
}
