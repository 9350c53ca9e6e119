/*
 * Checks the game-service and Facebook flows: sign-in, scores, achievements, the plus-one reward
 * and the Facebook reminder pop-up. Results are read from the service's recorded state, the text
 * meshes and the captured log.
 */
using System;
using UnityEngine;
using Xunit;

public class ServicesTests : SceneTest
{
	const string Board = "leaderboard_high_score";

	/// <summary>
	/// FailLogin is set before activation so the sign-in at load fails, then cleared so any later
	/// sign-in succeeds.
	/// </summary>
	static void LoadSignedOut()
	{
		Load(5f, root => Get<GoogleServiceManager>("GoogleServiceManager").FailLogin = true);
		GoogleServiceManager.Instance.FailLogin = false;
	}

	[Fact]
	public void AFailedSignInShowsLoginFailedAndALaterSignInHidesItsWall()
	{
		LoadSignedOut();
		Assert.False(GoogleServiceManager.Instance.Authenticated);
		Assert.Equal("Login Failed...", Text("PopUp"));
		GameServicesManager.Instance.ShowAuthenticate();
		Assert.Equal("Connecting...", Text("Wall"));
		Assert.True(GoogleServiceManager.Instance.Authenticated);
		// The wall shown for "Connecting..." is expected to be gone after 1.1 s.
		Host.Run(1.1f);
		Assert.False(Shown("Wall"));
	}

	[Fact]
	public void TheBoardsShowThePostedScoreAndTheUnlockedAchievements()
	{
		PlayerPrefs.SetInt("HighScore", 300);
		Load();
		// With a stored best of 300, posting 700 and then 500 must leave 700 on the board.
		GameServicesManager.Instance.PostScore(700);
		GameServicesManager.Instance.PostScore(500);
		GameServicesManager.Instance.UnlockAchievement(MissionType.Out_Run);
		GameServicesManager.Instance.ShowLeaderBoard();
		GameServicesManager.Instance.ShowLeaderBoard(Board);
		GameServicesManager.Instance.ShowAcheivementBoard();
		Assert.Contains("Leaderboards: " + Board + " 700", Log.ToString());
		Assert.Contains("Leaderboard " + Board + ": 700", Log.ToString());
		Assert.Contains("Achievements: achievement_3", Log.ToString());
	}

	[Fact]
	public void AScoreAskedWhileSignedOutIsPostedAfterSignIn()
	{
		LoadSignedOut();
		GameServicesManager.Instance.PostScore(900);
		// The score asked for while signed out is expected on the board once 1.1 s have passed.
		Host.Run(1.1f);
		Assert.Equal(900, GoogleServiceManager.Instance.Scores[Board]);
	}

	[Fact]
	public void ABoardAskedWhileSignedOutIsShownAfterSignIn()
	{
		LoadSignedOut();
		GameServicesManager.Instance.ShowAcheivementBoard();
		Host.Run(1.1f);
		Assert.Contains("Achievements:", Log.ToString());
	}

	[Fact]
	public void ThePlusOneRewardIsPaidOnce()
	{
		Load();
		GameServicesManager.Instance.showPlusOneDialog();
		// A second call must not add more, so there are five life savers after both.
		GameServicesManager.Instance.showPlusOneDialog();
		Assert.Equal(5, DataManager.instance.getTotalLifeSavers());
		Assert.Equal("5", Text("LifeSavers"));
		Assert.Contains("+1 https://play.google.com", Log.ToString());
	}

	[Fact]
	public void AnAchievementUnlockedWhileSignedOutIsReportedAtTheNextSignIn()
	{
		LoadSignedOut();
		GameServicesManager.Instance.UnlockAchievement(MissionType.Out_Run);
		// Nothing is reported while signed out; the next sign-in must report achievement_3.
		Assert.Empty(GoogleServiceManager.Instance.Achievements);
		GameServicesManager.Instance.ShowAuthenticate();
		Assert.Equal(new[] { "achievement_3" }, GoogleServiceManager.Instance.Achievements);
	}

	[Theory]
	[InlineData("OnConnectClick", false)]
	[InlineData("OnConnectClick", true)]
	[InlineData("OnCancelClick", false)]
	public void TheFacebookReminderHidesOnConnectCancelOrAFailedLogin(string tap, bool fail)
	{
		// A reminder day three days back is due, so the pop-up and its wall show at load.
		PlayerPrefs.SetInt("RemindDaysFacebook", DateTime.Today.Day - 3);
		FB.FailLogin = fail;
		Load();
		Assert.True(Shown("FacebookReminder"));
		Assert.True(Shown("Wall"));
		Scene.Find("FacebookPopUp").SendMessage(tap);
		Assert.False(Shown("FacebookReminder"));
		Assert.False(Shown("Wall"));
		// Only a connect whose login does not fail leaves Facebook logged in.
		Assert.Equal(tap == "OnConnectClick" && !fail, FB.IsLoggedIn);
	}

	[Fact]
	public void TheFacebookReminderWaitsForItsDay()
	{
		// A day still ahead keeps the reminder hidden, and a connect must not change the stored
		// day.
		PlayerPrefs.SetInt("RemindDaysFacebook", DateTime.Today.Day + 1);
		Load();
		Assert.False(Shown("FacebookReminder"));
		FacebookPopUp.Instance.OnConnectClick();
		Assert.Equal(DateTime.Today.Day + 1, PlayerPrefs.GetInt("RemindDaysFacebook"));
	}

	[Fact]
	public void LoadingAsksFacebookForTheScoreAndPictureWhenLoggedIn()
	{
		// Facebook is logged in before load, so the start-up graph requests for scores and picture
		// are expected in the log.
		FB.IsLoggedIn = true;
		Load();
		Assert.Contains("FB.API /app/scores", Log.ToString());
		Assert.Contains("FB.API /me/picture", Log.ToString());
	}
}
