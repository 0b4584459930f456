// Plain stand-in for the Prime31 Google in-app billing plugin: no billing service; every purchase answers unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace P31 { internal static class Library { } }

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			IEnumerable list = obj as IEnumerable;
			if (list == null || obj is string) { Debug.Log(obj); return; }
			List<string> items = new List<string>();
			foreach (object o in list) items.Add(o == null ? "null" : o.ToString());
			Debug.Log("[" + string.Join(", ", items.ToArray()) + "]");
		}
	}
}

public class GooglePurchase
{
	public string productId, signature, originalJson;
	public override string ToString() { return string.Format("<GooglePurchase> productId: {0}", productId); }
}

public class GoogleSkuInfo { public string type; }

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	internal static void PurchaseSucceeded(GooglePurchase p)
	{
		if (purchaseCompleteAwaitingVerificationEvent != null) purchaseCompleteAwaitingVerificationEvent(p.originalJson, p.signature);
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(p);
	}
	/// <summary>
	/// SKU details always come back as an empty list here, whereas the real plugin reports details
	/// for the queried products.
	/// </summary>
	internal static void Inventory(List<GooglePurchase> p) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, new List<GoogleSkuInfo>()); }
	internal static void Consumed(GooglePurchase p, string sku)
	{
		if (p != null) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
		else if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("item not owned: " + sku);
	}
}

public static class GoogleIAB
{
	// Unpaid unless a test sets this: it gets the product id and returns the purchase the store made, or null.
	public static Func<string, GooglePurchase> store;
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	public static void purchaseProduct(string sku)
	{
		// With no store set, every purchase fails, and the events fire before this returns; the
		// real plugin opens the Google Play purchase flow and answers later.
		GooglePurchase p = store != null ? store(sku) : null;
		if (p == null) { GoogleIABManager.PurchaseFailed("payment not made: " + sku); return; }
		owned.Add(p);
		GoogleIABManager.PurchaseSucceeded(p);
	}

	public static void queryInventory(string[] skus) { GoogleIABManager.Inventory(owned.FindAll(p => Array.IndexOf(skus, p.productId) >= 0)); }

	public static void consumeProduct(string sku)
	{
		GooglePurchase p = owned.Find(x => x.productId == sku);
		owned.Remove(p);
		GoogleIABManager.Consumed(p, sku);
	}
}
