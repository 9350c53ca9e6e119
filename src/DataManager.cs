/*
 * Holds the character names and the mission tables, and gives access to the player's totals in
 * PlayerPrefs. MissionDescriptions and MissionGoals each have 60 entries at matching positions,
 * and both are indexed by the numeric value of a MissionType. The coin and life-saver methods read
 * the stored value and write back the sum. Awake publishes the instance.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
	public static DataManager instance;

	public string[] CharacterTitles = { "Dad", "Mom", "Kid" };

	/// <summary>
	/// Entry i describes the mission whose goal is MissionGoals[i]. For example, entry 7, "Score
	/// 500000 points", pairs with goal 500000.
	/// </summary>
	string[] MissionDescriptions =
	{
		"Escape the chase", "Run 1000 meters", "Run 500 meters without a coin", "Use a life saver",
		"Run 2000 meters", "Collect 1000 coins in all", "Collect 5000 coins in all", "Score 500000 points",
		"Collect 500 coins in one run", "Run 5000 meters", "Score 1000000 points", "Score 2000000 points",
		"Use 5 power-ups in one run", "Collect 1000 coins in one run", "Run 10000 meters", "Pick up 10 magnets",
		"Pick up 5 jetpacks", "Jump 100 times", "Jump 500 times", "Play 50 games",
		"Collect 100 coins in one run", "Collect 2500 coins in all", "Escape the chase 5 times", "Collect 250 coins in one run",
		"Run 1000 meters without a coin", "Score 250000 points", "Escape the chase 10 times", "Pick up 10 jetpacks",
		"Run 1000 meters without tripping", "Play 10 games", "Collect 2000 coins in one run", "Score 5000000 points",
		"Score 10000000 points", "Collect 100000 coins in all", "Run 3000 meters", "Ride 5 scooters",
		"Ride 10 scooters", "Pick up 20 jetpacks", "Pick up 50 jetpacks", "Play 100 games",
		"Run 500 meters", "Escape the chase 3 times", "Run 250 meters without a coin", "Revive 3 times",
		"Run 4000 meters", "Use 10 life savers", "Run 500 meters without tripping", "Use 2 life savers in one run",
		"Revive 9 times", "Collect 10000 coins in all", "Collect 25000 coins in all", "Use 25 life savers",
		"Escape the chase 25 times", "Escape the chase 50 times", "Collect 50000 coins in all", "Ride 25 scooters",
		"Jump 250 times", "Jump 1000 times", "Buy a heap of coins", "Clear 59 missions"
	};

	/// <summary>
	/// Each goal is the count the matching description names. Entry 2 is 500 for "Run 500 meters
	/// without a coin", and the last entry is 59 for "Clear 59 missions".
	/// </summary>
	int[] MissionGoals =
	{
		1, 1000, 500, 1, 2000, 1000, 5000, 500000, 500, 5000, 1000000, 2000000, 5, 1000, 10000, 10, 5, 100, 500, 50,
		100, 2500, 5, 250, 1000, 250000, 10, 10, 1000, 10, 2000, 5000000, 10000000, 100000, 3000, 5, 10, 20, 50, 100,
		500, 3, 250, 3, 4000, 10, 500, 2, 9, 10000, 25000, 25, 25, 50, 50000, 25, 250, 1000, 1, 59
	};

	void Awake()
	{
		instance = this;
	}

	public string getMissionDescription(MissionType mission)
	{
		// The enum value is used as the array index, so a value outside 0 to 59 throws
		// IndexOutOfRangeException.
		return MissionDescriptions[(int)mission];
	}

	public int getMissionGoal(MissionType mission)
	{
		return MissionGoals[(int)mission];
	}

	public int getHighScore()
	{
		return PlayerPrefs.GetInt("HighScore");
	}

	public int getTotalCoins()
	{
		return PlayerPrefs.GetInt("TotalCoins");
	}

	public void adjustTotalCoins(int coins)
	{
		// Adds to the stored total: a stored 300 and coins of -100 leave 200. An unset key reads
		// as 0.
		PlayerPrefs.SetInt("TotalCoins", getTotalCoins() + coins);
	}

	public void setTotalCoinsLifetime(int coins)
	{
		// Despite its name, this adds to the stored lifetime total rather than replacing it.
		PlayerPrefs.SetInt("TotalCoinsLifetime", PlayerPrefs.GetInt("TotalCoinsLifetime") + coins);
	}

	public int getTotalLifeSavers()
	{
		return PlayerPrefs.GetInt("TotalLifeSavers");
	}

	public void setTotalLifeSavers(int lifeSavers)
	{
		// Adds to the stored count in the same way as adjustTotalCoins, so a negative value spends
		// life savers.
		PlayerPrefs.SetInt("TotalLifeSavers", getTotalLifeSavers() + lifeSavers);
	}

	public string getCharacterTitle(int character)
	{
		// Valid indices are 0 to 2. getSelectedCharacter reads 0 when unset, and 0 gives "Dad".
		return CharacterTitles[character];
	}

	public int getSelectedCharacter()
	{
		return PlayerPrefs.GetInt("SelectedCharacter");
	}
}
