/*
 * Checks the Android plug-in calls made by LocalNotification and the Apptentive object. They are
 * read back from AndroidJavaClass.Calls, which records each static call as class.method(args).
 */
using UnityEngine;
using Xunit;

public class DeviceTests : SceneTest
{
	[Fact]
	public void StartSetsTheAlarmAgainWhenTodayIsVisited()
	{
		PlayerPrefs.SetInt("TodayVisited", 1);
		Load(0.1f);
		// On a load with TodayVisited set, the alarm is expected to be cancelled and set again,
		// and the visited flag cleared.
		string plugin = LocalNotification.Instance.Androidpath + ".";
		Assert.Equal(new[] { plugin + "cancelAlarm()", plugin + "setAlarm()" }, AndroidJavaClass.Calls);
		Assert.False(DailyChallengeStaticData.Instance.GetTodayVisited());
	}

	[Theory]
	[InlineData(1, 20000101, 0, true)]
	[InlineData(0, 20000101, 0, false)]
	[InlineData(1, 99991231, 0, false)]
	[InlineData(1, 20000101, 1, false)]
	public void CancelAlarmMarksTodayOnlyWhenAChallengeDayHasPassedUnmarked(int order, int day, int visited, bool cancels)
	{
		// In the first row, a started challenge whose day 20000101 has passed unmarked gets
		// cancelled. Order 0, a far-future day or an already visited today each leave the flag
		// alone and make no plug-in call.
		PlayerPrefs.SetInt("DailyCurrentChallengeOrder", order);
		PlayerPrefs.SetInt("DailyChallengeDay", day);
		Load(0.1f);
		PlayerPrefs.SetInt("TodayVisited", visited);
		// The list is cleared after loading so only CancelAlarm's own calls are counted.
		AndroidJavaClass.Calls.Clear();
		LocalNotification.Instance.CancelAlarm();
		Assert.Equal(cancels, DailyChallengeStaticData.Instance.GetTodayVisited());
		Assert.Equal(cancels ? 1 : 0, AndroidJavaClass.Calls.Count);
	}

	[Fact]
	public void TheTestAlarmCallsThePlugin()
	{
		Load(0.1f);
		Scene.Find("LocalNotification").SendMessage("TestAlarmNative");
		Assert.Equal(new[] { LocalNotification.Instance.Androidpath + ".TestsetAlarm()" }, AndroidJavaClass.Calls);
	}

	[Fact]
	public void ApptentiveCallsItsPluginWithTheActivity()
	{
		Load(0.1f);
		GameObject apptentive = Scene.Find("Apptentive");
		apptentive.SendMessage("Init");
		apptentive.SendMessage("ShowFeedback");
		apptentive.SendMessage("ShowSurvey");
		apptentive.SendMessage("ShowRating", "launch");
		// The activity argument prints as the class and field name given to GetStatic.
		string activity = "(com.unity3d.player.UnityPlayer.currentActivity";
		string plugin = "com.apptentive.plugin.ApptentivePlugin.";
		Assert.Equal(new[] { plugin + "init" + activity + ")", plugin + "showMessageCenter" + activity + ")", plugin + "showSurvey" + activity + ")", plugin + "showRating" + activity + ", launch)" }, AndroidJavaClass.Calls);
	}
}
