/*
 * One bank row. A setter fills it from BankStaticData and records its Order and whether it sells
 * life savers, and OnBuyClick then passes that order to BankManager's coin or life-saver handler.
 */
using UnityEngine;

public class BankbtnProperties : MonoBehaviour
{
	public tk2dTextMesh Title;
	public tk2dTextMesh Amount;
	public GameObject BuyBtn;
	public int Order;
	public bool IsLifeSaver;

	public void SetAdsRestore(int order)
	{
		Order = order;
		Title.text = BankStaticData.Instance.getCoinTitle(order);
		// Order 0 tests ad removal and any other order tests double coins. Once the item is owned,
		// its Buy button is hidden.
		if (order == 0 ? BankStaticData.Instance.getAds() : BankStaticData.Instance.getDoubleCoins())
		{
			HideBuy();
		}
	}

	public void SetDetailsCoin(int order)
	{
		Order = order;
		Title.text = BankStaticData.Instance.getCoinTitle(order);
		Amount.text = BankStaticData.Instance.Coins[order].ToString();
	}

	public void SetDetailsLifeSaver(int order)
	{
		Order = order;
		IsLifeSaver = true;
		Title.text = BankStaticData.Instance.LifeSaverTitles[order];
		Amount.text = BankStaticData.Instance.LifeSavers[order].ToString();
	}

	public void HideBuy()
	{
		BuyBtn.SetActive(false);
	}

	public void OnBuyClick()
	{
		if (IsLifeSaver)
		{
			BankManager.Instance.OnBuyClickLifeSaver(Order);
		}
		else
		{
			BankManager.Instance.OnBuyClickCoin(Order);
		}
	}
}
