using System;

/// <summary>
/// Runs Unibill's purchases and hands their results to the callbacks of the purchase that started them.
/// </summary>
public class StoreUtil
{
	private Action<PurchasableItem> onSuccess;
	private Action<PurchasableItem> onCancel;
	private Action<PurchasableItem> onFailed;
	private Action onEnd;

	public void initialize()
	{
		Unibiller.onPurchaseComplete += item => finish(onSuccess, item);
		Unibiller.onPurchaseCancelled += item => finish(onCancel, item);
		Unibiller.onPurchaseFailed += item => finish(onFailed, item);
		Unibiller.onTransactionsRestored += result => CustomUnitySingletonPersistent<StoreManager>.Instance.onTransactionsRestored(result);
		Unibiller.Initialise();
	}

	/// <summary>
	/// Only the callback that matches the result runs, once, then onEnd.
	/// </summary>
	public void initiatePurchaseAction(string id, Action<PurchasableItem> onSuccess, Action<PurchasableItem> onCancel, Action<PurchasableItem> onFailed, Action onEnd)
	{
		this.onSuccess = onSuccess;
		this.onCancel = onCancel;
		this.onFailed = onFailed;
		this.onEnd = onEnd;
		Unibiller.initiatePurchase(id);
	}

	private void finish(Action<PurchasableItem> callback, PurchasableItem item)
	{
		Action end = onEnd;
		onSuccess = onCancel = onFailed = null;
		onEnd = null;
		if (callback != null)
		{
			callback(item);
		}
		if (end != null)
		{
			end();
		}
	}
}
