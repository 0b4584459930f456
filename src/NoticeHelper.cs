using UnityEngine;

// Shows the account's normal notices one after another in the message box, then goes on with the login (REQ_INIT).
public class NoticeHelper : MonoBehaviour
{
    int m_index;

    public void ShowNoticePopup()
    {
        m_index = 0;
        ShowNext();
    }

    void ShowNext()
    {
        CommonMessageBox box = CommonMessageBox.Get;
        if (box != null && m_index < Global.AccountInfo.NormalNotice.Count)
        {
            box.SendMsg(Global.AccountInfo.NormalNotice[m_index++].Message, CommonMessageBox.MessageType.Message_OK, OnClose);
            return;
        }

        REQ_INIT init_req = new REQ_INIT();
        init_req.accesstoken = Global.AccountInfo.AccessToken;
        init_req.userid = Global.PlayerInfo.UserID;
        QUseNetworkHelper.Get.SendInit(init_req);
    }

    void OnClose(bool isOk)
    {
        ShowNext();
    }
}
