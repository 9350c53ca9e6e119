/*
 * A menu button whose GameObject name, a two-digit screen index followed by a title, drives
 * MainMenuManager.LoadScreen.
 */
using UnityEngine;

public class MainMenuBtnProperties : MonoBehaviour {

	public bool IsNotification;
	public string NotificationValue="0";

	void Start()
	{	
		// Packs the flag and text into one object array, which NotificationScript.SetNotification
		// unpacks by position.
		BroadcastMessage("SetNotification", new object[]{IsNotification,NotificationValue},SendMessageOptions.DontRequireReceiver);
 
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void LoadScreen()
	{
		MainMenuManager.LoadScreen(name);
	}

	 
}
