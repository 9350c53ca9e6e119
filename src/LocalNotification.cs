/*
 * Schedules a reminder by calling static methods on the Android Java class named in Androidpath,
 * which Awake copies into the static path so the static methods can use it. On Start, if today is
 * flagged as visited, SetAlaram cancels and re-adds the native alarm and then clears the flag.
 * CancelAlarm sets the flag and cancels the alarm only when the challenge order is above zero, the
 * challenge day has passed and the flag is clear; otherwise it clears the flag.
 */
using UnityEngine;

public class LocalNotification : MonoBehaviour {


	public static LocalNotification Instance;
	 
	public string Androidpath= "com.GalmeLin.SuperDashRun.MainActivity";
	private static string path= "com.GalmeLin.SuperDashRun.MainActivity";
 
void Awake () {
	Instance = this;

		path = Androidpath;
 
	}
	
	// Use this for initialization
	void Start () {
 
        if (DailyChallengeStaticData.Instance.GetTodayVisited())
        {
            SetAlaram();
        } 
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void SetAlaram()
    {
        path = Androidpath;

        // Cancels any existing native alarm before adding a new one.
        CancelAlarmNative();
        AddAlarmNative();

        DailyChallengeStaticData.Instance.SetTodayVisited(0);
    }

    public void CancelAlarm()
    {
        // All three conditions must hold, so a second call on the same day takes the else branch,
        // because the flag is already set.
        if (DailyChallengeStaticData.Instance.GetDailyCurrentChallengeOrder()>0 && DailyChallengeStaticData.Instance.IsDailyChallengeDayPassed()
            && DailyChallengeStaticData.Instance.GetTodayVisited() == false)
        {
            DailyChallengeStaticData.Instance.SetTodayVisited(1);

            CancelAlarmNative();
        }
        else
        {
            DailyChallengeStaticData.Instance.SetTodayVisited(0);
        }
    }

 
	public static void AddAlarmNative()
	{
		Debug.Log("SetAlarm");
		AndroidJavaClass plugin = new AndroidJavaClass(path);
		plugin.CallStatic("setAlarm");  
	}

	public static void CancelAlarmNative()
	{ 	
		Debug.Log("CancelAlarm");
		AndroidJavaClass plugin = new AndroidJavaClass(path);
		plugin.CallStatic("cancelAlarm");
	}

    public static void TestAlarmNative()
    {
        Debug.Log("TestsetAlarm");
        AndroidJavaClass plugin = new AndroidJavaClass(path);
        plugin.CallStatic("TestsetAlarm");  

    }
}
