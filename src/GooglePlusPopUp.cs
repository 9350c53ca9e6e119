/*
 * Keeps the Google+ pop-up flag in PlayerPrefs, where it reads as true only when stored as 1.
 * TotalDiamonds is not read here.
 */
using UnityEngine;

public class GooglePlusPopUp : MonoBehaviour
{
	public static GooglePlusPopUp Instance;

	public int TotalDiamonds = 5;

	void Awake()
	{
		Instance = this;
	}

	public bool GetGooglePlusPopup()
	{
		return PlayerPrefs.GetInt("GooglePlusPopup") == 1;
	}

	public void SetGooglePlusPopup(int value)
	{
		PlayerPrefs.SetInt("GooglePlusPopup", value);
	}
}
