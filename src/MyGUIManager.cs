/*
 * Shows or hides the IntroVideo object on request. Awake publishes the instance.
 */
using UnityEngine;

public class MyGUIManager : MonoBehaviour
{
	public static MyGUIManager instance;

	public GameObject IntroVideo;

	void Awake()
	{
		instance = this;
	}

	public void SetIntroVideo(bool show)
	{
		IntroVideo.SetActive(show);
	}
}
