// Stand-in for the Unibill billing plugin: the game's products from its inventory file; purchases go unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class Unibiller
{
	public static Unibill.Impl.BillingPlatform BillingPlatform = Unibill.Impl.BillingPlatform.GooglePlay;

	public static event Action onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<bool> onTransactionsRestored;

	static List<PurchasableItem> items = new List<PurchasableItem>();
	static Dictionary<string, int> paid = new Dictionary<string, int>();
	static bool payNext;

	public static void Initialise()
	{
		string path = Path.Combine(AppContext.BaseDirectory, "unibillInventory.json");
		if (File.Exists(path))
			items = JsonSerializer.Deserialize<List<PurchasableItem>>(File.ReadAllText(path));
		else
			Debug.LogError("Unibill: no inventory at " + path);
		Debug.Log("Unibill: ready with " + items.Count + " products");
		if (onBillerReady != null)
			onBillerReady();
	}

	public static PurchasableItem GetPurchasableItemById(string id)
	{
		return items.Find(item => item.Id == id);
	}

	public static void initiatePurchase(string id)
	{
		initiatePurchase(GetPurchasableItemById(id));
	}

	// The store here takes no money: a purchase is cancelled unless a test paid for it.
	public static void initiatePurchase(PurchasableItem item)
	{
		if (item == null) {
			Debug.LogError("Unibill: unknown product");
			if (onPurchaseFailed != null)
				onPurchaseFailed(null);
		} else if (payNext) {
			payNext = false;
			paid[item.Id] = GetPurchaseCount(item) + 1;
			Debug.Log("Unibill: purchase complete " + item.Id);
			if (onPurchaseComplete != null)
				onPurchaseComplete(item);
		} else {
			Debug.Log("Unibill: purchase cancelled (unpaid) " + item.Id);
			if (onPurchaseCancelled != null)
				onPurchaseCancelled(item);
		}
	}

	public static void PayNextPurchaseForTest()
	{
		payNext = true;
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		// This counts only purchases paid during this process, whereas Unibill keeps its counts
		// across runs.
		return item != null && paid.TryGetValue(item.Id, out count) ? count : 0;
	}

	public static void restoreTransactions()
	{
		Debug.Log("Unibill: restoreTransactions");
		// No store is asked and no earlier purchase is replayed, and success is reported at once.
		if (onTransactionsRestored != null)
			onTransactionsRestored(true);
	}
}
