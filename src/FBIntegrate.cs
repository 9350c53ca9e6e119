/*
 * Wraps the FB SDK calls and turns each callback into a static event. Each event fires only if
 * something has subscribed to it.
 */
using System;
using UnityEngine;

public class FBIntegrate : MonoBehaviour
{
	public static FBIntegrate Instance;
	public static event Action OnInitComplete;
	public static event Action OnFBLoggedIn;
	public static event Action<string> OnFBLoginFailed;
	public static event Action OnGetAppScore;
	public static event Action OnProfilePicsCall;

	void Awake()
	{
		Instance = this;
	}

	public void InIt()
	{
		FB.Init(() => OnInitComplete?.Invoke());
	}

	public void Login()
	{
		// A null error means the login succeeded. Any other value is passed on to OnFBLoginFailed.
		FB.Login("email,publish_actions", error =>
		{
			if (error == null)
			{
				OnFBLoggedIn?.Invoke();
			}
			else
			{
				OnFBLoginFailed?.Invoke(error);
			}
		});
	}

	public void GetAppScore()
	{
		FB.API("/app/scores", result => OnGetAppScore?.Invoke());
	}

	public void getProfileImage()
	{
		FB.API("/me/picture", result => OnProfilePicsCall?.Invoke());
	}
}
