/*
 * Shows the wall and pop-up texts and starts the loading chain. Start asks LoadingManager to load,
 * and once OnLoadComplete fires, FacebookPopUp is initialised.
 */
using System.Collections;
using UnityEngine;

public class UIGameManager : MonoBehaviour
{
	public static UIGameManager Instance;

	public bool IsAndroid;
	public bool IsAmazon;
	public bool isAdsBuilt;

	public GameObject Wall;
	public tk2dTextMesh WallText;
	public GameObject PopUpObject;
	public tk2dTextMesh PopUpText;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		// Subscribing here, before Start calls LoadFiles, makes sure the handler is in place when
		// loading completes. OnDisable removes it so that re-enabling does not add it twice.
		LoadingManager.OnLoadComplete += HandleOnLoadComplete;
	}

	void OnDisable()
	{
		LoadingManager.OnLoadComplete -= HandleOnLoadComplete;
	}

	void Start()
	{
		LoadingManager.Instance.LoadFiles();
	}

	void HandleOnLoadComplete()
	{
		FacebookPopUp.Instance.Init();
	}

	public void ShowWall(string text)
	{
		WallText.text = text;
		Wall.SetActive(true);
	}

	public void ShowWall(string text, bool IsPopUp)
	{
		ShowWall(text);
	}

	public void ShowWall(string text, float seconds)
	{
		ShowWall(text);
		// If this object is deactivated before the delay ends, the coroutine stops and the wall
		// stays up.
		StartCoroutine(HideWallAfter(seconds));
	}

	IEnumerator HideWallAfter(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		HideWall();
	}

	public void HideWall()
	{
		Wall.SetActive(false);
	}

	public void PopUp(string text)
	{
		PopUpText.text = text;
		PopUpObject.SetActive(true);
	}

	public void GoogleAnalyticsScreenName(string name)
	{
		// The implicit bool test skips logging when no GoogleAnalytics instance exists.
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(name);
		}
	}
}
