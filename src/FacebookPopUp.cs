using UnityEngine;
using System;

public class FacebookPopUp : MonoBehaviour
{
	public static FacebookPopUp Instance;
	public GameObject facebookPopup;
	public int RemindingDays;
	public int LoginCoins = 7000;

	void Awake ()
	{
		Instance = this;
	}

	void OnEnable ()
	{
		FBIntegrate.OnFBLoggedIn += HandleOnFBLoggedIn;
		FBIntegrate.OnFBLoginFailed += HandleOnFBLoginFailed;
	}

	void OnDisable ()
	{
		FBIntegrate.OnFBLoggedIn -= HandleOnFBLoggedIn;
		FBIntegrate.OnFBLoginFailed -= HandleOnFBLoginFailed;
	}

	public void Init ()
	{
		StartRatePopUpNew ();
	}

	void StartRatePopUpNew ()
	{
		if ((System.DateTime.Today.Day - PlayerPrefs.GetInt ("RemindDaysFacebook", 0)) % RemindingDays == 0) {
			UIGameManager.Instance.ShowWall (string.Empty, true);
			PopUpManager.Instance.IsPopOn = true;
			// RemindingDays must be nonzero, since % by zero throws. Days are counted from the
			// stored day, or from 0 with nothing stored, e.g. day 9 and RemindingDays 3 gives
			// 9 % 3 == 0, so the pop-up shows.
			facebookPopup.SetActive (true);
		} else {
			facebookPopup.SetActive (false);
		}
	}

	public void OnConnectClick ()
	{
		if (FB.IsLoggedIn) {
			SuccefullyLogin ();
		} else {
			FBIntegrate.Instance.Login ();
		}

		// Stores the day after today, e.g. 10 on the 9th. Later checks count days from it.
		PlayerPrefs.SetInt ("RemindDaysFacebook", System.DateTime.Today.Day + 1);
	}

	void OnCancelClick ()
	{
		facebookPopup.SetActive (false);
		UIGameManager.Instance.HideWall ();
	}

	void HandleOnFBLoggedIn ()
	{
		SuccefullyLogin ();
	}

	void HandleOnFBLoginFailed (string obj)
	{
		UnsuccesfulLogin ();
	}

	void SuccefullyLogin ()
	{
		UIGameManager.Instance.HideWall ();
		facebookPopup.SetActive (false);
	}

	void UnsuccesfulLogin ()
	{
		UIGameManager.Instance.HideWall ();
		facebookPopup.SetActive (false);
	}
}
