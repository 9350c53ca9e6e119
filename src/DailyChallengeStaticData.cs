/*
 * Reads and writes the daily-challenge state kept in PlayerPrefs: today's visited flag, the
 * current challenge order and the stored day.
 */
using System;
using UnityEngine;

public class DailyChallengeStaticData : MonoBehaviour
{
	public static DailyChallengeStaticData Instance;

	void Awake()
	{
		Instance = this;
	}

	public bool GetTodayVisited()
	{
		return PlayerPrefs.GetInt("TodayVisited") == 1;
	}

	public void SetTodayVisited(int visited)
	{
		PlayerPrefs.SetInt("TodayVisited", visited);
	}

	public int GetDailyCurrentChallengeOrder()
	{
		return PlayerPrefs.GetInt("DailyCurrentChallengeOrder");
	}

	public bool IsDailyChallengeDayPassed()
	{
		// The date as a yyyyMMdd number grows with each later day, so the comparison works. An
		// unset day reads as 0, which makes any day count as passed.
		return int.Parse(DateTime.Today.ToString("yyyyMMdd")) > PlayerPrefs.GetInt("DailyChallengeDay");
	}
}
