// Stand-in of the app store (in-app purchases) that Purchaser talks to: not a store. It registers the
// products it is given and answers every purchase unpaid; only PayNext, called by a test, makes the
// next purchase of a registered product answer paid.
using System;
using System.Collections.Generic;

namespace StoreStandIn
{
	public interface IStoreListener
	{
		void OnInitialized();
		void OnInitializeFailed(string reason);
		void ProcessPurchase(string productId);
		void OnPurchaseFailed(string productId, string reason);
	}

	public static class Store
	{
		static readonly HashSet<string> products = new HashSet<string>();
		static IStoreListener listener;
		static bool payNext;

		public static void Initialize(IStoreListener l, IEnumerable<string> productIds)
		{
			listener = l;
			products.Clear();
			foreach (string id in productIds) products.Add(id);
			payNext = false;
			if (products.Count == 0) l.OnInitializeFailed("NoProductsAvailable");
			else l.OnInitialized();
		}

		public static bool IsInitialized { get { return listener != null; } }

		public static void Purchase(string productId)
		{
			if (listener == null) throw new InvalidOperationException("store not initialised");
			bool paid = payNext && products.Contains(productId);
			payNext = false;
			if (paid) listener.ProcessPurchase(productId);
			else listener.OnPurchaseFailed(productId, products.Contains(productId) ? "PaymentDeclined" : "ProductUnavailable");
		}

		// For tests only: the next purchase is paid.
		public static void PayNext() { payNext = true; }
	}
}
