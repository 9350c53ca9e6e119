using UnityEngine;

/// <summary>
/// Static bridge to the Apptentive Android plugin. Each call looks up the current Unity activity
/// and calls a static method on the Java class named by Path.
/// </summary>
public class Apptentive : MonoBehaviour
{
	public static string Path = "com.apptentive.plugin.ApptentivePlugin";
	public static string KeyApptentive = "YOUR_APPTENTIVE_API_KEY";

	/// <summary>
	/// Works only in an Android player, because it goes through AndroidJavaClass. The activity is
	/// passed to the plugin as its context.
	/// </summary>
	public static void Init()
	{
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		//An instance of the Activity that started this whole process
		AndroidJavaObject CurrentActivity = jClass.GetStatic<AndroidJavaObject>("currentActivity");

		//Reference to the plug-in (JAR) to use
		AndroidJavaClass PluginInstance = new AndroidJavaClass(Apptentive.Path);

		//Initialize the plug-in by calling its 'init' method and passing the Context object
		PluginInstance.CallStatic("init", CurrentActivity);
	}

	public static void ShowSurvey()
	{
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject CurrentActivity = jClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass PluginInstance = new AndroidJavaClass(Path);
		PluginInstance.CallStatic("showSurvey", CurrentActivity);
	}

	/// <summary>
	/// The activity is fetched again on every call rather than kept from Init.
	/// </summary>
	public static void ShowFeedback()
	{
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		//An instance of the Activity that started this whole process
		AndroidJavaObject CurrentActivity = jClass.GetStatic<AndroidJavaObject>("currentActivity");

		//Reference to the plug-in (JAR) to use
		AndroidJavaClass PluginInstance = new AndroidJavaClass(Path);

		//Open the message center by calling its 'showMessageCenter' method and passing the Context object
		PluginInstance.CallStatic("showMessageCenter", CurrentActivity);
	}
	string RatingTag = string.Empty;
	public static void ShowRating(string RatingTag)
	{
		AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject CurrentActivity = jClass.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass PluginInstance = new AndroidJavaClass(Path);
		PluginInstance.CallStatic("showRating", CurrentActivity, RatingTag);
	}

	void OnReceiveAd()
	{
		Debug.Log("OnReceiveFeedback");
	}
}
