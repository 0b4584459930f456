/*
 * On click, finds the first checked checkbox under ParentGrid and buys the ItemShopBtn item on it,
 * taking a different path for each ItemType. Store items are checked against a 99-unit cap and the
 * player's Core or Crystal balance before a network request is sent. CoreBuy and StarBuy go
 * through MoneyUtils.buyShop, whose buyBack callback sends the request once payment succeeds.
 * CrystalBuy hands a price chosen by billing ID to yidongManager. CurrentCheckBox keeps the
 * selection so the dialog callbacks can read it after the user answers, and Start must have found
 * MessageBox before any message is shown.
 */
using UnityEngine;

public class ItemShopBuyBtn : MonoBehaviour {
	
	private CommonMessageBox MessageBox	= null;
	/// <summary>
	/// Set in OnClick before BuyItem runs and never cleared, so RecvFunc and RecvFuncShop act on
	/// the last item selected.
	/// </summary>
	private UICheckbox CurrentCheckBox	= null;
	
	//맨 상위 UIGrid Parent 추가
	public GameObject ParentGrid	= null;
	
    void Start() 
	{
		// If no object with this name is found, MessageBox stays null.
		GameObject MsgBoxObject = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
		if(null != MsgBoxObject) {
			MessageBox = MsgBoxObject.GetComponent<CommonMessageBox>();
		}
    }
	
	void OnClick() 
	{
		// Without the includeInactive argument, only checkboxes on active objects are returned.
		UICheckbox[] uiCheck = ParentGrid.GetComponentsInChildren<UICheckbox>();
		
		// Only the first checked box is bought, and the return ends the click, so one click starts
		// at most one purchase.
		foreach(UICheckbox cb in uiCheck){
			if(cb != null && cb.isChecked == true){
				CurrentCheckBox = cb;
				BuyItem(CurrentCheckBox.gameObject);
				return;
			}
		}
		
		// Reached only when no checkbox under the grid is checked.
		QDataMessage msg = QGameDataMgr.Get.FindMessage((int)MessageKeyValue.no_select_item_to_buy);
		MessageBox.SendMsg(msg.Context, CommonMessageBox.MessageType.Message_NON);
    }

	/// <summary>
	/// Callback passed to MoneyUtils.buyShop, and also called directly with true during tutorial
	/// step 8. A failed payment sends nothing, and types other than CoreBuy and StarBuy are
	/// ignored.
	/// </summary>
	void buyBack(bool isSuccess, REQ_BUY_ITEM buyItem, STORE_UITYPE type)
	{
		if(isSuccess == false)
			return;

		switch(type)
		{
		case STORE_UITYPE.CoreBuy:
			QUseNetworkHelper.Get.SendBuyCoreItem(buyItem);
			
			break;
		case STORE_UITYPE.StarBuy:
			QUseNetworkHelper.Get.SendBuyStarItem(buyItem);
			break;
		}
	}
	
