/*
 * Plays the "BgAnimation" clip on this object's Animation when the play button fires.
 */
using UnityEngine;

public class BgAnimation : MonoBehaviour
{
	public static BgAnimation instance;

	void Awake()
	{
		instance = this;
	}

	public void OnPlayButton()
	{
		animation.Play("BgAnimation");
	}
}
