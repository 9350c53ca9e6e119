/*
 * Sets up OpenIAB in-app billing for Google Play or Amazon and consumes any purchases it finds of
 * the consumable SKUs. Init picks the store from UIGameManager's platform flags, maps each SKU to
 * the same id on that store, and starts OpenIAB. The outcome arrives through the OpenIAB events
 * subscribed in OnEnable. IsBank chooses the branch: a restart from the bank screen shows a wait
 * wall and only hides it. The startup path raises OnbankIntialize and, if billing is supported,
 * queries inventory so that owned consumables are consumed.
 */
using System;
using UnityEngine;
using OnePF;

public class BankIntializer:MonoBehaviour
{
	/// <summary>
	/// Raised on the startup path whether billing turns out supported or not.
	/// </summary>
	public static event Action OnbankIntialize;
	public static BankIntializer Instance;

	private const string STORE_ONEPF = "org.onepf.store";
	
	public bool IsBillingReady;
	public string SKU_Nopopad = "com.takeoffrunning.removeads";
	public string SKU_doublecoin = "com.superdashrun.doubleofcoin";
	public string SKU_heapofcoin = "com.takeoffrunning.heapofcoin";
	public string SKU_binofcoin = "com.takeoffrunning.binofcoin";
	public string SKU_lumpofcoin = "com.takeoffrunning.lumpofcoin";
	public string SKU_pileofcoin = "com.takeoffrunning.pileofcoin";
	public string SKU_sackofcoin = "com.takeoffrunning.sackofcoin";
	public string SKU_chestofcoin = "com.takeoffrunning.chestofcoin";
	public string SKU_vaultofcoin= "com.takeoffrunning.vaultofcoin";

	public string SKU_spareme = "com.takeoffrunning.spareme";
	
	public string SKU_pileoflifesavers = "com.takeoffrunning.pileoflifesavers";
	public string SKU_stackoflifesavers = "com.takeoffrunning.stackoflifesavers";
	public string SKU_sackoflifesavers = "com.takeoffrunning.sackoflifesavers";



	/// <summary>
	/// Holds a status message, not an address; Init rewrites it to name the chosen store.
	/// </summary>
	public string AndroidURL = "Contacting GooglePlay..";
	public string iOSURl = "Contacting App Store..";

	/// <summary>
	/// Set by Init and read by CallBilling to choose which store key to register. If neither
	/// platform flag is true, no SKU is mapped and no key is added.
	/// </summary>
	bool AmazonBuilt;
	bool AndroidBuilt;
	bool IOSBuilt;
	
	void OnEnable()
	{
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}
	
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	void Awake()
	{
		Instance = this;
	}
	
	public void Init()
	{
		// Android is checked first, so if both flags are true, Google Play is used.
		if (UIGameManager.Instance.IsAndroid)
		{
			AndroidBuilt = true;
			AndroidURL = "Contacting GooglePlay..";
		}
		else if (UIGameManager.Instance.IsAmazon)
		{
			AmazonBuilt = true;
			AndroidURL = "Contacting AmazonStore..";
		}
		
		if (AmazonBuilt)
		{
			// Each SKU maps to an identical id on the store. SKU_Nopopad and SKU_doublecoin are
			// mapped but left out of the inventory query and the consume list.
			OpenIAB.mapSku(SKU_Nopopad,  OpenIAB_Android.STORE_AMAZON,  SKU_Nopopad);
			OpenIAB.mapSku(SKU_doublecoin,  OpenIAB_Android.STORE_AMAZON,  SKU_doublecoin);
			OpenIAB.mapSku(SKU_heapofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_heapofcoin);
			OpenIAB.mapSku(SKU_lumpofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_lumpofcoin);
			OpenIAB.mapSku(SKU_pileofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_pileofcoin);
			OpenIAB.mapSku(SKU_sackofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_sackofcoin);
			OpenIAB.mapSku(SKU_binofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_binofcoin);
			OpenIAB.mapSku(SKU_chestofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_chestofcoin);
			OpenIAB.mapSku(SKU_vaultofcoin,  OpenIAB_Android.STORE_AMAZON,  SKU_vaultofcoin);
			OpenIAB.mapSku(SKU_spareme,  OpenIAB_Android.STORE_AMAZON,  SKU_spareme);
			OpenIAB.mapSku(SKU_stackoflifesavers,  OpenIAB_Android.STORE_AMAZON,  SKU_stackoflifesavers);
			OpenIAB.mapSku(SKU_pileoflifesavers,  OpenIAB_Android.STORE_AMAZON,  SKU_pileoflifesavers);
			OpenIAB.mapSku(SKU_sackoflifesavers,  OpenIAB_Android.STORE_AMAZON,  SKU_sackoflifesavers);
		}
		else if (AndroidBuilt)
		{
			OpenIAB.mapSku(SKU_Nopopad,  OpenIAB_Android.STORE_GOOGLE,  SKU_Nopopad);
			OpenIAB.mapSku(SKU_doublecoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_doublecoin);
			OpenIAB.mapSku(SKU_heapofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_heapofcoin);
			OpenIAB.mapSku(SKU_lumpofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_lumpofcoin);
			OpenIAB.mapSku(SKU_pileofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_pileofcoin);
			OpenIAB.mapSku(SKU_sackofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_sackofcoin);
			OpenIAB.mapSku(SKU_binofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_binofcoin);
			OpenIAB.mapSku(SKU_chestofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_chestofcoin);
			OpenIAB.mapSku(SKU_vaultofcoin,  OpenIAB_Android.STORE_GOOGLE,  SKU_vaultofcoin);
			OpenIAB.mapSku(SKU_spareme,  OpenIAB_Android.STORE_GOOGLE,  SKU_spareme);
			OpenIAB.mapSku(SKU_stackoflifesavers,  OpenIAB_Android.STORE_GOOGLE,  SKU_stackoflifesavers);
			OpenIAB.mapSku(SKU_pileoflifesavers,  OpenIAB_Android.STORE_GOOGLE,  SKU_pileoflifesavers);
			OpenIAB.mapSku(SKU_sackoflifesavers,  OpenIAB_Android.STORE_GOOGLE,  SKU_sackoflifesavers);
		}
		
		MakeBillingReady();
	}

