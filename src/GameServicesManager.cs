/*
 * Connects game actions to Google sign-in, leaderboards, achievements and the plus-one dialog, and
 * does nothing on Amazon builds. An action that needs sign-in while signed out saves its kind in
 * Currentstatus, plus the score when posting, and starts authentication. On login success the
 * stored high score and locally flagged achievements are reported, and after one second the saved
 * action runs again. Achievements are stored in PlayerPrefs as pending before any sign-in check,
 * so ones earned offline are sent at the next login. GetAcheivementID maps each mission to an
 * index in googleAcheivementIDs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameServicesManager : MonoBehaviour
{
	public static GameServicesManager Instance;
	public string[] googleAcheivementIDs;
	public string googleLeaderBoardID = string.Empty;
	string CurrentAcheivementID = string.Empty;

	/// <summary>
	/// The action to repeat after the next successful login. Login means nothing is pending.
	/// </summary>
	Status Currentstatus;
	enum Status
	{
		Login,
		Logout,
		LeaderBoard,
		googlePlus,
		ScorePost,
		UnlockAchievement,
		ShowAcheivement,
	}

	void Awake ()
	{
		Instance = this;
	}

	void OnEnable ()
	{
	
		GoogleServiceManager.LoginFailed += HandleLoginFailed;
		GoogleServiceManager.LoginSuccess += HandleLoginSuccess;
		GoogleServiceManager.ScorePosted += HandleScorePosted;
	}

	void OnDisable ()
	{
		GoogleServiceManager.LoginFailed -= HandleLoginFailed;
		GoogleServiceManager.LoginSuccess -= HandleLoginSuccess;
		GoogleServiceManager.ScorePosted -= HandleScorePosted;
	}

	/// <summary>
	/// The wall is taken down once a score post finishes.
	/// </summary>
	void HandleScorePosted ()
	{
		UIGameManager.Instance.HideWall ();
	}

	/// <summary>
	/// Sends the saved high score and any pending achievements, then replays the deferred action
	/// through DelayResponse, which is started by name.
	/// </summary>
	void HandleLoginSuccess ()
	{
		PostPendingScoretoServer ();
		ReportPendingAcheivementToServer ();
		StartCoroutine ("DelayResponse");
	}

	/// <summary>
	/// Score kept for a ScorePost that was deferred until login.
	/// </summary>
	int score;
	bool FirstTime;

	/// <summary>
	/// Waits one second, takes down the wall, then runs the saved action.
	/// </summary>
	IEnumerator DelayResponse ()
	{
		yield return new WaitForSeconds (1f);
		UIGameManager.Instance.HideWall ();
		Status status = Currentstatus;
		// The saved action is cleared before dispatch, so each login replays it at most once. If
		// the replayed call still finds the user signed out, it sets Currentstatus again itself.
		Currentstatus = Status.Login;
		switch (status) {
		case Status.Login :
			break;
		case Status.Logout :
			break;
		case Status.LeaderBoard :
			ShowLeaderBoard ();
			break;
		case Status.googlePlus :
			showPlusOneDialog ();
			break;
		case Status.ScorePost :
			PostScore (score);
			break;
		case Status.ShowAcheivement :
			ShowAcheivementBoard ();
			break;
		}
	}

	/// <summary>
	/// Takes down the connecting wall and tells the user the login failed.
	/// </summary>
	void HandleLoginFailed ()
	{
		UIGameManager.Instance.HideWall ();
		UIGameManager.Instance.PopUp ("Login Failed...");
	}

	/// <summary>
	/// These handlers only hide the wall, and the two failure handlers also show the failure
	/// pop-up.
	/// </summary>
	void HandleplayerAuthenticated ()
	{
		UIGameManager.Instance.HideWall ();
	}

	void HandleplayerFailedToAuthenticate (string obj)
	{
		UIGameManager.Instance.HideWall ();
		UIGameManager.Instance.PopUp ("Login Failed...");
	}

	void HandleplayerLoggedOut ()
	{
		UIGameManager.Instance.HideWall ();
	}

	void HandlereportScoreFinished (string obj)
	{
		UIGameManager.Instance.HideWall ();
	}

	void HandlereportScoreFailed (string obj)
	{
		UIGameManager.Instance.HideWall ();
	}

	/// <summary>
	/// Signs in without a wall or a pending action, and does nothing if already authenticated.
	/// </summary>
	public void Init ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		if (GoogleServiceManager.Instance.Authenticated) {
			Debug.Log ("Authenticated");
		} else {
			
			GoogleServiceManager.Instance.Authenticate ();
		}
	}

	/// <summary>
	/// Shows a "Connecting..." wall and signs in. If already authenticated, it calls
	/// HandleLoginSuccess at once, so pending scores, achievements and the saved action are still
	/// handled.
	/// </summary>
	public void ShowAuthenticate ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		UIGameManager.Instance.ShowWall ("Connecting...", 15f);
		if (GoogleServiceManager.Instance.Authenticated) {
			Debug.Log ("Authenticated");
			HandleLoginSuccess ();
		} else {
			Debug.Log ("UnAuthenticated");
			GoogleServiceManager.Instance.Authenticate ();
		}
	}

	/// <summary>
	/// When signed out, this saves LeaderBoard and signs in, and DelayResponse calls it again after
	/// login.
	/// </summary>
	public void ShowLeaderBoard ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		if (!GoogleServiceManager.Instance.Authenticated) {
			Currentstatus = Status.LeaderBoard;
			ShowAuthenticate ();
			return;
		}
		GoogleServiceManager.Instance.ShowLeaderboardUI ();
		Debug.Log ("ShowLeaderboardUI");
	}

	/// <summary>
	/// Opens the given leaderboard with no sign-in check and no deferral.
	/// </summary>
	public void ShowLeaderBoard (string ID)
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		GoogleServiceManager.Instance.ShowLeaderboardUI (ID);
	}

	public void ShowAcheivementBoard ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		if (!GoogleServiceManager.Instance.Authenticated) {
			Currentstatus = Status.ShowAcheivement;
			ShowAuthenticate ();
			return;
		}
		GoogleServiceManager.Instance.ShowAchievementsUI ();
	}

	/// <summary>
	/// Sends DataManager's high score to googleLeaderBoardID, and only when authenticated.
	/// </summary>
	public void PostPendingScoretoServer ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		if (GoogleServiceManager.Instance.Authenticated) {
			GoogleServiceManager.Instance.PostToLeaderboard (DataManager.instance.getHighScore (), googleLeaderBoardID);
		}
	}

	/// <summary>
	/// When signed out, the score is kept in the score field and posted after login. For example,
	/// PostScore(500) while signed out stores 500, and DelayResponse later calls PostScore(500).
	/// </summary>
	public void PostScore (int Score)
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		if (!GoogleServiceManager.Instance.Authenticated) {
			Currentstatus = Status.ScorePost;
			score = Score;
			ShowAuthenticate ();
			return;
		}
		GoogleServiceManager.Instance.PostToLeaderboard (Score, googleLeaderBoardID);
	}

	/// <summary>
	/// Defers like the other actions when signed out. When signed in, it opens the plus-one dialog.
	/// </summary>
	public void showPlusOneDialog ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		if (!GoogleServiceManager.Instance.Authenticated) {
			Currentstatus = Status.googlePlus;
			ShowAuthenticate ();
			return;
		}

		// The diamond reward is granted once. After it is credited, SetGooglePlusPopup(1) records
		// it, so later calls open only the dialog.
		if (!GooglePlusPopUp.Instance.GetGooglePlusPopup ()) {
			DataManager.instance.setTotalLifeSavers (GooglePlusPopUp.Instance.TotalDiamonds);
			Updatemanager.instance.OnUpdateCoins ();
			GooglePlusPopUp.Instance.SetGooglePlusPopup (1);
		}
		GoogleServiceManager.Instance.showPlusOneDialog ("https://play.google.com/store/apps/details?id=com.GalmeLin.SuperDashRun");
	}

	/// <summary>
	/// Marks the achievement pending before the sign-in check, so an offline unlock is reported by
	/// ReportPendingAcheivementToServer at the next login.
	/// </summary>
	public void UnlockAchievement (MissionType missionType)
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		Debug.Log ("Mission Completed : " + missionType);
		// The key uses the mission's order number. For example, Out_Run maps to order 3 and writes
		// GoogleMissionAcheivement3 = 0.
		PlayerPrefs.SetInt (string.Format ("GoogleMissionAcheivement{0}", int.Parse (GetAcheivementID (missionType) [1])), 0);
		if (!GoogleServiceManager.Instance.Authenticated) {
			return;
		}
		ReportGoogleAcheivement (missionType);
	}

	/// <summary>
	/// Sends the ID and order from GetAcheivementID, which is evaluated twice, once for each
	/// element.
	/// </summary>
	void ReportGoogleAcheivement (MissionType missionType)
	{
		string ID = GetAcheivementID (missionType) [0];
		int Order = int.Parse (GetAcheivementID (missionType) [1]);
		GoogleServiceManager.Instance.UnlockAchievement (ID, Order);
	}

	/// <summary>
	/// Scans every index of googleAcheivementIDs and reports each one whose PlayerPrefs flag is 0.
	/// A missing key reads as -1, which means never earned.
	/// </summary>
	void ReportPendingAcheivementToServer ()
	{
		if (UIGameManager.Instance.IsAmazon) {
			return;
		}

		for (int i = 0; i < googleAcheivementIDs.Length; i++) {
			// Only 0 counts as pending. The index i is both the key suffix and the order passed to
			// UnlockAchievement.
			if (PlayerPrefs.GetInt (string.Format ("GoogleMissionAcheivement{0}", i), -1) == 0) {
				Debug.Log ("Google Mission Acheivement : " + acheivementID (i) + " " + i);
				GoogleServiceManager.Instance.UnlockAchievement (acheivementID (i), i);
			}
		}
	}

	/// <summary>
	/// Returns { achievement ID, order as text }, where the order indexes googleAcheivementIDs. The
	/// largest order used is 57, so the array needs at least 58 entries for every mission to
	/// resolve.
	/// </summary>
	string[] GetAcheivementID (MissionType missiontype)
	{
		switch (missiontype) {
		case MissionType.Got_Away :
			return new string[]{ acheivementID (0), "0" };
		case MissionType.Out_Run :
			return new string[]{ acheivementID (3), "3" };
		case MissionType.Running_Free :
			return new string[]{ acheivementID (14), "14" };
		case MissionType.LOL_I_got_Away :
			return new string[]{ acheivementID (19), "19" };
		case MissionType.Ready_Set_Go :
			return new string[]{ acheivementID (28), "28" };
		case MissionType.Awesome_Run :
			return new string[]{ acheivementID (43), "43" };
		case MissionType.Not_So_Bad :
			return new string[]{ acheivementID (2), "2" };
		case MissionType.Escaper :
			return new string[]{ acheivementID (5), "5" };
		case MissionType.I_See_U :
			return new string[]{ acheivementID (7), "7" };
		case MissionType.Quarter_Million_VIP :
			return new string[]{ acheivementID (16), "16" };
		case MissionType.Half_Million_VIP :
			return new string[]{ acheivementID (21), "21" };
		case MissionType.VIP_Club :
			return new string[]{ acheivementID (30), "30" };
		case MissionType.VIP_owner_Club :
			return new string[]{ acheivementID (33), "33" };
		case MissionType.Five_Million_Club :
			return new string[]{ acheivementID (34), "34" };
		case MissionType.Royalty_Crown_Club :
			return new string[]{ acheivementID (37), "37" };
		case MissionType.Loose_Change :
			return new string[]{ acheivementID (1), "1" };
		case MissionType.Savings_Account :
			return new string[]{ acheivementID (4), "4" };
		case MissionType.Pay_Day :
			return new string[]{ acheivementID (10), "10" };
		case MissionType.Bank_Deposit :
			return new string[]{ acheivementID (15), "15" };
		case MissionType.Bank_Roll :
			return new string[]{ acheivementID (18), "18" };
		case MissionType.Bag_Of_Coins :
			return new string[]{ acheivementID (24), "24" };
		case MissionType.Coin_Stash :
			return new string[]{ acheivementID (29), "29" };
		case MissionType.IRS_Collector :
			return new string[]{ acheivementID (32), "32" };
		case MissionType.Tax_Collector :
			return new string[]{ acheivementID (44), "44" };
		case MissionType.No_Funds :
			return new string[]{ acheivementID (6), "6" };
		case MissionType.Missing_Out :
			return new string[]{ acheivementID (8), "8" };
		case MissionType.Coin_Allergies :
			return new string[]{ acheivementID (13), "13" };
		case MissionType.Olympic_Runner :
			return new string[]{ acheivementID (27), "27" };
		case MissionType.Elusive_Running :
			return new string[]{ acheivementID (38), "38" };
		case MissionType.Cannot_Be_Caught :
			return new string[]{ acheivementID (41), "41" };
		case MissionType.Out_of_Sight :
			return new string[]{ acheivementID (42), "42" };
		case MissionType.Running_Rich :
			return new string[]{ acheivementID (31), "31" };
		case MissionType.Gold_Rush :
			return new string[]{ acheivementID (39), "39" };
		case MissionType.Retirement_Awaits :
			return new string[]{ acheivementID (40), "40" };
		case MissionType.Magnet_Grabber :
			return new string[]{ acheivementID (45), "45" };
		case MissionType.Hip_Hop :
			return new string[]{ acheivementID (50), "50" };
		case MissionType.Got_The_Hops :
			return new string[]{ acheivementID (51), "51" };
		case MissionType.Bunny_Rabbit :
			return new string[]{ acheivementID (53), "53" };
		case MissionType.Fly_Away :
			return new string[]{ acheivementID (48), "48" };
		case MissionType.No_Gravity :
			return new string[]{ acheivementID (52), "52" };
		case MissionType.Flying_High :
			return new string[]{ acheivementID (55), "55" };
		case MissionType.Scooter_Cruiser :
			return new string[]{ acheivementID (46), "46" };
		case MissionType.Cruising_The_Streets :
			return new string[]{ acheivementID (47), "47" };
		case MissionType.Blast_Off :
			return new string[]{ acheivementID (22), "22" };
		case MissionType.Ahead_of_the_Game :
			return new string[]{ acheivementID (36), "36" };
		case MissionType.Save_A_Life :
			return new string[]{ acheivementID (9), "9" };
		case MissionType.Life_Savers :
			return new string[]{ acheivementID (17), "17" };
		case MissionType.Living_Well :
			return new string[]{ acheivementID (35), "35" };
		case MissionType.Jumper :
			return new string[]{ acheivementID (54), "54" };
		case MissionType.Why_So_Serious :
			return new string[]{ acheivementID (57), "57" };
		case MissionType.Feeling_Breezy :
			return new string[]{ acheivementID (12), "12" };
		case MissionType.Heap_of_Coins :
			return new string[]{ acheivementID (56), "56" };
		case MissionType.Revive :
			return new string[]{ acheivementID (11), "11" };
		case MissionType.Double_Life_Support :
			return new string[]{ acheivementID (23), "23" };
		case MissionType.Cat_Living :
			return new string[]{ acheivementID (26), "26" };
		case MissionType.Dont_Trip :
			return new string[]{ acheivementID (20), "20" };
		case MissionType.Stop_Tripping :
			return new string[]{ acheivementID (25), "25" };
		}
		// A mission type not listed gets an empty array. Callers index [1], which throws
		// IndexOutOfRangeException for such a type.
		return new string[]{ };
	}

	/// <summary>
	/// Returns an empty string on Amazon builds. Otherwise it indexes googleAcheivementIDs
	/// directly, so an order past the array's end throws.
	/// </summary>
	string acheivementID (int Order)
	{
		if (UIGameManager.Instance.IsAmazon) {
			return string.Empty;
		}

		return googleAcheivementIDs [Order];
	}
}
