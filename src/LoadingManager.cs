/*
 * Drives the startup loading screen. LoadFiles blanks the title and starts DelayText, which grows
 * the load bar in four steps one second apart and starts the FBIntegrate, BankIntializer,
 * TwitterGuiManager and GameServicesManager initializers along the way. It then hides the wall,
 * raises OnLoadComplete and deactivates this object. While enabled, the component listens to
 * events from those services, and each handler returns at once after IsLoaded is set.
 */
using UnityEngine;
using System.Collections;
using System;

#pragma warning disable

public class LoadingManager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so other scripts can reach the last awakened loader.
	/// </summary>
	public static LoadingManager Instance;
	/// <summary>
	/// Raised once, at the end of the load sequence in OnFailedToEnd.
	/// </summary>
	public static event  System.Action OnLoadComplete;

	public tk2dTextMesh Title;
	public GameObject loadBar;

	/// <summary>
	/// Set only after OnLoadComplete fires, so callbacks that arrive later do nothing.
	/// </summary>
	bool IsLoaded;

	float timer;
	public string path = "com.GalmeLin.SuperDashRun.MainActivity";

 
 

	// INTERNAL DATA
	float StopTimer = 7;


	string str = "Fun At Your FingerTips";

	
	void Awake () {
		Instance = this;
	}
	
	void Update () {
		
	}

	void OnEnable(){
 

		// These subscriptions are paired with removals in OnDisable, so no handlers stay attached
		// once OnFailedToEnd deactivates the object.
		FBIntegrate.OnInitComplete += HandleOnInitComplete;
 
		TwitterManager.IsUserlogin += HandleIsUserlogin;
 
		BankIntializer.OnbankIntialize += HandleOnbankIntialize;
 
			
		FBIntegrate.OnGetAppScore +=HandleOnGetAppScore;
      

		FBIntegrate.OnProfilePicsCall += HandleOnProfilePicsCall;
 
	}

	void OnDisable(){
		FBIntegrate.OnInitComplete -= HandleOnInitComplete;
		TwitterManager.IsUserlogin -= HandleIsUserlogin;
		BankIntializer.OnbankIntialize -= HandleOnbankIntialize;
		FBIntegrate.OnGetAppScore -= HandleOnGetAppScore;
		FBIntegrate.OnProfilePicsCall -= HandleOnProfilePicsCall;
	}

 

	public void LoadFiles(){
		
		ShowLoadingTitleAnimation();
		
	}
	
	public void ShowLoadingTitleAnimation(){

		
		// Keeps the title text in str before the visible text is cleared.
		str=Title.text;
		
		Title.text=string.Empty;
		
		StartCoroutine("DelayText");
	}

	
	IEnumerator DelayText()
	{
 
		// The four increments add 0.3 + 0.3 + 0.3 + 0.1 = 1.0 to the bar's x scale over about four
		// seconds.
		loadBar.transform.localScale += new Vector3(0.3f,0,0);
		yield return new WaitForSeconds(1);

		// The service initializers start only after the first one-second wait.
		FBIntegrate.Instance.InIt();
		BankIntializer.Instance.Init();
		TwitterGuiManager.Instance.Init();
		
		loadBar.transform.localScale += new Vector3(0.3f,0,0);
		yield return new WaitForSeconds(1);
		 
		loadBar.transform.localScale += new Vector3(0.3f,0,0);
		GameServicesManager.Instance.Init();
		yield return new WaitForSeconds(1);
		 
		loadBar.transform.localScale += new Vector3(0.1f,0,0);
		 
		yield return new WaitForSeconds(1);

		OnFailedToEnd();
	}

	void PushioInit()
	{
		// Calls the static Java method Init on the Android class named by path.
		AndroidJavaClass ajc = new AndroidJavaClass (path);
		ajc.CallStatic ("Init");
	}

	void ParsePush()
	{
		Debug.Log ("Area730Push: Parse Push()");
		AndroidJavaClass ajc = new AndroidJavaClass (path);
		ajc.CallStatic ("InitParsePush",
			"YOUR_PARSE_APPLICATION_ID",
			"YOUR_PARSE_CLIENT_KEY");
	}
 


	void HandleOnInitComplete ()
	{
		if (IsLoaded) {
				return ;
			}
  
			// Score and profile image are requested only when the user is already logged in.
			if (FB.IsLoggedIn) {
					FBIntegrate.Instance.GetAppScore (); 
				FBIntegrate.Instance.getProfileImage ();
		} 
	  
	}
 
   
	void HandleOnGetAppScore ()
	{
		if (IsLoaded) {
				return;
			} 
			 
		   

	}

	void HandleOnProfilePicsCall()
	{
		if (IsLoaded) {
				return;
			} 
		     
	}

	void HandleOnbankIntialize ()
	{
		if (IsLoaded) {
				return;
			} 
		     
	}

	void HandleIsUserlogin (string error)
	{
		if (IsLoaded) {
				return;
			} 
		  
	}

 

	void HandleFailedToReceiveAd (string obj)
	{
			if (IsLoaded) {
				return;
			} 
		 

	}

	void HandleReceivedAd ()
	{
		if (IsLoaded) {
				return;
			} 
	    

 

	}
 
 
	/// <summary>
	/// This is the normal end of DelayText: hide the wall, notify listeners, mark the load done and
	/// turn the loader off.
	/// </summary>
	void OnFailedToEnd()
	{ 	

		UIGameManager.Instance.HideWall();
 

		OnLoadComplete ();
		IsLoaded = true;

		gameObject.SetActive(false);
	}

 
 

	
	
}
