/*
 * Handles the buy button in the item shop. OnClick takes the first checked UICheckbox under the
 * button's parent and passes it to BuyItem. BuyItem builds a REQ_BUY_ITEM from the account and the
 * ItemShopBtn index, checks the balance for all but crystal purchases, and sends a request chosen
 * by the button's ItemType. Core and star packs go through MoneyUtils.buyShop, which reports back
 * to buyBack. Crystal packs go through yidongManager with a fee taken from the billing row.
 */
using UnityEngine;

public class FightBuyItemClick : MonoBehaviour {

    public CommonMessageBox MessageBox;

    // Use this for initialization
    void Start () {   
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Only the first checked checkbox is bought. If none is checked, a no-selection message is
        // shown instead.
        UICheckbox[] cks = transform.parent.GetComponentsInChildren<UICheckbox>();
        foreach (UICheckbox ck in cks)
        {
            if (ck != null && ck.isChecked == true)
            {
                BuyItem(ck.gameObject);
                return;
            }
        }

        QDataMessage dm = QGameDataMgr.Get.FindMessage((int)MessageKeyValue.no_select_item_to_buy);
        MessageBox.SendMsg(dm.Context, CommonMessageBox.MessageType.Message_NON, null);
        return;
    }

    // the carrier pay's answer: a paid core or star pack is granted
    void buyBack(bool isSuccess, REQ_BUY_ITEM buyItem, STORE_UITYPE type)
    {
        // Nothing is sent when isSuccess is false. On success, CoreBuy sends the core request and
        // every other type sends the star request.
        if (isSuccess && type == STORE_UITYPE.CoreBuy)
            QUseNetworkHelper.Get.SendBuyCoreItem(buyItem);
        else if (isSuccess)
            QUseNetworkHelper.Get.SendBuyStarItem(buyItem);
    }

    void BuyItem(GameObject obj)
    {
        ItemShopBtn btn = obj.GetComponent<ItemShopBtn>();
        // Without an ItemShopBtn only the error is logged; the whole purchase block below is
        // skipped.
        if (btn == null)
        {
            Debug.LogError("BuyItem find index");
        }
        string tem = string.Empty;
        QDataMessage dm = null;
        if (btn != null)
        {
            PlayerInfo playInfo = Global.PlayerInfo;
            REQ_BUY_ITEM buyItem = new REQ_BUY_ITEM();
            buyItem.accesstoken = Global.AccountInfo.AccessToken;
            buyItem.userid = playInfo.UserID;
            // The server request names the item by the button's RealIndex, which is also the key
            // used for the store and billing lookups.
            buyItem.store_item = btn.RealIndex.ToString();

            QDataStore item = QGameDataMgr.Get.FindStoreData(btn.RealIndex);

            if (btn.ItemType != STORE_UITYPE.CrystalBuy)			// 购买钻石的不判断余额
            {
                bool isMax = false;
                if (item.PriceType == BUY_TYPE.Core)
                {
                    if (item.Price > playInfo.Core)
                    {
                        isMax = true;
                        // Message 12 is shown when Core is short and message 13 when Crystal is
                        // short. A price equal to the balance passes.
                        dm = QGameDataMgr.Get.FindMessage(12);
                    }
                }
                else if (item.PriceType == BUY_TYPE.Crystal)
                {
                    if (item.Price > playInfo.Crystal)
                    {
                        isMax = true;
                        dm = QGameDataMgr.Get.FindMessage(13);
                    }
                }
                if (isMax == true)
                {
                    MessageBox.SendMsg(dm.Context, CommonMessageBox.MessageType.Message_OK_NO, null);
                    return;
                }
            }

            switch (btn.ItemType)
            {
                case STORE_UITYPE.StoreItem:
                    {
                        if (item != null)
                        {
                            ItemInfo inv = playInfo.Inventory.FindStoreItem(item.StoreItemID);
                            // A held quantity of 99 or more blocks the purchase with the max-count
                            // message, formatted with the goods name.
                            if (inv != null && inv.Quantity >= 99)
                            {
                                dm = QGameDataMgr.Get.FindMessage((int)MessageKeyValue.buy_item_max_count_count);
                                tem = string.Format(dm.Context, item.GoodsName);
                                MessageBox.SendMsg(tem, CommonMessageBox.MessageType.Message_NON, null);
                                return;
                            }

                            // Items whose BaseQuantity is above 1 are sent as period items and the
                            // rest as single store items.
                            if (item.BaseQuantity > 1)
                            {
                                QUseNetworkHelper.Get.SendBuyPeriodItem(buyItem);
                            }
                            else
                            {
                                QUseNetworkHelper.Get.SendBuyStoreItem(buyItem);
                            }
                        }
                    }
                    break;
                case STORE_UITYPE.CoreBuy: // 购买恒星
                    {
                        // At tutorial step 8, buying core advances the tutorial to step 9 and
                        // removes the "XinShou" object before the payment starts.
                        if (XinShouManager.Instance.Step == 8)
                        {
                            XinShouManager.Instance.Step++;
                            JuQingManager.Instance.SetJuQing(XinShouManager.Instance.Step, XinShouManager.Instance.OnStep9);
                            Destroy(GameObject.Find("XinShou"));
                        }

                        // The payment result comes back through buyBack, together with the
                        // prepared request and the button's ItemType.
                        MoneyUtils.buyShop(item.Price, buyBack, buyItem, btn.ItemType, item.StoreID, item.GoodsName + "xRMB" + item.Price);
                        Debug.Log("BuyItem::" + btn.RealIndex.ToString());
                        break;
                    }
                case STORE_UITYPE.StarBuy: // 购买五角形
                    {
                        MoneyUtils.buyShop(item.Price, buyBack, buyItem, btn.ItemType, item.StoreID, item.GoodsName + "xRMB" + item.Price);
                        Debug.Log("BuyItem::" + btn.RealIndex.ToString());
                        break;
                    }
                case STORE_UITYPE.CrystalBuy:	// 购买钻石
                    {
                        // The fee is chosen by the billing row ID, with IDs 1 to 6 mapping to 5,
                        // 10, 15, 25, 40 and 60. Any other ID leaves the fee at 0. Nothing happens
                        // when yidongManager.Instance is null.
                        QDataBilling data = QGameDataMgr.Get.FindBilling(btn.RealIndex);
                        if (yidongManager.Instance != null)
                        {
                            int fee = 0;
                            if (data.ID == 1)
                            {
                                fee = 5;
                            }
                            else if (data.ID == 2)
                            {
                                fee = 10;
                            }
                            else if (data.ID == 3)
                            {
                                fee = 15;
                            }
                            else if (data.ID == 4)
                            {
                                fee = 25;
                            }
                            else if (data.ID == 5)
                            {
                                fee = 40;
                            }
                            else if (data.ID == 6)
                            {
                                fee = 60;
                            }
                            // The index is stored in Global.ShopBuyMsg before the buy call starts,
                            // so it is already set when the purchase is processed.
                            Global.ShopBuyMsg.BuyItemIndex = btn.RealIndex;
                            yidongManager.Instance.buy(fee);
                        }
                    }
                    break;
            }
        }
    }
}
