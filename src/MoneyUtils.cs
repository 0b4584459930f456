/*
 * Starts a payment for a shop item, a fight item, a plane or weapon unlock, or a game continue,
 * and routes the completion back to the caller. Each buy method records its kind in sdkType,
 * stores its callback and payload in static fields, and asks Server.Get.paySDK to charge a pay
 * code. orderBack later reads those fields to call the matching callback. Because the state is
 * shared, a second purchase started before orderBack runs replaces the first one's callback and
 * payload.
 */
using UnityEngine;

public class MoneyUtils : MonoBehaviour
{
    /// <summary>
    /// Kind of the pending purchase; orderBack dispatches on it.
    /// </summary>
    private static BuySDKType sdkType;
    private static REQ_BUY_ITEM sStoreItem;
    private static STORE_UITYPE sType;
    private static buyBack sBack;
    private static buyBackItem sBackItem;
    private static buyMainBack sMainBack;
    private static RES_UNLOCK_MAIN sMainRes;
    private static buySubBack sSubBack;
    private static RES_UNLOCK_SUB sSubRes;
    private static continueGameBack sConBack;

    /// <summary>
    /// When true, each buy method skips paySDK and reports success at once.
    /// </summary>
    private static bool isDebug = false;

    public delegate void buyBack(bool isSuccess, REQ_BUY_ITEM StoreItem,STORE_UITYPE type);
    public delegate void buyBackItem(bool isSuccess, REQ_BUY_ITEM StoreItem);
    public delegate void buyMainBack(bool isSuccess, RES_UNLOCK_MAIN item);
    public delegate void buySubBack(bool isSuccess, RES_UNLOCK_SUB item);
    public delegate void continueGameBack(bool isSuccess);


    /// <summary>
    /// 구매 완료
    /// </summary>
    /// <param name="isSucess"></param>
    public static void orderBack(bool isSucess)
    {
        // Calls the callback stored by the most recent buy call and passes the payload saved with
        // it.
        if (sdkType == BuySDKType.Buy_Shop)
        {
            sBack(isSucess, sStoreItem, sType);
        }
        else if (sdkType == BuySDKType.Buy_Fight_Item)
        {
            sBackItem(isSucess,sStoreItem);
        }
        else if (sdkType == BuySDKType.Unlock_Main)
        {
            sMainBack(isSucess,sMainRes);
        }
        else if (sdkType == BuySDKType.Unlock_Sub)
        {
            sSubBack(isSucess,sSubRes);
        }
        else if (sdkType == BuySDKType.Continue_Game)
        {
            if (isSucess)
            {
                // Set before sConBack runs, so the callback already sees the new time.
                newContinuePanel.conTime = Server.time;
            }            
            sConBack(isSucess);
        }
    }


    #region 구매商店
    /// <summary>
    /// 구매商店
    /// </summary>
    /// <param name="money"></param>
    public static void buyShop(int money, buyBack back, REQ_BUY_ITEM StoreItem, STORE_UITYPE type, int itemId,string record)
    {
        // Shared state is overwritten before the pay code is checked.
        sdkType = BuySDKType.Buy_Shop;
        sStoreItem = StoreItem;
        sType = type;
        sBack = back;

        string payCode = null;

        // Maps four product ids to pay codes. For any other id, payCode stays null, no payment
        // request is sent and nothing here calls back.
        if (itemId == (int)PRODUCTID.PRODUCTID_GOLD0_A)
        {
            payCode = "PAY_CODE_SHOP_1";
        }
        else if (itemId == (int)PRODUCTID.PRODUCTID_GOLD1_A)
        {
            payCode = "PAY_CODE_SHOP_2";
        }
        else if (itemId == (int)PRODUCTID.PRODUCTID_CASH0_A)
        {
            payCode = "PAY_CODE_SHOP_3";
        }
        else if (itemId == (int)PRODUCTID.PRODUCTID_CASH1_A)
        {
            payCode = "PAY_CODE_SHOP_4";
        }

        // In debug mode the callback is called directly rather than through orderBack, and it
        // reports success even when no pay code matched.
        if (isDebug)
        {
            back(true,StoreItem,type);
        }
        else
        {
            if (payCode != null)
                Server.Get.paySDK(payCode, money, 1, record);
        }

    }
    #endregion

