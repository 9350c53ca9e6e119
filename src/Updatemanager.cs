/*
 * Copies the coin and life-saver totals from DataManager into the two text meshes. OnUpdateCoins
 * refreshes both.
 */
using UnityEngine;

public class Updatemanager : MonoBehaviour
{
	public static Updatemanager instance;

	public tk2dTextMesh CoinsText;
	public tk2dTextMesh LifeSaversText;

	void Awake()
	{
		instance = this;
	}

	public void OnUpdateBank()
	{
		CoinsText.text = DataManager.instance.getTotalCoins().ToString();
		LifeSaversText.text = DataManager.instance.getTotalLifeSavers().ToString();
	}

	public void OnUpdateCoins()
	{
		OnUpdateBank();
	}
}
