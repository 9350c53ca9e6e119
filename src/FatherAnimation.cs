/*
 * Plays the "FatherAnimation" clip on its Animation when the play button fires.
 */
using UnityEngine;

public class FatherAnimation : MonoBehaviour
{
	public static FatherAnimation instance;

	void Awake()
	{
		instance = this;
	}

	public void OnPlayButton()
	{
		animation.Play("FatherAnimation");
	}
}
