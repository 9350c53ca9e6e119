/*
 * Holds the instance reference and the score and wave leaderboard names, set in Awake.
 */
using UnityEngine;

public class GameCenterGUIManager : MonoBehaviour
{
	public static GameCenterGUIManager Instance;
	public bool IsAuthenticateSuccess;
	public string ScoreLeaderBoard = "Flakes_Scores";
	public string WaveLeaderBoard = "Flakes_Wave";

	void Awake ()
	{
		Instance = this;
	}
}
