/*
 * A play button that swaps its sprite while pressed. ToLoadLevel starts the play-button
 * animations, logs "PlayGame" and runs ToStartGame.
 */
using UnityEngine;
using System.Collections;

public class MenuCircle : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	
	void OnMouseDown()
	{
		GetComponent<tk2dSprite>().SetSprite("playbtn_activel");
		 
	}
	
	void OnMouseUp()
	{
		 
		GetComponent<tk2dSprite>().SetSprite("playbtn_normal");
	}
	
	
	void ToLoadLevel(){
		
		BgAnimation.instance.OnPlayButton ();
		FatherAnimation.instance.OnPlayButton ();
		CharactersAnimationStay.instance.OnPlayButton ();
		CharactersAnimation.instance.OnPlayButton ();
		StartCoroutine(ToStartGame());

		UIGameManager.Instance.GoogleAnalyticsScreenName("PlayGame");
	}
	
	/// <summary>
	/// Waits 0.9 seconds in total before hiding the character layout, starting the game and turning
	/// off the intro video.
	/// </summary>
	IEnumerator ToStartGame(){


		yield return new WaitForSeconds(0.8f);
		CharactersAnimation.instance.SetMyLayOut(false);

		yield return new WaitForSeconds(0.1f);
		
		GameManager.instance.startGame (false);
		 
		
		MyGUIManager.instance.SetIntroVideo (false);

	}
	



		

	
}
