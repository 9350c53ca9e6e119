// Stand-in for the Google Play games service: sign-in, leaderboards, achievements and the +1 dialog.
// It keeps the best score for each board and the achievements unlocked, and logs what its boards
// would show. Sign-in succeeds unless a test sets FailLogin.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GoogleServiceManager : MonoBehaviour
{
	public static GoogleServiceManager Instance;
	public static event Action LoginSuccess;
	public static event Action LoginFailed;
	public static event Action ScorePosted;

	public bool Authenticated;
	public bool FailLogin;
	public Dictionary<string, int> Scores = new Dictionary<string, int>();
	public List<string> Achievements = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	public void Authenticate()
	{
		Authenticated = !FailLogin;
		if (Authenticated)
		{
			LoginSuccess?.Invoke();
		}
		else
		{
			LoginFailed?.Invoke();
		}
	}

	public void ShowLeaderboardUI()
	{
		Debug.Log("Leaderboards: " + string.Join(", ", Scores.Select(s => s.Key + " " + s.Value)));
	}

	public void ShowLeaderboardUI(string id)
	{
		int score;
		Debug.Log("Leaderboard " + id + ": " + (Scores.TryGetValue(id, out score) ? score.ToString() : "no score"));
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("Achievements: " + string.Join(", ", Achievements));
	}

	public void PostToLeaderboard(int score, string id)
	{
		int best;
		Scores[id] = Scores.TryGetValue(id, out best) ? Math.Max(best, score) : score;
		ScorePosted?.Invoke();
	}

	public void UnlockAchievement(string id, int order)
	{
		if (!Achievements.Contains(id))
		{
			Achievements.Add(id);
		}
	}

	public void showPlusOneDialog(string url)
	{
		Debug.Log("+1 " + url);
	}
}
