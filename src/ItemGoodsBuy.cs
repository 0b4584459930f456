/*
 * Handles the buy button of a shop entry whose store ID comes from SetGoodsID. A click first
 * checks the player's Core or Crystal balance and the 99-item cap. It then asks for confirmation
 * through the lobby message box. The box's callbacks either open the matching currency purchase or
 * send the buy request, with Money purchases first going through MoneyUtils. Each step looks the
 * store entry up again from the ID instead of keeping it.
 */
using UnityEngine;

public class ItemGoodsBuy : MonoBehaviour {
	/// <summary>
	/// Serialized, so it can be set in the inspector; it keeps that value until SetGoodsID receives
	/// a non-zero ID.
	/// </summary>
	[SerializeField] private int goods_storeID;

	// Use this for initialization
	void Start () {
		#region [Label]
		GameObject oButtonLabel = Global.UtilFunction.GetChild (this.gameObject, "Label");
		if(null != oButtonLabel)
		{
			#region Label UIText Active
			// The caption comes from the UI text entry for the buy button; if that entry or the
			// label is missing, the label keeps its text.
			QDataUIText BuyBtnMsg = QGameDataMgr.Get.FindUIText(eUIText.MSG_BtnBuy);
			if(BuyBtnMsg!=null)
			{
				UILabel oLabel = oButtonLabel.GetComponent<UILabel>();
				if( null != oLabel )
				{
					oLabel.text = BuyBtnMsg.Context;
				}
			}
			#endregion
		}
		#endregion
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetGoodsID( int id )
	{
		if (id != 0) {
			goods_storeID = id;		
		}
	}

	void OnClick()
	{
		PlayerInfo userInfo = Global.PlayerInfo;
		string buyMsg = string.Empty;
		QDataMessage data = null;
		CommonMessageBox oCallBackMsgBox = null;

		#region GetChild_AtLobby("CommonMessageBox")
		GameObject oMsgBoxObject = Global.UtilFunction.GetChild_AtLobby("CommonMessageBox");
		if(null != oMsgBoxObject)
		{
			oCallBackMsgBox = oMsgBoxObject.GetComponent<CommonMessageBox>();
		}
		#endregion

		QDataStore temp_Goods = QGameDataMgr.Get.FindStoreData (goods_storeID);
		{
			bool buy_state = false;//파란색 재화 통과한 아이템을 위해 필요

			// When the balance is below the price, the player is offered the currency shop
			// instead; a price of 500 against 300 Core sets buy_state. Money-priced goods skip
			// this check.
			if(temp_Goods.PriceType == BUY_TYPE.Core)
			{
				if(temp_Goods.Price > userInfo.Core)
				{
					buy_state = true;
					data = QGameDataMgr.Get.FindMessage(12);//골드 구매메시지
				}
			}else if(temp_Goods.PriceType == BUY_TYPE.Crystal)
			{
				if(temp_Goods.Price > userInfo.Crystal)
				{
					buy_state = true;
					data = QGameDataMgr.Get.FindMessage(13);//재화 구매메시지
				}
			}else if(temp_Goods.PriceType == BUY_TYPE.Money)
			{

			}
			
			if(true == buy_state)
			{
				oCallBackMsgBox.SendMsg(	data.Context
				                        ,CommonMessageBox.MessageType.Message_OK_NO 
				                        ,RecvFuncShop);
				return;
			}
		}

		if(null != temp_Goods){
			ItemInfo temp_storeItem = userInfo.Inventory.FindStoreItem (temp_Goods.StoreItemID);
			if(null != temp_storeItem)
			{
				// The cap counts owned plus bought: owning 89 and buying a pack of 10 gives 99,
				// which is refused, while 88 plus 10 passes.
				if(temp_storeItem.Quantity + temp_Goods.TotalCount >= 99)
				{
					data = QGameDataMgr.Get.FindMessage((int)MessageKeyValue.buy_item_max_count_count);//개수가 99이상 구매 불가
					// The goods name fills the template's first placeholder.
					buyMsg = string.Format( data.Context, temp_Goods.GoodsName);

					oCallBackMsgBox.SendMsg( buyMsg ,CommonMessageBox.MessageType.Message_NON, null);
					return;
				}
			}
		}

		data = QGameDataMgr.Get.FindMessage(86);//구매 확인 메세지
		
		// With no confirmation message found, the click ends without prompting.
		if( null != data ){
			oCallBackMsgBox.SendMsg( 	data.Context
			                        ,CommonMessageBox.MessageType.Message_OK_NO 
			                        ,RecvFuncBuy);
		}
	}
	
	// 메세지 박스 버턴 선택 시 리턴 함수	
	void RecvFuncShop(bool isOk)
	{
		if (true == isOk) 
		{
			// Runs after the insufficient-funds prompt; confirming opens the bottom menu's Core or
			// Crystal purchase that matches the goods' price type.
			QDataStore temp_Goods = QGameDataMgr.Get.FindStoreData (goods_storeID);

			GameObject oLobbyButtomObject = GameObject.FindWithTag("UI_CommonBottomMenu");
			if(null != oLobbyButtomObject)
			{
				CommonBottomMenu bottomToolObject = oLobbyButtomObject.GetComponent<CommonBottomMenu>();
				if(null != bottomToolObject)
				{
					if(temp_Goods.PriceType == BUY_TYPE.Core)
					{
						bottomToolObject.OnClickEvent(CommonBottomMenu.EventType.Event_CoreBuy);
					}else if(temp_Goods.PriceType == BUY_TYPE.Crystal)
					{
						bottomToolObject.OnClickEvent(CommonBottomMenu.EventType.Event_CrystalBuy);
					}else if(temp_Goods.PriceType == BUY_TYPE.Money)
					{
						
					}
				}
			}
		}
	}

	/// <summary>
	/// Completion callback shared by both payment paths; only a successful result leads to the
	/// server request.
	/// </summary>
	void buyBack( bool isSuccess, REQ_BUY_ITEM StoreItem ){

		if( isSuccess )
		{
			//서버에 구매 전송
			QUseNetworkHelper.Get.SendBuyStoreItem (StoreItem);
		}

	}
	
	void RecvFuncBuy(bool isOk)
	{
		if (true == isOk) 
		{
			REQ_BUY_ITEM buyItemMsg = new REQ_BUY_ITEM ();
			buyItemMsg.accesstoken = Global.AccountInfo.AccessToken;
			buyItemMsg.userid = Global.PlayerInfo.UserID;
			QDataStore temp_Goods = QGameDataMgr.Get.FindStoreData (goods_storeID);
			// This name is used only by the Money payment; goods named Shield with price 6 give
			// ShieldxRMB6.
			string sGoodsName = temp_Goods.GoodsName + "xRMB" + temp_Goods.Price;
			// The request identifies the goods only by store ID, as a string; the price is not
			// sent.
			buyItemMsg.store_item = goods_storeID.ToString ();

			// money goes to the carrier pay; core and crystals are paid in the buy itself
			if(temp_Goods.PriceType == BUY_TYPE.Money)
				MoneyUtils.buyFightItem(temp_Goods.StoreID, temp_Goods.Price, buyBack, buyItemMsg, sGoodsName);
			else
				buyBack(true, buyItemMsg);
		}
	}
}