	public void MakeBillingReady()
	{
		CallBilling();
	}


	/// <summary>
	/// The argument is ignored. Setting IsBank sends the next billing callback down the bank
	/// branch, which hides the wall shown here.
	/// </summary>
	public void MakeBillingReady(bool FromBankManager)
	{
		CallBilling();
		UIGameManager.Instance.ShowWall("Intializing Bank");
		IsBank = true;
	}

	private void CallBilling()
	{
		Options options = new Options();
		options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
		
		if (AndroidBuilt)
		{
			options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		}
		
		if (AmazonBuilt)
		{
			options.storeKeys.Add(OpenIAB_Android.STORE_AMAZON, string.Empty);
		}
		
		OpenIAB.init(options);
	}
	
	bool IsBank;
	private void billingSupportedEvent()
	{
		// The bank path clears IsBank so later callbacks take the startup path. It skips the
		// inventory query.
		if (IsBank)
		{
			IsBank = false;
			IsBillingReady = true;
			UIGameManager.Instance.HideWall();
			return;
		}

		// The event fires before IsBillingReady is set, so handlers still see the old value.
		OnbankIntialize();
		IsBillingReady = true;
		// Queries the eleven consumable SKUs. The result comes back through
		// queryInventorySucceededEvent or queryInventoryFailedEvent.
		OpenIAB.queryInventory(new string[]{
			SKU_spareme,
			SKU_stackoflifesavers,
			SKU_pileoflifesavers,
			SKU_sackoflifesavers,
			SKU_heapofcoin,
			SKU_lumpofcoin,
			SKU_pileofcoin,
			SKU_sackofcoin,
			SKU_binofcoin,
			SKU_chestofcoin,
			SKU_vaultofcoin
		});
		Debug.Log("Velnotia: billingSupportedEvent");
		Debug.Log("Velnotia: AFTER query inventory");
	}
	
	private void billingNotSupportedEvent(string error)
	{
		// A failed restart from the bank screen clears the wall and reports a network problem
		// instead of raising OnbankIntialize.
		if (IsBank)
		{
			IsBank = false;
			IsBillingReady = false;
			UIGameManager.Instance.HideWall();
			UIGameManager.Instance.PopUp("Network Problem");
			return;
		}

		OnbankIntialize();
		IsBillingReady = false;
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	private void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("Velnotia: queryInventorySucceededEvent: " + inventory);
		
		// This list matches the one queried in billingSupportedEvent; keep the two in step.
		string[] skusToConsume = new string[]{
			SKU_spareme,
			SKU_stackoflifesavers,
			SKU_pileoflifesavers,
			SKU_sackoflifesavers,
			SKU_heapofcoin,
			SKU_lumpofcoin,
			SKU_pileofcoin,
			SKU_sackofcoin,
			SKU_binofcoin,
			SKU_chestofcoin,
			SKU_vaultofcoin};
		
		foreach(string sku in skusToConsume)
		{
			Purchase purchase = inventory.GetPurchase(sku);
			// SKUs with no purchase in the inventory are skipped; each one found is consumed.
			if (purchase !=null)
			{
				OpenIAB.consumeProduct(inventory.GetPurchase(sku));
			}
		}
	}
	
	private void queryInventoryFailedEvent(string error)
	{
		// Failures are only logged. Nothing retries the query.
		Debug.Log("Velnotia: queryInventoryFailedEvent: " + error);
	}
}
