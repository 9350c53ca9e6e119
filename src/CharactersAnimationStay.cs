/*
 * Plays the "CharactersAnimationStay" clip on its Animation when the play button fires.
 */
using UnityEngine;

public class CharactersAnimationStay : MonoBehaviour
{
	public static CharactersAnimationStay instance;

	void Awake()
	{
		instance = this;
	}

	public void OnPlayButton()
	{
		animation.Play("CharactersAnimationStay");
	}
}
