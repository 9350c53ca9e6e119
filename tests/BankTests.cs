/*
 * Checks the bank screen's in-app purchase flow. Each test loads the scene and fills the OpenIAB
 * lists: Owned holds items already held, and Paid holds SKUs being bought. It then clicks a buy or
 * restore button and runs the host briefly so pending results can arrive. OpenBank loads for five
 * seconds, opens the 02Bank screen and runs 0.1 s more, so the bank is expected to be initialized
 * before any click.
 */
using System;
using OnePF;
using UnityEngine;
using Xunit;

public class BankTests : SceneTest
{
	/// <summary>
	/// The setUp action is passed through Load, so it acts on the scene before the root is
	/// activated.
	/// </summary>
	static void OpenBank(Action<GameObject> setUp = null)
	{
		Load(5f, setUp);
		MainMenuManager.LoadScreen("02Bank");
		Host.Run(0.1f);
	}

	[Fact]
	public void LoadingSetsUpTheStoreAndConsumesOwnedConsumables()
	{
		// The flag is raised by the static OnbankIntialize event. The handler is subscribed before
		// loading, so the load's own initialization is seen.
		bool initialized = false;
		BankIntializer.OnbankIntialize += () => initialized = true;
		Load(5f, root =>
		{
			BankIntializer bank = Get<BankIntializer>("BankIntializer");
			// Both SKUs are held before activation. The test expects spareme to be consumed at
			// load and only Nopopad to remain.
			OpenIAB.Owned.AddRange(new[] { bank.SKU_spareme, bank.SKU_Nopopad });
		});
		Assert.True(initialized);
		Assert.True(BankIntializer.Instance.IsBillingReady);
		Assert.Equal(new[] { BankIntializer.Instance.SKU_Nopopad }, OpenIAB.Owned);
	}

	[Fact]
	public void AnAmazonBuildContactsTheAmazonStore()
	{
		Load(5f, root =>
		{
			UIGameManager ui = Get<UIGameManager>("UIGameManager");
			// The platform flags are switched before activation, and the test reads the Amazon
			// store contact back from AndroidURL.
			ui.IsAndroid = false;
			ui.IsAmazon = true;
		});
		Assert.Equal("Contacting AmazonStore..", BankIntializer.Instance.AndroidURL);
		Assert.True(BankIntializer.Instance.IsBillingReady);
	}

	[Fact]
	public void APaidCoinPackAddsItsCoinsIsConsumedAndClearsHeapOfCoins()
	{
		OpenBank();
		OpenIAB.Paid.Add(BankIntializer.Instance.SKU_heapofcoin);
		// The wall is expected to show the pending message at once, while the credit comes only
		// after the 0.2 s run below.
		Scene.Find("Buy(Clone)").SendMessage("OnBuyClick");
		Assert.Contains("Bank.Heap of Coins", GoogleAnalytics.instance.Screens);
		Assert.Equal("Contacting GooglePlay..", Text("Wall"));
		Host.Run(0.2f);
		Assert.Equal(5000, DataManager.instance.getTotalCoins());
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoinsLifetime"));
		Assert.Equal("5000", Text("Coins"));
		Assert.Empty(OpenIAB.Owned);
		Assert.False(Shown("Wall"));
		Assert.Equal("Succesfully Purchased", Text("PopUp"));
		// The mission flag key joins "Mission" with the int value of MissionType.Heap_of_Coins.
		Assert.Equal(1, PlayerPrefs.GetInt("Mission" + (int)MissionType.Heap_of_Coins));
		Assert.Contains("achievement_56", GoogleServiceManager.Instance.Achievements);
	}

	[Fact]
	public void APaidLifeSaverPackAddsItsLifeSaversAndIsConsumed()
	{
		OpenBank();
		OpenIAB.Paid.Add(BankIntializer.Instance.SKU_stackoflifesavers);
		Scene.Find("BuyLifeSaver(Clone)#2").SendMessage("OnBuyClick");
		Host.Run(0.2f);
		Assert.Equal(5, DataManager.instance.getTotalLifeSavers());
		Assert.Equal("5", Text("LifeSavers"));
		Assert.Empty(OpenIAB.Owned);
	}

	[Fact]
	public void AFailedPurchaseOrAnotherSkuHidesTheWallAndCreditsNothing()
	{
		OpenBank();
		OpenIAB.Paid.Add(BankIntializer.Instance.SKU_lumpofcoin);
		// These are two clicks on different coin items. Neither is expected to credit coins or
		// show the pop-up, and the wall must be gone after 0.1 s.
		BankManager.Instance.OnBuyClickCoin(3);
		BankManager.Instance.OnBuyClickCoin(4);
		Host.Run(0.1f);
		Assert.False(Shown("Wall"));
		Assert.Equal(0, DataManager.instance.getTotalCoins());
		Assert.False(Shown("PopUp"));
	}

	[Fact]
	public void RemoveAdsHidesItsBuyButtonAndIsNotConsumed()
	{
		OpenBank();
		OpenIAB.Paid.Add(BankIntializer.Instance.SKU_Nopopad);
		BankManager.Instance.OnBuyClickCoin(0);
		Host.Run(0.2f);
		// Only item 0 loses its buy button, and Nopopad stays in Owned because it is not consumed.
		Assert.False(BankManager.Instance.CoinsItems[0].BuyBtn.activeSelf);
		Assert.True(BankManager.Instance.CoinsItems[1].BuyBtn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("velnotia_ads_removed"));
		Assert.Equal(new[] { BankIntializer.Instance.SKU_Nopopad }, OpenIAB.Owned);
	}

	[Fact]
	public void ARestoreOfRemoveAdsHidesItsBuyButton()
	{
		OpenBank(root => OpenIAB.Owned.Add(Get<BankIntializer>("BankIntializer").SKU_Nopopad));
		// Owning Nopopad at load leaves the button shown; only the restore click below hides it.
		Assert.True(BankManager.Instance.CoinsItems[0].BuyBtn.activeSelf);
		Scene.Find("Bank").SendMessage("OnRestoreClick");
		Assert.Equal("Restoring InApps", Text("Wall"));
		Host.Run(0.1f);
		Assert.False(BankManager.Instance.CoinsItems[0].BuyBtn.activeSelf);
		Assert.False(Shown("Wall"));
		Assert.Equal("Velnotia: Restored...", Text("PopUp"));
	}

	[Fact]
	public void ABuyBeforeBillingIsReadyInitializesTheBankBehindAWall()
	{
		bool initialized = false;
		BankIntializer.OnbankIntialize += () => initialized = true;
		// Loading runs only 0.1 s, so billing is not ready when the buy arrives. The test expects
		// the bank to be initialized behind the Intializing Bank wall without raising
		// OnbankIntialize.
		Load(0.1f);
		MainMenuManager.LoadScreen("02Bank");
		Host.Run(0.1f);
		BankManager.Instance.OnBuyClickCoin(2);
		Assert.Equal("Intializing Bank", Text("Wall"));
		Host.Run(0.1f);
		Assert.True(BankIntializer.Instance.IsBillingReady);
		Assert.False(Shown("Wall"));
		Assert.False(initialized);
	}
}
