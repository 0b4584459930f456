/*
 * Handles Google IAB events for the shop. Start requests billing setup if the shared init flag is
 * unset. billingSupportedEvent then arms m_bInit, and the next Update queries inventory and sets
 * the shared flag so later listeners skip setup. Leftover owned purchases found by the inventory
 * query are consumed. The awaiting-verification event stores the raw purchase JSON, which
 * purchaseSucceededEvent sends with the signature and Global.ShopBuyMsg.BuyItemIndex to the server
 * before consuming the product.
 */
using System.Collections.Generic;
using UnityEngine;

public class PurchaseEventListener : MonoBehaviour
{

	void Start () {
		if(Global.ShopBuyMsg.m_bInit == false)
		{
			m_bInit = false;
			Global.ShopBuyMsg.InitBilling();
		}
	}
	
	void Update () {
		// Runs once per support event, because m_bInit is cleared right after the inventory query.
		if(m_bInit)
		{
			Global.ShopBuyMsg.InitInventorySku();
			m_bInit = false;
			Global.ShopBuyMsg.m_bInit = true;
		}
	}
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	/// <summary>
	/// The events are static, so handlers not removed here would keep calling a disabled or
	/// destroyed listener.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
		m_bInit = true;
	}

	void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	void queryInventorySucceededEvent(  List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log("queryInventorySucceededEvent");

       	if (purchases != null)
        {
			// Consumes every product already owned, one call per non-null purchase.
			foreach(GooglePurchase googlePurchase in purchases)
        	{
	            if (googlePurchase != null)
	            {
	            	GoogleIAB.consumeProduct(googlePurchase.productId);
	            }
			}
            Debug.Log("Pre Purchase Info Exist __ Count: " + purchases.Count.ToString());
        }

		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
	}

	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}

	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{

		// Must arrive before purchaseSucceededEvent; otherwise signdata carries the previous
		// purchase's data or null.
		m_JsonPurchaseData = purchaseData;
		Debug.Log("purchaseCompleteAwaitingVerificationEvent");
	}
	
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);

		REQ_PAYMENT buyItem = new REQ_PAYMENT();
		buyItem.userid	= Global.PlayerInfo.UserID;
		buyItem.accesstoken = Global.AccountInfo.AccessToken;
		buyItem.store_item_id = Global.ShopBuyMsg.BuyItemIndex.ToString();
		buyItem.client_ver = Global.ClientInfo.Version;
		buyItem.email = KakaoByAndroid.Get.GetAccountEmail();
        
		// The signature is sent hex-encoded through StringToHex, while signdata is sent as
		// received.
		buyItem.signature = Global.UtilFunction.StringToHex(purchase.signature);
        buyItem.signdata = m_JsonPurchaseData;

		QUseNetworkHelper.Get.SendPayMent(buyItem);

		Debug.Log("Google Mail: " + KakaoByAndroid.Get.GetAccountEmail());

		// Consumed right after the payment request is sent, without waiting for the server's
		// reply.
		GoogleIAB.consumeProduct(purchase.productId);

		QDataBilling BillingData = QGameDataMgr.Get.FindBilling(Global.ShopBuyMsg.BuyItemIndex);
		if(BillingData != null)
		{
			KakaoManager.Get.SendPaymentInfo("google", BillingData.Price.ToString(), BillingData.priceType);
		}

	}
	
	void purchaseFailedEvent(string error)
	{
		Debug.Log("purchaseFailedEvent: " + error);
	}
	
	void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}
	
	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}

	/// <summary>
	/// Raw purchase JSON kept between the verification and success events.
	/// </summary>
	private string m_JsonPurchaseData;
	/// <summary>
	/// True from billing support until the next Update performs the inventory query.
	/// </summary>
	bool m_bInit;	
}
