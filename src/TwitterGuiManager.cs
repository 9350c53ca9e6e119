/*
 * Passes its two configured strings to TwitterManager.init when Init is called. Awake publishes
 * the instance.
 */
using UnityEngine;

public class TwitterGuiManager : MonoBehaviour
{
	public static TwitterGuiManager Instance;

	public string ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	public string ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

	void Awake()
	{
		Instance = this;
	}

	public void Init()
	{
		TwitterManager.init(ConsumerKey, ConsumerSecret);
	}
}
