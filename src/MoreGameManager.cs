using UnityEngine;

public class MoreGameManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only reports an analytics screen name for the promoted game.
	/// </summary>
	void CandyFactory()
	{
		UIGameManager.Instance.GoogleAnalyticsScreenName("MoreGames.candy-factory-city-epic");

 
	}
}
