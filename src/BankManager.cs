/*
 * Runs the in-app purchase bank. It builds buy buttons from the catalog counts, starts OpenIAB
 * purchases for coin and life-saver products, and credits the player when the store reports
 * success. A click records the pending category (CoinLifesaverOrder) and index (CurrentOrder),
 * shows a blocking wall and requests the product. The succeeded handler rebuilds the expected SKU
 * from that pending state and credits only on a match. Store listeners are attached in OnEnable
 * and detached in OnDisable. The success, mismatch and failure paths each reset CurrentOrder and
 * hide the wall.
 */
using System;
using UnityEngine;

public class BankManager : MonoBehaviour
{
	public static BankManager Instance;

	public BankbtnProperties[] CoinsItems;

	public BankbtnProperties[] LifeSaverItems;

	public GameObject Buy;

	public GameObject BuyRestore;

	public GameObject BuyLifeSaver;

	/// <summary>
	/// Vertical local position for the next created button; each new row lowers it by 2. With nine
	/// coin rows from index 0, coins take 3 down to -13 and the first life saver sits at -15.
	/// </summary>
	public int InitialY = 3;

	private DataManager dataManager;

	private BankStaticData bankStaticData;

	private BankIntializer bankIntializer;

	/// <summary>
	/// Index of the product being bought within its category; reset to 0 once the store answers.
	/// </summary>
	private int CurrentOrder;

	/// <summary>
	/// 0 for a pending coin product, 1 for a life saver; selects the SKU table in GetPendingSku and
	/// the crediting branch in purchaseSucceededEvent.
	/// </summary>
	private int CoinLifesaverOrder;

	private bool IsURL;

	private void OnApplicationPause(bool pauseStatus)
	{
		// The flag is cleared along with hiding the wall, so the next pause does not hide it
		// again.
		if (pauseStatus && IsURL)
		{
			UIGameManager.Instance.HideWall();
			IsURL = false;
		}
	}

	private void OnEnable()
	{
		Debug.Log("Velnotia: MAngManager: adding main listeners");
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		OpenIABEventManager.restoreSucceededEvent += HandlerestoreSucceededEvent;
		OpenIABEventManager.restoreFailedEvent += HandlerestoreFailedEvent;
		OpenIABEventManager.transactionRestoredEvent += HandletransactionRestoredEvent;
	}

	private void OnDisable()
	{
		Debug.Log("Velnotia: MAngManager: removing main listeners");
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
		OpenIABEventManager.restoreSucceededEvent -= HandlerestoreSucceededEvent;
		OpenIABEventManager.restoreFailedEvent -= HandlerestoreFailedEvent;
		OpenIABEventManager.transactionRestoredEvent -= HandletransactionRestoredEvent;
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		Updatemanager.instance.OnUpdateBank();
		bankIntializer = BankIntializer.Instance;
		bankStaticData = BankStaticData.Instance;
		dataManager = DataManager.instance;
		// Fresh arrays hold only nulls, so the null checks in SetCoinsItems and SetLifeSaverItems
		// create every row.
		CoinsItems = new BankbtnProperties[bankStaticData.getCoinsCount()];
		LifeSaverItems = new BankbtnProperties[bankStaticData.getLifeSaverCount()];
		SetCoinsItems();
		SetLifeSaverItems();
	}

	public void OnRestoreClick()
	{
		UIGameManager.Instance.ShowWall("Restoring InApps");
		OnePF.OpenIAB.restoreTransactions();
	}

	public void OnBuyClickCoin(int Order)
	{
		// Without billing ready, the click only asks for billing setup and returns, so the user
		// must click again; no pending state is recorded.
		if (!BankIntializer.Instance.IsBillingReady)
		{
			BankIntializer.Instance.MakeBillingReady(true);
			return;
		}
		Debug.Log("OnBuyClickCoin");
		// Pending state must be written before the purchase request, because
		// purchaseSucceededEvent reads it to know what was bought.
		CoinLifesaverOrder = 0;
		CurrentOrder = Order;
		GoogleAnalyticsScreenName();
		UIGameManager.Instance.ShowWall(bankIntializer.AndroidURL);
		CallPurchaseCoin(Order);
		Debug.Log("OnBuyClickCoin " + Order);
	}

