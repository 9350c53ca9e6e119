/*
 * Reads the assignment progress from PlayerPrefs and records the heap-of-coins mission as done,
 * unlocking its achievement.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour
{
	public static MissionManager instance;

	void Awake()
	{
		instance = this;
	}

	public int GetAssignmentLevel()
	{
		return PlayerPrefs.GetInt("AssignmentLevel");
	}

	public int AssignmentStatus(int slot)
	{
		// The key is "Mission" plus the level plus 20 per slot, so level 2 and slot 1 read
		// "Mission22". An unset key reads as 0.
		return PlayerPrefs.GetInt("Mission" + (GetAssignmentLevel() + slot * 20));
	}

	public void HeapofCoinsPurchased()
	{
		PlayerPrefs.SetInt("Mission" + (int)MissionType.Heap_of_Coins, 1);
		GameServicesManager.Instance.UnlockAchievement(MissionType.Heap_of_Coins);
	}
}
