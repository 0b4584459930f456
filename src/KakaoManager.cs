/*
 * Runs the Kakao login chain: Init, Login, LocalUser and FriendList each call KakaoByAndroid,
 * which answers through the matching Result method. Only the exact string "SUCCESS" moves on to
 * the next step. After the friend list arrives, player info is filled in and either the server
 * auth request is sent or the terms panel opens. Friend data comes in as pipe-delimited strings
 * that are parsed into lists, which UpdatePlayerInfo and ConnectServer read later. The class also
 * builds outgoing message text from SNS message data and handles cleanup after logout and
 * unregister.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class KakaoManager
{
    public static KakaoManager Get
    {
        get
        {
            return Singleton <KakaoManager>.Instance;
        }
    }

    /// <summary>
    /// Empty until iOSBundleVersion stores a value.
    /// </summary>
    public string BundleVersion = string.Empty;

    public Texture2D GetKakaoNoneImage()
    {
        // The as cast yields null if the resource is missing or is not a Texture2D.
        return Resources.Load("KakaoImg/NoneKakaoImg") as Texture2D;
    }

    public KakaoUserInfo m_KakaoUserInfo = new KakaoUserInfo();

    public List<KakaoFriendInfo> listKakaoFriend = new List<KakaoFriendInfo>();
    public List<KakaoAppFriendInfo> listKakaoAppFriend = new List<KakaoAppFriendInfo>();

    /// <summary>
    /// Raw pipe-delimited strings, kept next to the parsed lists; the AddStart methods clear both
    /// together.
    /// </summary>
    List<string> listFriends = new List<string>();
    List<string> listAppFriends = new List<string>();
    
    /// <summary>
    /// Optional status label; InfoMSG leaves the text alone when it is null.
    /// </summary>
    public UILabel labelMassage;

    /// <summary>
    /// Skips Init and Login and resumes the chain at the local-user step.
    /// </summary>
    public void Connect()
    {
        InfoMSG(2);
        LocalUser();
    }

    public void InfoMSG(int msg_index)
    {
        if (labelMassage != null)
        {
            QDataMessage data = QGameDataMgr.Get.FindMessage(msg_index);
            labelMassage.text = data.Context;
        }
    }
    
    public void Init()
    {
        InfoMSG(4);
        KakaoByAndroid.Get.Init();
    }

    public void Login()
    {
        InfoMSG(2);
        KakaoByAndroid.Get.Login();
    }

    public void LocalUser()
    {
        InfoMSG(2);
        KakaoByAndroid.Get.LocalUser();
    }

    public void FriendList()
    {
        //친구 정보 가저오기..
        InfoMSG(3);
        KakaoByAndroid.Get.FriendList();
    }

    /// <summary>
    /// Picks a message type id. rnd.Next(1,3) returns 1 or 2 because the upper bound is exclusive,
    /// and that is added to a hundred chosen per message kind, so Boast gives 401 or 402. Any kind
    /// not listed returns -1.
    /// </summary>
    int GetSNSType(KAKAO_SEND_MESSAGE eMSG)
    {
        System.Random rnd = new System.Random();
        int ran = rnd.Next(1,3);
        if (eMSG == KAKAO_SEND_MESSAGE.Star)
        {
            return ran + 100;
        }
        else if (eMSG == KAKAO_SEND_MESSAGE.SendStar)
        {
            return ran + 200;
        }
        else if (eMSG == KAKAO_SEND_MESSAGE.InviteParty)
        {
            return ran + 300;
        }
        else if (eMSG == KAKAO_SEND_MESSAGE.Boast)
        {
            return ran + 400;
        }
        else if (eMSG == KAKAO_SEND_MESSAGE.DissolutionParty)
        {
            return ran + 500;
        }
        else if (eMSG == KAKAO_SEND_MESSAGE.LeaveParty)
        {
            return ran + 600;
        }

        return -1;
    }

    /// <summary>
    /// Value type 1 fills in the player's own name and type 2 the friend's name; any other type
    /// gives an empty string.
    /// </summary>
    string GetSNSMsgValueType(int type, string friend_name)
    {
        string szText = string.Empty;

        if (type == 1)
        {
            szText = Global.PlayerInfo.UserName;
        }
        else if (type == 2)
        {
            szText = friend_name;
        }

        return szText;
    }

    /// <summary>
    /// msg_type is the number of placeholders. 0 returns the context unchanged, and 1 to 3 fill {0}
    /// to {2} from value. Any other count yields an empty string.
    /// </summary>
    string GetSNSContext(int msg_type, string context, string[] value)
    {
        if (msg_type == 0)
        {
            return context;
        }
        else if (msg_type == 1)
        {
            return string.Format(context, value[0]);
        }
        else if (msg_type == 2)
        {
            return string.Format(context, value[0], value[1]);
        }
        else if (msg_type == 3)
        {
            return string.Format(context, value[0], value[1], value[2]);
        }

        return string.Empty;
    }
    
    /// <summary>
    /// Looks up a random variant for the message kind, fills three slots by their value types, then
    /// formats the context. For example, MessageType 2 with ValueType0 1 and ValueType1 2 puts the
    /// player's name into {0} and the friend's into {1}. Returns an empty string when no entry
    /// exists for the id.
    /// </summary>
    public string GetKakaoSendMessage(string friend_name, KAKAO_SEND_MESSAGE eMSG)
    {
        int type = GetSNSType(eMSG);

        QDataSNSMessage info = Global.GameDataMgr.FindSNSMessage(type);

        if (info != null)
        {
            string[] sz = new string[3];
            //값 타입..
            sz[0] = GetSNSMsgValueType(info.ValueType0, friend_name);
            sz[1] = GetSNSMsgValueType(info.ValueType1, friend_name);
            sz[2] = GetSNSMsgValueType(info.ValueType2, friend_name);

            return GetSNSContext(info.MessageType, info.Context, sz);
        }

        return string.Empty;
    }

	public void SendMessage(string friend_id, string friend_name, KAKAO_SEND_MESSAGE eMSG)
    {
        // The text is sent even when it comes back empty.
        string sz = GetKakaoSendMessage(friend_name, eMSG);

		KakaoByAndroid.Get.SendMessage(friend_id, sz);
    }

    public void Logout()
    {
        KakaoByAndroid.Get.Logout();
    }

    public void Unregister()
    {
        KakaoByAndroid.Get.Unregister();
    }

    public void GuestLogin()
    {
        KakaoByAndroid.Get.GuestLogin();
    }

    public void SendPaymentInfo(string platform, string price, string currency)
    {
        Debug.LogError("SendPaymentInfo Send");
        KakaoByAndroid.Get.SendPaymentInfo(platform, price, currency);
    }

    /// <summary>
    /// Clears both the raw and the parsed friend lists; nCount is not read.
    /// </summary>
    public void friends_AddStart(string nCount)
    {
        listFriends.Clear();
        listKakaoFriend.Clear();
    }

    public void appFriends_AddStart(string nCount)
    {
        listAppFriends.Clear();
        listKakaoAppFriend.Clear();
    }
    
    //친구 리스트 추가
    public void friends_Add(string friendInfo)
    {
        // The raw string is stored before parsing, so it stays in listFriends even if parsing
        // fails.
        listFriends.Add(friendInfo);

        // Expects user_id|nickname|profile_image_url|message_blocked. Split returns at least one
        // element, so the length check always passes. A string with fewer than four fields throws
        // while indexing, before listKakaoFriend is changed.
        string[] sz = friendInfo.Split('|');

        if (sz.Length > 0)
        {
            KakaoFriendInfo info = new KakaoFriendInfo();

            info.user_id = sz[0];
            info.nickname = sz[1];
            info.profile_image_url = sz[2];
            info.message_blocked = sz[3];

            listKakaoFriend.Add(info);
        }
    }

    public void appFriends_Add(string appFriendInfo)
    {
        listAppFriends.Add(appFriendInfo);
        
        // Uses the same four-field format as friends_Add, but fills the app-friend lists.
        string[] sz = appFriendInfo.Split('|');

        if (sz.Length > 0)
        {
            KakaoAppFriendInfo info = new KakaoAppFriendInfo();

            info.user_id = sz[0];
            info.nickname = sz[1];
            info.profile_image_url = sz[2];
            info.message_blocked = sz[3];
           
            listKakaoAppFriend.Add(info);
        }
    }
    
    /// <summary>
    /// The end markers do nothing; the lists are complete after the last add.
    /// </summary>
    public void friends_AddEnd(string nCount)
    {
    }

    public void appFriends_AddEnd(string nCount)
    {

    }

    /// <summary>
    /// A success result moves the chain to Login; any other result stops it with no further call.
    /// </summary>
    public void kakaoInitResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
            Login();
        }
        else
        {
        }
    }
    
    public void kakaoLoginResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
            LocalUser();
        }
        else
        {
        }
    }
    
    /// <summary>
    /// On success, clears player state and returns to LoginScene; any other result does nothing.
    /// </summary>
    public void kakaoLogoutResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
            ResetPlayer();
            Application.LoadLevel("LoginScene");
        }
    }

    // the signed-out player: no friends, messages, party, ranks or access token
    public void ResetPlayer()
    {
        // The friend and message lists are emptied before PlayerInfo.Reset runs; the group data,
        // rank scores and access token are cleared afterwards.
        Global.PlayerInfo.FriendInfo.InviteFriendDataList.Clear();
        Global.PlayerInfo.FriendInfo.FriendDataList.RemoveRange(0, Global.PlayerInfo.FriendInfo.FriendDataList.Count);
        Global.PlayerInfo.MsgList.RemoveRange(0, Global.PlayerInfo.MsgList.Count);

        Global.PlayerInfo.Reset();
        Global.GroupInfo.SetGroupData(null);
        RankScoreMgr.Get.Clear();
        Global.AccountInfo.AccessToken = null;
    }
    
    public void kakaoSendMessageResult(string result)
    {
    }

    /// <summary>
    /// After a successful unregister, a party captain sends a dissolution notice to every other
    /// slot, and a member sends a leave notice. LoginScene is then loaded; ResetPlayer is not
    /// called on this path.
    /// </summary>
    public void kakaoUnregisterResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
            GroupData data = Global.GroupInfo.groupData;

            if (data != null)
            {
                if (data.IsCaptain() == true)
                {
                    int index = data.GetMyIndex();

                    // Walks fixed party slots 0 to 4 and skips the player's own slot from
                    // GetMyIndex.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i == index) continue;

                        string friend_id = data.GetMemberID(i);

                        Get.SendMessage(friend_id, Global.PlayerInfo.GetFriendName(friend_id),
                                               KAKAO_SEND_MESSAGE.DissolutionParty);
                    }
                    // 팀 해산메시지.
                }
                else
                {
                    // Slot 0 is treated as the captain here.
                    string friend_id_c = data.GetMemberID(0);
                    Get.SendMessage(friend_id_c, Global.PlayerInfo.GetFriendName(friend_id_c), KAKAO_SEND_MESSAGE.LeaveParty);

                    // 팀장에게 탈퇴 메시지.
                }
            }
    
            Application.LoadLevel("LoginScene");
        }
        else
        {
        }
    }
    
    public void kakaoLocalUserResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
            FriendList();   
        }
        else
        {
        }
    }
    
    public void kakaoFriendListResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
           // Must run before ConnectServer, which reads UserID and KakaoToken from PlayerInfo
           // after they are set here.
           UpdatePlayerInfo(); 
           // a returning user has agreed to the terms already
           if (DataSerializeMgr.GetBool("TermsAndConditions", false))
               ConnectServer();
           else
               Global.UtilFunction.GetChild_AtLogin("TermsAndConditionsPanel").GetComponent<TermsAndConditionsPanel>().Open();
        }
        else
        {

        }
    }

    public void kakaoErrorMessage(string error)
    {
    }

    public void setLocalUserInfo(string resultStr)
    {
        // Expects user_id|nickname|profile_image_url; fewer fields throw while indexing.
        string[] sz = resultStr.Split('|');

        if (sz.Length > 0)
        {
            m_KakaoUserInfo.user_id = sz[0];
            m_KakaoUserInfo.nickname = sz[1];
            m_KakaoUserInfo.profile_image_url = sz[2];
        }
    }

    public void setModelName(string modelName)
    {
    }

    public void setTokensFrom(string tokenInfo)
    {
        // Expects accessToken|refreshToken.
        string[] sz = tokenInfo.Split('|');
        if (sz.Length > 0)
        {
            m_KakaoUserInfo.accessToken = sz[0];
            m_KakaoUserInfo.refreshToken = sz[1];
        }
    }

    public void SendPaymentInfoResult(string result)
    {
        if (string.Compare(result, "SUCCESS") == 0)
        {
            Debug.Log("SendPaymentInfoResult SUCCESS"); //value 확인 
        }
        else
        {
            Debug.Log("SendPaymentInfoResult FALSE");
           
        }
    }

    public string GetAccountEmail()
    {
        return KakaoByAndroid.Get.GetAccountEmail();
    }
    /// <summary>
    /// Copies the local user into PlayerInfo and LocalUserID, saves it and loads the photo. App
    /// friends go into FriendDataList, and friends whose user_id matches no app friend go into
    /// InviteFriendDataList. For example, friends {A,B} with app friends {B,C} give FriendDataList
    /// B,C and invite list A. These lists are appended to here, not cleared; ResetPlayer empties
    /// them.
    /// </summary>
    void UpdatePlayerInfo()
    {
        Global.PlayerInfo.UserID = LocalUserID.Get.m_szUserID = m_KakaoUserInfo.user_id;
        Global.PlayerInfo.UserName = m_KakaoUserInfo.nickname;
        Global.PlayerInfo.ProfileImageUrl = m_KakaoUserInfo.profile_image_url;
        Global.PlayerInfo.KakaoToken = m_KakaoUserInfo.accessToken;
        QUseNetworkHelper.Get.LoadPlayerPhoto();
        LocalUserID.Get.SaveInfo();
        foreach (KakaoAppFriendInfo info in listKakaoAppFriend)
        {
            FriendData friend = new FriendData();

            friend.FriendID = info.user_id;
            friend.szName = info.nickname;
            friend.nRanking = 0;
            friend.bSendInvite = false;
            friend.ProfileImageUrl = info.profile_image_url;
            
            Global.PlayerInfo.FriendInfo.FriendDataList.Add(friend);
        }

        foreach (KakaoFriendInfo info in listKakaoFriend)
        {
            bool bAdd = false;
            foreach (KakaoAppFriendInfo item in listKakaoAppFriend)
            {
                if (string.Compare(item.user_id, info.user_id) == 0)
                {
                    bAdd = true;
                }
                    
            }

            if (bAdd == false)
            {
                FriendData friend = new FriendData();
               
                friend.FriendID = info.user_id;
                friend.szName = info.nickname;
                friend.nRanking = 0;
                friend.bSendInvite = false;
                friend.ProfileImageUrl = info.profile_image_url;

                Global.PlayerInfo.FriendInfo.InviteFriendDataList.Add(friend);
            }
        }
    }
    
    public void ConnectServer()
    {
        // Shows the wait indicator before the request is built and sent.
        WaitNetworkMgr.Get.Show("LOGIN_PROCESS");
        
        REQ_AUTH req = new REQ_AUTH();

        req.userid = Global.PlayerInfo.UserID;
        req.kakaotoken = Global.PlayerInfo.KakaoToken;
        req.clientversion = Global.ClientInfo.Version; // 업그레이드 용도..

        StringBuilder builder = new StringBuilder();

        // The friends field lists friend ids, then app-friend ids, each followed by a comma, so
        // {11} and {22} give "11,22,". An id in both lists appears twice.
        foreach (KakaoFriendInfo item in listKakaoFriend)
        {
            builder.AppendFormat("{0},", item.user_id);
        }

        foreach (KakaoAppFriendInfo info in listKakaoAppFriend)
        {
            builder.AppendFormat("{0},", info.user_id);
        }

        req.friends = builder.ToString();
        req.devicename = SystemInfo.deviceModel;
        req.osinfo = SystemInfo.operatingSystem;
        req.macaddr = AOSSubSystemManager.Get.GetMacAddress();
        req.appid = AOSSubSystemManager.Get.GetGCMRegId(); // gcm토큰
        QUseNetworkHelper.Get.SendAuth(req);    
    }

    public void iOSBundleVersion(string version)
    {
        BundleVersion = version;
    }
}