	private void CallPurchaseCoin(int Order)
	{
		OnePF.OpenIAB.queryInventory();
		bankIntializer = BankIntializer.Instance;
		// Order-to-SKU mapping must match the coin branch of GetPendingSku; an index outside 0–8
		// requests nothing.
		switch (Order)
		{
		case 0:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_Nopopad, string.Empty);
			break;
		case 1:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_doublecoin, string.Empty);
			break;
		case 2:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_heapofcoin, string.Empty);
			break;
		case 3:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_lumpofcoin, string.Empty);
			break;
		case 4:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_pileofcoin, string.Empty);
			break;
		case 5:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_sackofcoin, string.Empty);
			break;
		case 6:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_binofcoin, string.Empty);
			break;
		case 7:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_chestofcoin, string.Empty);
			break;
		case 8:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_vaultofcoin, string.Empty);
			break;
		}
	}

	public void OnBuyClickLifeSaver(int Order)
	{
		if (!BankIntializer.Instance.IsBillingReady)
		{
			BankIntializer.Instance.MakeBillingReady(true);
			return;
		}
		CoinLifesaverOrder = 1;
		CurrentOrder = Order;
		CallPurchaseLifesaver(Order);
		UIGameManager.Instance.ShowWall(bankIntializer.AndroidURL);
	}

	private void CallPurchaseLifesaver(int Order)
	{
		bankIntializer = BankIntializer.Instance;
		// Indices 0–3, matching the life-saver branch of GetPendingSku.
		switch (Order)
		{
		case 0:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_spareme, string.Empty);
			break;
		case 1:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_stackoflifesavers, string.Empty);
			break;
		case 2:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_pileoflifesavers, string.Empty);
			break;
		case 3:
			OnePF.OpenIAB.purchaseProduct(bankIntializer.SKU_sackoflifesavers, string.Empty);
			break;
		}
	}

	public void SuccesfulPurchaseBankCoins(int Order)
	{
		// Orders 0 and 1 are one-time unlocks that set a flag and hide their buy button. Every
		// order, these included, still adds bankStaticData.Coins[Order] to the balance and
		// lifetime total, and order 2 also notifies missions.
		if (Order == 0)
		{
			bankStaticData.setAds();
			CoinsItems[0].HideBuy();
			PlayerPrefs.SetInt("velnotia_ads_removed", 1);
		}
		if (Order == 1)
		{
			bankStaticData.setDoubleCoins();
			CoinsItems[1].HideBuy();
		}
		dataManager.adjustTotalCoins(bankStaticData.Coins[Order]);
		dataManager.setTotalCoinsLifetime(bankStaticData.Coins[Order]);
		Updatemanager.instance.OnUpdateBank();
		if (Order == 2)
		{
			MissionManager.instance.HeapofCoinsPurchased();
		}
	}

	public void SuccesfulPurchaseBankLifeSavers(int Order)
	{
		// The amount comes from the static life-saver table at the same index as the button.
		dataManager.setTotalLifeSavers(bankStaticData.LifeSavers[Order]);
		Updatemanager.instance.OnUpdateBank();
	}

	public void GoogleAnalyticsScreenName()
	{
		// Reads CurrentOrder, so it must run after CurrentOrder is set for the click.
		string screenName = "Bank." + bankStaticData.getCoinTitle(CurrentOrder);
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(screenName);
		}
	}

	private string GetPendingSku()
	{
		bankIntializer = BankIntializer.Instance;
		// Returns null when CurrentOrder is outside the category's range, which the success
		// handler treats as a mismatch.
		if (CoinLifesaverOrder == 0)
		{
			switch (CurrentOrder)
			{
			case 0:
				return bankIntializer.SKU_Nopopad;
			case 1:
				return bankIntializer.SKU_doublecoin;
			case 2:
				return bankIntializer.SKU_heapofcoin;
			case 3:
				return bankIntializer.SKU_lumpofcoin;
			case 4:
				return bankIntializer.SKU_pileofcoin;
			case 5:
				return bankIntializer.SKU_sackofcoin;
			case 6:
				return bankIntializer.SKU_binofcoin;
			case 7:
				return bankIntializer.SKU_chestofcoin;
			case 8:
				return bankIntializer.SKU_vaultofcoin;
			}
		}
		else
		{
			switch (CurrentOrder)
			{
			case 0:
				return bankIntializer.SKU_spareme;
			case 1:
				return bankIntializer.SKU_stackoflifesavers;
			case 2:
				return bankIntializer.SKU_pileoflifesavers;
			case 3:
				return bankIntializer.SKU_sackoflifesavers;
			}
		}
		return null;
	}

	private void purchaseSucceededEvent(OnePF.Purchase purchase)
	{
		// A null purchase is treated like a cancel: pending order cleared, nothing credited.
		if (purchase == null)
		{
			CurrentOrder = 0;
			UIGameManager.Instance.HideWall();
			return;
		}
		Debug.Log("Velnotia: purchaseSucceededEvent " + purchase.OriginalJson);
		string pendingSku = GetPendingSku();
		// For example, with a pending coin order 3 the expected SKU is SKU_lumpofcoin; a purchase
		// for any other SKU is logged and not credited.
		if (pendingSku == null || purchase.Sku != pendingSku)
		{
			Debug.Log("Velnotia: purchaseSucceededEvent: purchased item does not match pending order " + purchase.Sku);
			CurrentOrder = 0;
			UIGameManager.Instance.HideWall();
			return;
		}
		if (CoinLifesaverOrder == 0)
		{
			SuccesfulPurchaseBankCoins(CurrentOrder);
			// Coin orders 0 and 1 are not consumed, so they stay owned; orders 2 and up are
			// consumed after crediting so they can be bought again.
			if (CurrentOrder > 1)
			{
				OnePF.OpenIAB.consumeProduct(purchase);
			}
		}
		else
		{
			SuccesfulPurchaseBankLifeSavers(CurrentOrder);
			// Every life-saver purchase is consumed after crediting.
			OnePF.OpenIAB.consumeProduct(purchase);
		}
		CurrentOrder = 0;
		UIGameManager.Instance.HideWall();
		UIGameManager.Instance.PopUp("Succesfully Purchased");
	}

	private void purchaseFailedEvent(string error)
	{
		Debug.Log("Velnotia: purchaseFailedEvent " + error);
		CurrentOrder = 0;
		UIGameManager.Instance.HideWall();
	}

	private void consumePurchaseSucceededEvent(OnePF.Purchase purchase)
	{
		// Only logs, since the purchase was credited before consumption was requested.
		Debug.Log("Velnotia: consumePurchaseSucceededEvent: " + purchase.OriginalJson);
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("Velnotia: consumePurchaseFailedEvent: " + error);
		UIGameManager.Instance.HideWall();
	}

	private void HandletransactionRestoredEvent(string obj)
	{
		Debug.Log("Velnotia: HandletransactionRestoredEvent: " + obj);
		// Only the two unlock SKUs change state here; any other restored SKU still hides the wall
		// and shows the popup.
		if (obj.Equals(bankIntializer.SKU_Nopopad))
		{
			bankStaticData.setAds();
			CoinsItems[0].HideBuy();
		}
		if (obj.Equals(bankIntializer.SKU_doublecoin))
		{
			bankStaticData.setDoubleCoins();
			CoinsItems[1].HideBuy();
		}
		UIGameManager.Instance.HideWall();
		UIGameManager.Instance.PopUp("Velnotia: Restored...");
	}

	private void HandlerestoreFailedEvent(string obj)
	{
		Debug.Log("Velnotia: HandlerestoreFailedEvent: " + obj);
		UIGameManager.Instance.HideWall();
		UIGameManager.Instance.PopUp("Network Problem...");
	}

	private void HandlerestoreSucceededEvent()
	{
		Debug.Log("Velnotia: HandlerestoreSucceededEvent: ");
		UIGameManager.Instance.HideWall();
	}

	private void SetCoinsItems()
	{
		// When ads are not built, index 0 is skipped, so slot 0 stays null and rows start at order
		// 1.
		int firstOrder = UIGameManager.Instance.isAdsBuilt ? 0 : 1;
		for (int i = firstOrder; i < bankStaticData.getCoinsCount(); i++)
		{
			// The null check makes a repeated call create only the missing rows.
			if (CoinsItems[i] == null)
			{
				GameObject item;
				// Orders 0 and 1 use the BuyRestore prefab and SetAdsRestore; the rest use Buy and
				// SetDetailsCoin.
				if (i == 0 || i == 1)
				{
					item = (GameObject)Instantiate(BuyRestore);
				}
				else
				{
					item = (GameObject)Instantiate(Buy);
				}
				item.transform.parent = transform;
				item.transform.localPosition = new Vector3(0f, InitialY);
				CoinsItems[i] = item.GetComponent<BankbtnProperties>();
				if (i == 0 || i == 1)
				{
					CoinsItems[i].SetAdsRestore(i);
				}
				else
				{
					CoinsItems[i].SetDetailsCoin(i);
				}
				InitialY -= 2;
			}
		}
	}

	private void SetLifeSaverItems()
	{
		// Life-saver rows continue downward from wherever the coin rows left InitialY.
		for (int i = 0; i < bankStaticData.getLifeSaverCount(); i++)
		{
			if (LifeSaverItems[i] == null)
			{
				GameObject item = (GameObject)Instantiate(BuyLifeSaver);
				item.transform.parent = transform;
				item.transform.localPosition = new Vector3(0f, InitialY);
				LifeSaverItems[i] = item.GetComponent<BankbtnProperties>();
				LifeSaverItems[i].SetDetailsLifeSaver(i);
				InitialY -= 2;
			}
		}
	}
}
