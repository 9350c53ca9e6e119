// Stand-in for the Google Analytics plug-in: it records and logs each screen name.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public List<string> Screens = new List<string>();

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Screens.Add(title);
		Debug.Log("GoogleAnalytics: " + title);
	}
}
