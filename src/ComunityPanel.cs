using UnityEngine;

/// <summary>
/// The community message list (on GiftGrid): one row of m_ItemPrefab per PlayerInfo.MsgList entry, gift or
/// party invite, rebuilt on "OnAwake". A row clicked ("OnRecvClickEvent") takes its gift or accepts its invite.
/// </summary>
public class ComunityPanel : MonoBehaviour
{
    public enum CommunityItemType
    {
        Gift,
        PartyInvite,
    }

    public GameObject m_ItemPrefab;

    void OnAwake()
    {
        for (int i = transform.childCount - 1; i >= 0; --i)
            Destroy(transform.GetChild(i).gameObject);
        if (null == m_ItemPrefab)
            return;

        foreach (MsgData msg in Global.PlayerInfo.MsgList)
        {
            GameObject row = NGUITools.AddChild(gameObject, m_ItemPrefab);
            CommunityCheckEvent check = row.GetComponent<CommunityCheckEvent>();
            if (null != check)
                check.type = msg.MsgType == (int)Gift_Message_Flag.Party_invite ? CommunityItemType.PartyInvite : CommunityItemType.Gift;
            CommunityRecvEventHandler recv = row.GetComponent<CommunityRecvEventHandler>();
            if (null != recv)
                recv.msg_data = msg;
            foreach (CommunityEventHandler handler in row.GetComponentsInChildren<CommunityEventHandler>())
                handler.msgData = msg;
        }

        UIGrid grid = GetComponent<UIGrid>();
        if (null != grid)
            grid.Reposition();
    }

    void OnRecvClickEvent(GameObject row)
    {
        REQ_ACCEPT_MSG req = new REQ_ACCEPT_MSG();
        req.msgid = row.GetComponent<CommunityRecvEventHandler>().msg_data.MsgID;
        req.userid = Global.PlayerInfo.UserID;
        req.accesstoken = Global.AccountInfo.AccessToken;
        req.accept = true;
        QUseNetworkHelper.Get.SendAcceptMsg(req);
    }
}
