/*
 * Sells the DataTable's store items through Store and credits their points to Main. Start
 * registers the item IDs; BuyConsumable buys the item indexed by MT_PurchasNum, and Store answers
 * through ProcessPurchase or OnPurchaseFailed. MT_PurchasInit is the shared state: above 0 once
 * ready, -1 while pending or failed.
 */
using UnityEngine;
using StoreStandIn;

namespace PrivifenFQ1Project
{
public class Purchaser : MonoBehaviour, IStoreListener
{
	private static Main			fqmain;
	private static DataTable	datatb;

	void Awake()
	{
		GameObject MainCamera = GameObject.Find("MainCamera");
		fqmain = MainCamera.GetComponent<Main>();
		datatb = MainCamera.GetComponent<DataTable>();
	}

	void Start()
	{
		InitializePurchasing();
	}

	// 商品番号 (DataTable) からストアの商品IDを引いて購入する
	public void BuyConsumable()
	{
		int num = fqmain.MT_PurchasNum;
		string id = (num >= 0) ? datatb.Get_Purchaser_itemID(num) : null;
		// A purchase made before OnInitialized has run, or with no item chosen, goes straight to
		// the failure warning.
		if (fqmain.MT_PurchasInit <= 0 || id == null) {
			OnPurchaseFailed(id, "NotInitialized");
			return;
		}
		Debug.Log("Purchaser BuyConsumable:" + id);
		Store.Purchase(id);
	}

	public void InitializePurchasing()
	{
		if (fqmain.MT_PurchasInit > 0) {
			return;
		}
		fqmain.MT_PurchasInit = -1;
		System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
		// IDs are read from index 0 until the table returns null, so an empty table registers
		// none.
		for (int i = 0; datatb.Get_Purchaser_itemID(i) != null; i++) {
			ids.Add(datatb.Get_Purchaser_itemID(i));
		}
		Store.Initialize(this, ids);
	}

	public void OnInitialized()
	{
		fqmain.MT_PurchasInit = 1;
	}

	public void OnInitializeFailed(string reason)
	{
		fqmain.MT_PurchasInit = -1;
		Debug.Log("Purchaser OnInitializeFailed:" + reason);
	}

	// 支払い済み: ポイントを加算する
	public void ProcessPurchase(string productId)
	{
		int num = fqmain.MT_PurchasNum;
		// Points are added only when the reported product is the pending choice; MT_PurchasNum is
		// cleared either way.
		if (num >= 0 && productId == datatb.Get_Purchaser_itemID(num)) {
			fqmain.g_iAdsPoint += datatb.Get_Purchaser_point(num);
			fqmain.isPurchasDone = true;
		}
		Debug.Log("Purchaser ProcessPurchase:" + productId + ", point:" + fqmain.g_iAdsPoint);
		fqmain.MT_PurchasNum = -1;
	}

	public void OnPurchaseFailed(string productId, string reason)
	{
		Debug.Log("Purchaser OnPurchaseFailed:" + productId + ", " + reason);
		fqmain.MT_KeikokuNum = 55;		// 購入できませんでした
		fqmain.MT_KeikokuCont = 16;
		fqmain.MT_KeikokuY = fqmain.DialogY + 128;
		fqmain.MT_PurchasNum = -1;
	}
}
}
