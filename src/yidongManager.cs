using UnityEngine;

// Carrier ("yidong") payment for crystal packs, through the pay stand-in. A paid order is reported as
// a payment of the billing entry the shop chose (ShopBuyMsg.BuyItemIndex).
public class yidongManager
{
    private static yidongManager m_instance = null;
    public static yidongManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new yidongManager();
            return m_instance;
        }
    }

    bool m_bInit;

    public void Init()
    {
        m_bInit = true;
    }

    public void buy(int fee)
    {
        if (!m_bInit)
            return;
        CarrierPay.Pay("PAY_CODE_CRYSTAL", fee, 1, "Crystal xRMB" + fee, OnPayResult);
    }

    void OnPayResult(bool isPaid)
    {
        if (!isPaid)
            return;

        REQ_PAYMENT req = new REQ_PAYMENT();
        req.userid = Global.PlayerInfo.UserID;
        req.accesstoken = Global.AccountInfo.AccessToken;
        req.store_item_id = Global.ShopBuyMsg.BuyItemIndex.ToString();
        req.client_ver = Global.ClientInfo.Version;
        QUseNetworkHelper.Get.SendPayMent(req);
    }
}
