/*
 * Plays its clip when the play button fires and shows or hides the LayOut object. Awake publishes
 * the instance.
 */
using UnityEngine;

public class CharactersAnimation : MonoBehaviour
{
	public static CharactersAnimation instance;

	public GameObject LayOut;

	void Awake()
	{
		instance = this;
	}

	public void OnPlayButton()
	{
		animation.Play("CharactersAnimation");
	}

	public void SetMyLayOut(bool show)
	{
		LayOut.SetActive(show);
	}
}
