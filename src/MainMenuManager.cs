/*
 * Switches between the menu screens in Screens, keeping one active and tracking it in the static
 * Active. Awake hides every screen, shows screen 0 and fills the player title. LoadScreen decodes
 * a button name, swaps the active screen and reports a screen name to analytics through
 * UIGameManager. Screen 0 also refreshes the character portrait and title, and screen 9 opens the
 * store.
 */
using UnityEngine;
using System;

public class MainMenuManager : MonoBehaviour {

	public  static  MainMenuManager Instance;

	public tk2dTextMesh ScreenText;

	public tk2dTextMesh PlayerText;

	public GameObject[] Screens;
	
	public tk2dSprite MenuSprite;
	
	
	void  Awake()
	{
		Instance = this;

		// Every screen starts hidden, so only Screens[0] is shown after Awake.
		for(int i=0;i<Screens.Length;i++)
		{
			Screens [i].SetActive (false);
		}
		Instance.PlayerText.text=DataManager.instance.getCharacterTitle(DataManager.instance.getSelectedCharacter());
		Screens[0].SetActive(true);
		Active =Screens[0];

		GoogleAnalyticsScreenName (0);
	}

	void Start()
	{
		MenuSprite.SetSprite(StoreStaticData.Instance.getCharacterProfileImage(DataManager.instance.getSelectedCharacter()));
	}

	void Update () {
	
	}
	
	/// <summary>
	/// Set first in Awake, so LoadScreen must not run before that.
	/// </summary>
	static GameObject Active;

	public static void LoadScreen(string ScreenName)
	{

		// For example, "09Store" gives ID 9 and the title "Store". A name shorter than two
		// characters, or one whose first two characters are not digits, throws here.
		int ID = Int16.Parse( ScreenName.Substring(0,2));

		Instance.ScreenText.text= ScreenName.Substring(2);

		Active.SetActive(false);
		Instance.Screens[ID].SetActive(true);

		Active = Instance.Screens[ID];
			
		GoogleAnalyticsScreenName (ID);
		 

		if (ID == 0) {
			Instance.MenuSprite.SetSprite(StoreStaticData.Instance.getCharacterProfileImage(DataManager.instance.getSelectedCharacter()));
			Instance.PlayerText.text=DataManager.instance.getCharacterTitle(DataManager.instance.getSelectedCharacter());
				}
		if (ID == 9) {
			GameManager.instance.showStore(true);
				}


  


	}

	/// <summary>
	/// Only screen 0 plays an animation, the "Mainmenu" clip on the Animation of Screens[0].
	/// </summary>
	public void PlayAnimation(int ScreenNo)
	{
 

		string StringScreenNo =string.Empty;
 
		switch (ScreenNo) {
		case 0:  
			Screens[0].animation.Play("Mainmenu");  
			Debug.Log("Mainmenu");
			break;
		case 1:
			StringScreenNo="Assignmnet."+MissionManager.instance.GetAssignmentLevel  ();
			break;
		case 2:
			StringScreenNo="Bank";
			break;
		case 3:
			StringScreenNo="Credits";
			break;
		case 4:
			StringScreenNo="Earn Freebies";
			break;
		case 5:
			StringScreenNo="LeaderBorad";
			break;
		case 6:
			StringScreenNo="More Games";
			break;
		case 7:
			StringScreenNo="Profile";
			break;
		case 8:
			StringScreenNo="Setting";
			break;
		case 9:
			StringScreenNo="Store";
			break;
		case 10:
			StringScreenNo="Change Player";
			break;
		case 11:
			StringScreenNo="Challenger";
			break;
		default:
			break;
			
		}
		
	}

	/// <summary>
	/// Maps a screen index to its analytics name; an index outside 0 to 11 sends an empty string.
	/// </summary>
	public static void GoogleAnalyticsScreenName(int ScreenNo)
	{
		string StringScreenNo =string.Empty;
		  
		switch (ScreenNo) {
		case 0:

			StringScreenNo="Main Menu";
			break;
		case 1:
			// Adds the current assignment level, for example "Assignmnet.3".
			StringScreenNo="Assignmnet."+MissionManager.instance.GetAssignmentLevel  ();
			break;
		case 2:
			StringScreenNo="Bank";
			break;
		case 3:
			StringScreenNo="Credits";
			break;
		case 4:
			StringScreenNo="Earn Freebies";
			break;
		case 5:
			StringScreenNo="LeaderBorad";
			break;
		case 6:
			StringScreenNo="More Games";
			break;
		case 7:
			StringScreenNo="Profile";
			break;
		case 8:
			StringScreenNo="Setting";
			break;
		case 9:
			StringScreenNo="Store";
			break;
		case 10:
			StringScreenNo="Change Player";
			break;
		case 11:
			StringScreenNo="Challenger";
			break;
		default:
			break; 
		}
		UIGameManager.Instance.GoogleAnalyticsScreenName(StringScreenNo);
		
	}


}
