/*
 * Holds purchase state shared by the shop scripts: the item being bought, the init and coupon
 * flags, and six billing product IDs. InitInventorySku fills the IDs from billing entries 1 to 6
 * on most platforms and 7 to 12 on iPhone, and on Android also queries Google inventory with them.
 * The constructor fills the IDs at once in the Windows editor and on iPhone; other platforms wait
 * for an explicit InitInventorySku call.
 */
using UnityEngine;

public class ShopBuyMsg
{
	/// <summary>
	/// Six slots, indexed 0 to 5, on every platform.
	/// </summary>
	string[] skuProductKey = new string[6];

	private static ShopBuyMsg instance;
	/// <summary>
	/// Created on first access and reused after that.
	/// </summary>
	public static ShopBuyMsg Instance
	{
		get
		{
			if (instance == null) instance = new ShopBuyMsg();
			return instance;
		}
	}

	public ShopBuyMsg()
	{
		if(UnityEngine.Application.platform == RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			InitInventorySku();
		}
		m_bInit = false;
		m_bCoupon = true;
	}

    public int BuyItemIndex
    {
        get;
        set;
    }

	public bool m_bInit
	{
		get;
		set;
	}

	public bool m_bCoupon
	{
		get;
		set;
	}

	public void Start () {		

	}

	public void InitBilling ()
	{	
		if(UnityEngine.Application.platform == RuntimePlatform.Android)
		{
		}
		else if(UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
	}
	
	public void InitInventorySku()
	{
		if(UnityEngine.Application.platform != RuntimePlatform.IPhonePlayer)
		{
			for(int i = 0; i < 6; i++)
			{
				QDataBilling billingData = QGameDataMgr.Get.FindBilling(i + 1);
				skuProductKey[i] = billingData.ProductID;
			}
			
			if(UnityEngine.Application.platform == RuntimePlatform.Android)
			{
				GoogleIAB.queryInventory( skuProductKey );
			}
		}
		else if(UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Debug.Log("IPhone Billing Product Init"); 
			// Billing IDs 7 to 12 go to slots 0 to 5; for example, ID 9 fills slot 2.
			for(int i = 7; i < 13; i++)
			{
				QDataBilling billingData = QGameDataMgr.Get.FindBilling(i);
				skuProductKey[i - 7] = billingData.ProductID;
			}
		}
	}
}
