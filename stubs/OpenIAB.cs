// Stand-in for the OpenIAB (OnePF) in-app billing plug-in. Like the real plug-in it answers through
// OpenIABEventManager on a later frame, never inside the call. It answers unpaid: billing is
// supported, the inventory is empty, a purchase fails and a restore restores nothing, unless a test
// has put a SKU in Paid (its purchase then succeeds and makes it owned) or in Owned.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		public static readonly List<string> Paid = new List<string>();
		public static readonly List<string> Owned = new List<string>();
		static readonly Dictionary<string, string> mapped = new Dictionary<string, string>();

		public static void mapSku(string sku, string storeName, string storeSku)
		{
			mapped[sku] = storeName + "/" + storeSku;
		}

		/// <summary>
		/// The options are ignored, so unlike the real plug-in, no store keys are checked.
		/// </summary>
		public static void init(Options options)
		{
			Later(() => OpenIABEventManager.billingSupportedEvent?.Invoke());
		}

		public static void queryInventory()
		{
			queryInventory(null);
		}

		public static void queryInventory(string[] skus)
		{
			Later(() => OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory(Owned.Where(s => skus == null || skus.Contains(s)))));
		}

		/// <summary>
		/// The developer payload is ignored.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload)
		{
			Later(() =>
			{
				if (!mapped.ContainsKey(sku) || !Paid.Remove(sku))
				{
					OpenIABEventManager.purchaseFailedEvent?.Invoke(mapped.ContainsKey(sku) ? "Payment declined: " + sku : "Unknown SKU: " + sku);
					return;
				}
				Owned.Add(sku);
				OpenIABEventManager.purchaseSucceededEvent?.Invoke(new Purchase(sku));
			});
		}

		public static void consumeProduct(Purchase purchase)
		{
			Later(() =>
			{
				if (Owned.Remove(purchase.Sku))
				{
					OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
				}
				else
				{
					OpenIABEventManager.consumePurchaseFailedEvent?.Invoke("Not owned: " + purchase.Sku);
				}
			});
		}

		public static void restoreTransactions()
		{
			Later(() =>
			{
				foreach (string sku in Owned.ToArray())
				{
					OpenIABEventManager.transactionRestoredEvent?.Invoke(sku);
				}
				OpenIABEventManager.restoreSucceededEvent?.Invoke();
			});
		}

		static void Later(Action answer)
		{
			OpenIABEventManager.answers.Add(new KeyValuePair<float, Action>(Host.time, answer));
		}
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
		public const string STORE_AMAZON = "com.amazon.apps";
	}

	public enum OptionsVerifyMode
	{
		VERIFY_EVERYTHING,
		VERIFY_SKIP,
		VERIFY_ONLY_KNOWN
	}

	public class Options
	{
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public class Inventory
	{
		readonly List<Purchase> purchases;

		public Inventory(IEnumerable<string> skus)
		{
			purchases = skus.Select(s => new Purchase(s)).ToList();
		}

		public Purchase GetPurchase(string sku)
		{
			return purchases.FirstOrDefault(p => p.Sku == sku);
		}

		public override string ToString()
		{
			return "{" + string.Join(", ", purchases.Select(p => p.Sku)) + "}";
		}
	}

	public class Purchase
	{
		public Purchase(string sku)
		{
			Sku = sku;
			// The JSON holds only productId, where a real purchase carries the store's full
			// receipt data.
			OriginalJson = "{\"productId\":\"" + sku + "\"}";
		}

		public string Sku { get; private set; }
		public string OriginalJson { get; private set; }
	}
}

public class OpenIABEventManager : MonoBehaviour
{
	/// <summary>
	/// These are plain static delegate fields, whereas the real manager declares them as static
	/// events.
	/// </summary>
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<OnePF.Inventory> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<OnePF.Purchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<OnePF.Purchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
	public static Action restoreSucceededEvent;
	public static Action<string> restoreFailedEvent;
	public static Action<string> transactionRestoredEvent;
	internal static readonly List<KeyValuePair<float, Action>> answers = new List<KeyValuePair<float, Action>>();

	void Update()
	{
		foreach (KeyValuePair<float, Action> answer in answers.Where(a => a.Key < Host.time).ToArray())
		{
			answers.Remove(answer);
			answer.Value();
		}
	}
}
