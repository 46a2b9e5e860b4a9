// Stand-in for Google Play Games services (sign-in, achievements, leaderboards): nothing is sent
// anywhere and no one signs in; each call writes a log line and is remembered.
using System.Collections.Generic;
using UnityEngine;

public class GPServices
{
	public static GPServices GPServicesInstance { get; } = new GPServices();
	public readonly List<string> UnlockedAchievements = new List<string>();
	public int LeaderboardsShown;

	public void UnlockAchievement(string id)
	{
		UnlockedAchievements.Add(id);
		Engine.Log("achievement " + id);
	}

	public void ShowLeaderboards()
	{
		LeaderboardsShown++;
		Engine.Log("leaderboards");
	}
}
