// Stand-ins for the Facebook SDK (FB) and the Twitter plug-in (TwitterManager). Facebook signs in
// unless a test sets FailLogin; a graph request answers with no data.
using System;
using UnityEngine;

public static class FB
{
	public static bool IsLoggedIn;
	public static bool FailLogin;

	public static void Init(Action onInitComplete)
	{
		onInitComplete();
	}

	public static void Login(string scope, Action<string> onLogin)
	{
		IsLoggedIn = !FailLogin;
		onLogin(IsLoggedIn ? null : "Login cancelled");
	}

	public static void API(string query, Action<string> onResult)
	{
		Debug.Log("FB.API " + query);
		onResult(string.Empty);
	}
}

public static class TwitterManager
{
	public static event Action<string> IsUserlogin;

	public static void init(string consumerKey, string consumerSecret)
	{
		IsUserlogin?.Invoke("No user logged in");
	}
}
