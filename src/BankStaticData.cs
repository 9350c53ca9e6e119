/*
 * Holds the bank's fixed offer lists and two purchase flags kept in PlayerPrefs. Awake publishes
 * the Instance that bank rows read from.
 */
using UnityEngine;

public class BankStaticData : MonoBehaviour
{
	public static BankStaticData Instance;

	/// <summary>
	/// Index-aligned with CoinTitles. Orders 0 and 1 are the ad-removal and double-coin items,
	/// which carry no coins; order 3, for example, is "Lump of Coins" for 12000.
	/// </summary>
	public int[] Coins = { 0, 0, 5000, 12000, 30000, 75000, 200000, 500000, 1500000 };
	public string[] CoinTitles = { "Remove Ads", "Double Coins", "Heap of Coins", "Lump of Coins", "Pile of Coins", "Sack of Coins", "Bin of Coins", "Chest of Coins", "Vault of Coins" };
	public int[] LifeSavers = { 1, 5, 12, 30 };
	public string[] LifeSaverTitles = { "Spare Me", "Stack of Life Savers", "Pile of Life Savers", "Sack of Life Savers" };

	void Awake()
	{
		Instance = this;
	}

	public int getCoinsCount()
	{
		return Coins.Length;
	}

	public int getLifeSaverCount()
	{
		return LifeSavers.Length;
	}

	public string getCoinTitle(int order)
	{
		return CoinTitles[order];
	}

	public bool getAds()
	{
		// An unset key reads as 0, so this is false until setAds stores 1. Nothing here sets it
		// back.
		return PlayerPrefs.GetInt("velnotia_ads_removed") == 1;
	}

	public void setAds()
	{
		PlayerPrefs.SetInt("velnotia_ads_removed", 1);
	}

	public bool getDoubleCoins()
	{
		return PlayerPrefs.GetInt("DoubleCoins") == 1;
	}

	public void setDoubleCoins()
	{
		PlayerPrefs.SetInt("DoubleCoins", 1);
	}
}
