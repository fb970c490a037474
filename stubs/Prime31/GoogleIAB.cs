// Stand-in for Prime31's Google Play billing plugin (a billing service). Every purchase fails as
// unpaid through purchaseFailedEvent; no catalogue of prices is reachable here. Only test code
// may set AnswersPaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId, price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void Supported() { billingSupportedEvent?.Invoke(); }
	internal static void Inventory(List<GooglePurchase> owned) { queryInventorySucceededEvent?.Invoke(owned, new List<GoogleSkuInfo>()); }
	internal static void Bought(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
	internal static void NotBought(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
	internal static void Consumed(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
	internal static void NotConsumed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
}

public static class GoogleIAB
{
	/// <summary>Unpaid unless a test sets it.</summary>
	public static bool AnswersPaid;
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	/// <summary>
	/// The key is ignored, and billing is always reported as supported.
	/// </summary>
	public static void init(string publicKey) { GoogleIABManager.Supported(); }

	/// <summary>
	/// The skus argument is ignored, and the list of SKU details is always empty, where the real
	/// plugin returns details for the requested SKUs.
	/// </summary>
	public static void queryInventory(string[] skus) { GoogleIABManager.Inventory(new List<GooglePurchase>(owned)); }

	public static void purchaseProduct(string sku)
	{
		Debug.Log("[billing] purchase of " + sku);
		if (!AnswersPaid) { GoogleIABManager.NotBought("payment not made", 1); return; }
		GooglePurchase p = new GooglePurchase { productId = sku };
		owned.Add(p);
		GoogleIABManager.Bought(p);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase p = owned.Find(o => o.productId == sku);
		if (p == null) { GoogleIABManager.NotConsumed("item not owned: " + sku); return; }
		owned.Remove(p);
		GoogleIABManager.Consumed(p);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj) { Debug.Log(obj is System.Collections.ICollection ? obj.GetType().Name + " of " + ((System.Collections.ICollection)obj).Count : "" + obj); }
	}
}
