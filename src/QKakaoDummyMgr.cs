/*
 * Stands in for a login service on the device: a scene-wide singleton that raises its own events
 * and handles them itself. Awake subscribes each private handler to its event, and Start raises
 * LoginEvent. The login handler runs once per process, sets the player's token and raises
 * LocalUserEvent. The friend-info handler copies rows from the friend-list data table into
 * Global.PlayerInfo, and the logout handler loads the login scene.
 */
using UnityEngine;

public class QKakaoDummyMgr : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads and keeps the login handler from running a second time in
    /// the same process.
    /// </summary>
    public static bool bInit = false;

    private static QKakaoDummyMgr m_instance = null;
    public static QKakaoDummyMgr Get
    {
        get
        {
            // Reuses a component already in the scene; only when none exists does it create a new
            // GameObject to hold one.
            if (null == m_instance)
            {
                m_instance = FindObjectOfType(typeof(QKakaoDummyMgr)) as QKakaoDummyMgr;
                if (null == m_instance)
                {
                    GameObject ins = new GameObject("QKakaoDummyMgr");
                    m_instance = ins.AddComponent(typeof(QKakaoDummyMgr)) as QKakaoDummyMgr;
                }
            }
            return m_instance;
        }
    }

    #region event
    public delegate void LoginEventHandler();
    public event LoginEventHandler LoginEvent;
    public void SendLogin()
    {
        // Invokes the event directly; the handler is attached in Awake.
        LoginEvent();
    }


    public delegate void LocalUserEventHandler();
    public event LocalUserEventHandler LocalUserEvent;
    public void SendLocalUser()
    {
        LocalUserEvent();
    }

    public delegate void LogOutEventHandler();
    public event LogOutEventHandler LogOutEvent;
    public void SendLogOut()
    {
        LogOutEvent();
    }

    public delegate void FriendInfoEventHandler();
    public event FriendInfoEventHandler FriendInfoEvent;
    public void SendFriendInfo()
    {
        FriendInfoEvent();
    }

    public delegate void FriendSendMessageHandler();
    public event FriendSendMessageHandler FriendSendMessageEvent;
    public void SendFriendSendMessage()
    {
        FriendSendMessageEvent();
    }

    public delegate void UnRegisterEventHandler();
    public event UnRegisterEventHandler UnRegisterEvent;
    public void SendUnRegister()
    {
        UnRegisterEvent();
    }
    #endregion

    void eventLogin()
    {
        if( bInit )
            return;

        bInit = true;

        // Sets the token to a fixed string before moving on to the local-user step.
        Global.PlayerInfo.KakaoToken = "1";
        SendLocalUser();
    }

    void eventLocalUser()
    {
    }

    void eventLogOut()
    {
        Application.LoadLevel("LoginScene");
    }

    void eventFriendInfo()
    {
        DataTableType dt = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eFriendList);
        // The row whose AccountID matches the local user sets UserName; every other row becomes a
        // FriendData. Each call appends again, since the list is not cleared here.
        foreach (QDataFriendList data in dt.Values)
        {
            if (string.Compare(data.AccountID, Global.PlayerInfo.UserID) == 0)
            {
                Global.PlayerInfo.UserName = data.FriendProfile;
            }
            else
            {
                FriendData friend = new FriendData();
                friend.FriendID = data.AccountID;
                friend.szName = data.FriendProfile;
                friend.nRanking = 0;
                friend.bSendInvite = false;
                friend.KakaoImage = KakaoManager.Get.GetKakaoNoneImage();

                Global.PlayerInfo.FriendInfo.FriendDataList.Add(friend);
            }
        }
    }

    void eventFriendSendMessage()
    {
    }

    void eventUnRegister()
    {
    }

    void Awake()
    {
        // Unity runs Awake before Start, so these handlers are attached before Start raises the
        // login event.
        LoginEvent += this.eventLogin;
        LocalUserEvent += this.eventLocalUser;
        LogOutEvent += this.eventLogOut;
        FriendInfoEvent += this.eventFriendInfo;
        FriendSendMessageEvent += this.eventFriendSendMessage;
        UnRegisterEvent += this.eventUnRegister;

    }

    void Start()
    {
        // Starts the chain: eventLogin, then SendLocalUser, then the empty eventLocalUser.
        SendLogin();
    }

    void Update()
    {

    }
}