    #region 구매游戏道具
    /// <summary>
    /// 구매游戏道具
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="money"></param>
    public static void buyFightItem(int itemId, int money, buyBackItem back, REQ_BUY_ITEM StoreItem,string record)
    {
        // Shares sStoreItem with buyShop; only sdkType tells orderBack which callback to use.
        sdkType = BuySDKType.Buy_Fight_Item;
        sStoreItem = StoreItem;
        sBackItem = back;

        string payCode = null;
        // Maps five item types to pay codes; any other id sends nothing outside debug mode.
        if (itemId == (int)ITEMTYPE.ITEMTYPE_ATTACKLUCKY)
        {
            payCode = "PAY_CODE_ITEM_1";
        }
        else if (itemId == (int)ITEMTYPE.ITEMTYPE_FORFAIT)
        {
            payCode = "PAY_CODE_ITEM_2";
        }
        else if (itemId == (int)ITEMTYPE.ITEMTYPE_ADDSCORE)
        {
            payCode = "PAY_CODE_ITEM_3";
        }
        else if (itemId == (int)ITEMTYPE.ITEMTYPE_BULLETRELOAD)
        {
            payCode = "PAY_CODE_ITEM_4";
        }
        else if (itemId == (int)ITEMTYPE.ITEMTYPE_LIFERELOAD)
        {
            payCode = "PAY_CODE_ITEM_5";
        }

        if (isDebug)
        {
            back(true,StoreItem);
        }
        else
        {
            if (payCode != null)
                Server.Get.paySDK(payCode, money, 1, record);
        }

    }
    #endregion

    #region 解锁飞机
    /// <summary>
    /// 解锁飞机
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="money"> 0 货币方式, 기타 실제돈</param>
    public static void unlockMain(int itemId, int money,buyMainBack back,RES_UNLOCK_MAIN res,string record)
    {
        // Maps three plane ids to pay codes; any other id sends no request outside debug mode.
        sdkType = BuySDKType.Unlock_Main;
        sMainBack = back;
        sMainRes = res;

        string payCode = null;

        if (itemId == (int)MAINPLANEIDX.MAINPLANEIDX_OPRTHUNDER)
        {
            payCode = "PAY_CODE_MAIN_1";
        }
        else if (itemId == (int)MAINPLANEIDX.MAINPLANEIDX_B2SPIRIT)
        {
            payCode = "PAY_CODE_MAIN_2";
        }
        else if (itemId == (int)MAINPLANEIDX.MAINPLANEIDX_F117)
        {
            payCode = "PAY_CODE_MAIN_3";
        }

        if (isDebug)
        {
            back(true,res);
        }
        else
        {
            if (payCode != null)
                Server.Get.paySDK(payCode, money, 1, record);
        }

    }
    #endregion

    #region 解锁武器
    /// <summary>
    /// 解锁武器
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="money"> 0 货币方式, 기타 실제돈</param>
    public static void unlockSub(int itemId, int money,buySubBack back,RES_UNLOCK_SUB res,string record)
    {
        // Maps two weapon ids to pay codes; any other id sends no request outside debug mode.
        sdkType = BuySDKType.Unlock_Sub;
        sSubBack = back;
        sSubRes = res;

        string payCode = null;
        if (itemId == (int)SUBPLANEIDX.SUBPLANEIDX_BOMB)
        {
            payCode = "PAY_CODE_SUB_1";
        }
        else if (itemId == (int)SUBPLANEIDX.SUBPLANEIDX_LANCE)
        {
            payCode = "PAY_CODE_SUB_2";
        }

        if (isDebug)
        {
            back(true,res);
        }
        else
        {
            if (payCode != null)
                Server.Get.paySDK(payCode, money, 1, record);
        }

    }
        #endregion

    #region 继续游戏
    /// <summary>
    /// 继续游戏
    /// </summary>
    /// <param name="money"></param>
    public static void continueGame(int money,continueGameBack back,string record)
    {
        // Uses one fixed pay code, so there is no id to map.
        sdkType = BuySDKType.Continue_Game;
        sConBack = back;

        if (isDebug)
        {//무료 통과
            // Unlike the other buy methods, debug mode here goes through orderBack, so conTime is
            // stamped in debug mode too.
            orderBack(true);
        }
        else
        {
            Server.Get.paySDK("PAY_CODE_CONTINUE", money, 1, record);
        }
    }
    #endregion
}