	/// <summary>
	/// The ItemType on the ItemShopBtn selects the purchase path; every path uses RealIndex both as
	/// the request's store_item and as the key into the store or billing tables.
	/// </summary>
	void BuyItem(GameObject obj)
	{
		ItemShopBtn itemInfo = obj.GetComponent<ItemShopBtn>();
		if(itemInfo == null) {
			// Only logs the problem; the itemInfo check below then skips the whole purchase.
			Debug.LogError("BuyItem find index");
		}
		
		string buyMsg = string.Empty;
		QDataMessage msg = null;
		
		if(itemInfo != null) 
		{
			PlayerInfo buyuser = Global.PlayerInfo;
			
			REQ_BUY_ITEM buyItem = new REQ_BUY_ITEM();
			buyItem.accesstoken	= Global.AccountInfo.AccessToken;
			buyItem.userid		= buyuser.UserID;
			buyItem.store_item	= itemInfo.RealIndex.ToString();
			
			QDataStore StoreData = QGameDataMgr.Get.FindStoreData(itemInfo.RealIndex);
			
			if(itemInfo.ItemType == STORE_UITYPE.StoreItem)
			{
				if(StoreData != null)
				{
					ItemInfo iteminfo = buyuser.Inventory.FindStoreItem(StoreData.StoreItemID);
					if(iteminfo != null)
					{
						// The cap blocks at 99 or more owned: with 98 the buy goes ahead, with 99
						// the player gets the max-count message.
						if(iteminfo.Quantity >= 99)
						{
							msg = QGameDataMgr.Get.FindMessage((int)MessageKeyValue.buy_item_max_count_count);
							buyMsg = string.Format(msg.Context, StoreData.GoodsName);
							
							MessageBox.SendMsg(buyMsg, CommonMessageBox.MessageType.Message_NON);
							
							return;		
						}
					}

					// Only Core and Crystal prices are checked against the balance. For example, a
					// Core price of 100 with 80 Core shows the shortage dialog, and no request is
					// sent.
					if((StoreData.PriceType == BUY_TYPE.Core && StoreData.Price > buyuser.Core) || (StoreData.PriceType == BUY_TYPE.Crystal && StoreData.Price > buyuser.Crystal))
					{
						// Message 12 is picked for a Core price and 13 otherwise; choosing OK runs
						// RecvFuncShop.
						msg = QGameDataMgr.Get.FindMessage(StoreData.PriceType == BUY_TYPE.Core ? 12 : 13);
						MessageBox.SendMsg(msg.Context, CommonMessageBox.MessageType.Message_OK_NO, RecvFuncShop);
						return;
					}

					// A BaseQuantity above 1 sends the period-item request instead of the plain
					// store-item request.
					if(StoreData.BaseQuantity > 1)
					{
						QUseNetworkHelper.Get.SendBuyPeriodItem(buyItem);
					}
					else
					{
						QUseNetworkHelper.Get.SendBuyStoreItem(buyItem);
					}
				}
			}
			else if(itemInfo.ItemType == STORE_UITYPE.CoreBuy)
			{
				// At tutorial step 8, this moves the step to 9, queues the next story step,
				// removes the guide object, and calls buyBack with success without taking payment.
				if(XinShouManager.Instance.Step == 8)
				{
					XinShouManager.Instance.Step++;
					JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, new JuQingManager.CallBackToNextStep(XinShouManager.Instance.OnStep9));
					
					Destroy(GameObject.Find("XinShou"));

					buyBack(true, buyItem, itemInfo.ItemType);
				}
				else
				{
					// The product description passed along is built as GoodsName + "xRMB" + Price.
					MoneyUtils.buyShop(StoreData.Price, new MoneyUtils.buyBack(buyBack), buyItem, itemInfo.ItemType, StoreData.StoreID, StoreData.GoodsName + "xRMB" + StoreData.Price);
				}

				Debug.Log("BuyItem::" + itemInfo.RealIndex.ToString()); 
			}
			else if(itemInfo.ItemType == STORE_UITYPE.StarBuy)
			{
				MoneyUtils.buyShop(StoreData.Price, new MoneyUtils.buyBack(buyBack), buyItem, itemInfo.ItemType, StoreData.StoreID, StoreData.GoodsName + "xRMB" + StoreData.Price);
				Debug.Log("BuyItem::" + itemInfo.RealIndex.ToString());
			}
			else if(itemInfo.ItemType == STORE_UITYPE.CrystalBuy)
			{
				QDataBilling billingItemData = QGameDataMgr.Get.FindBilling(itemInfo.RealIndex);

				// 이통 결재
				if(yidongManager.Instance != null)
				{
					// Price is chosen from billing IDs 1 to 6; for example, ID 3 gives 48. Any
					// other ID leaves the price at 0.
					int price = 0;
					
					if(billingItemData.ID == 1)
					{
						price = 5;
					}
					else if(billingItemData.ID == 2)
					{
						price = 11;
					}
					else if(billingItemData.ID == 3)
					{
						price = 48;
					}
					else if(billingItemData.ID == 4)
					{
						price = 104;
					}
					else if(billingItemData.ID == 5)
					{
						price = 150;
					}
					else if(billingItemData.ID == 6)
					{
						price = 270;
					}
					
					// Stored on the shared Global.ShopBuyMsg, the same field the purchase listener
					// reads when it builds a payment request.
					Global.ShopBuyMsg.BuyItemIndex = itemInfo.RealIndex;
					yidongManager.Instance.buy(price);
				}
			}
		}
	}
	
	/// <summary>
	/// Dialog callback: on OK, starts a Google purchase of the billing product mapped to the
	/// selected item's RealIndex.
	/// </summary>
	void RecvFunc(bool isOk)
	{
		if(true == isOk)
		{
			if(CurrentCheckBox != null)
			{
				ItemShopBtn eventBtn = CurrentCheckBox.GetComponent<ItemShopBtn>();
				
				Debug.Log("RecvFunc--Item Index: " + eventBtn.RealIndex.ToString()); 
				QDataBilling billingItemData = QGameDataMgr.Get.FindBilling(eventBtn.RealIndex);

				// Set before purchaseProduct so that purchaseSucceededEvent reports this item to
				// the server.
				Global.ShopBuyMsg.BuyItemIndex = eventBtn.RealIndex;
				
				if(billingItemData != null)
				{
					GoogleIAB.purchaseProduct(billingItemData.ProductID);	
				}
				Debug.Log("Billing BuyItem::" + eventBtn.RealIndex.ToString());
			}
		}
	}
	
	/// <summary>
	/// Callback from the shortage dialog: on OK, opens the bottom menu's Core or Crystal purchase
	/// page, matching the item's price type.
	/// </summary>
	void RecvFuncShop(bool isOk)
	{
		if(true == isOk)
		{
			if(CurrentCheckBox != null)
			{
				ItemShopBtn eventBtn = CurrentCheckBox.GetComponent<ItemShopBtn>();

				QDataStore storeItemData = QGameDataMgr.Get.FindStoreData(eventBtn.RealIndex);

				// Found by tag; if the menu or its component is missing, nothing happens.
				GameObject BottomMenu = GameObject.FindWithTag("UI_CommonBottomMenu");
				if(BottomMenu != null)
				{
					CommonBottomMenu Menu = BottomMenu.GetComponent<CommonBottomMenu>();
					if(Menu != null)
					{
						if(storeItemData.PriceType == BUY_TYPE.Core)
						{
							Menu.OnClickEvent(CommonBottomMenu.EventType.Event_CoreBuy);
						}
						else if(storeItemData.PriceType == BUY_TYPE.Crystal)
						{
							Menu.OnClickEvent(CommonBottomMenu.EventType.Event_CrystalBuy);
						}
					}
				}
			}
		}
	}
}
