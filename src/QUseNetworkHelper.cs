/*
 * Answers each request on the client. Login starts in SendAuth, which fills the account with fresh
 * tokens and the notices. It then stops at the first pending popup (maintenance, client update,
 * server version, notices) or goes straight to SendInit, which builds the week's score list and
 * loads the lobby. Purchases and rewards change Global.PlayerInfo directly and then call
 * BottomUIUpdate so the bottom menu and core views show the new balances. Held items are counted
 * in DataSerializeMgr under string keys and copied into the inventory whenever a count changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The game's requests. There is no game server: each Send* does the request's work locally through
/// PlayerInfo, BuyItemManager, GroupInfo and the data tables, then what the caller waits for (UI update,
/// popup, scene load) in the same frame.
/// </summary>
public class QUseNetworkHelper : MonoBehaviour
{
    /// <summary>
    /// SendStart copies this into the new game's magnetic item and resets it to false, so a value
    /// set beforehand holds for one game only.
    /// </summary>
    public static bool IsMagneticRange = false;

    // a friend can be sent a star once an hour
    const int STAR_SEND_SECOND = 3600;

    private static QUseNetworkHelper m_instance = null;
    public static QUseNetworkHelper Get
    {
        get
        {
            if (null == m_instance)
            {
                // A helper already in the scene, with its popups wired, is found before a new one
                // is created. A created helper has its popup fields null.
                m_instance = FindObjectOfType(typeof(QUseNetworkHelper)) as QUseNetworkHelper;
                if (null == m_instance)
                {
                    GameObject obj = new GameObject("QUseNetworkHelper");
                    m_instance = obj.AddComponent<QUseNetworkHelper>();
                }
            }
            return m_instance;
        }
    }

    public GameObject m_objNoticeHelper;
    public ClientVersionUpdatePopup m_ClientVersionPopup;
    public ServerVersionUpdatePopup m_ServerVersionPopup;
    public ServerCheckNotice m_ServerCheckNotice;

    void Awake()
    {
        // Awake overwrites whatever Get found or created earlier, so the last helper to wake
        // becomes the instance.
        m_instance = this;
        // Without an assigned object, the notice helper goes on this GameObject, where SendAuth
        // later looks for it.
        if (null == m_objNoticeHelper)
            m_objNoticeHelper = gameObject;
        if (null == m_objNoticeHelper.GetComponent<NoticeHelper>())
            m_objNoticeHelper.AddComponent<NoticeHelper>();
    }

    #region login
    // the game server stand-in's login answer (RES_AUTH)
    public void SendAuth(REQ_AUTH req)
    {
        // Each login gets fresh random tokens, each 32 hex digits in the N format.
        Global.AccountInfo.AccessToken = Guid.NewGuid().ToString("N");
        Global.AccountInfo.Gamecode = Global.ClientInfo.GameCode;
        Global.AccountInfo.WMGuid = req.userid;
        Global.AccountInfo.WMAuth = Guid.NewGuid().ToString("N");
        // The three notice lists are parsed from JSON text on every login. Malformed text makes
        // JsonMapper throw before any popup shows.
        Global.AccountInfo.NormalNotice = JsonMapper.ToObject<List<NoticeInfo>>(GameServer.NormalNotice);
        Global.AccountInfo.EventNotice = JsonMapper.ToObject<List<NoticeInfo>>(GameServer.EventNotice);
        Global.AccountInfo.LineNotice = JsonMapper.ToObject<List<NoticeInfo>>(GameServer.LineNotice);
        // The waiting overlay is hidden before any popup or scene change.
        WaitNetworkMgr.Get.HideForce();

        // Maintenance stops the login here, and nothing later in this method runs.
        if (!string.IsNullOrEmpty(GameServer.MaintenanceMessage))
        {
            m_ServerCheckNotice.ShowPopup();
            return;
        }

        // an older client is asked to update first; closing the popup goes on with the login
        if (!string.IsNullOrEmpty(GameServer.ClientVersion) && new Version(req.clientversion) < new Version(GameServer.ClientVersion) && null != m_ClientVersionPopup)
        {
            m_ClientVersionPopup.ShowPopup();
            return;
        }

        if (!string.IsNullOrEmpty(GameServer.ServerVersionMessage))
        {
            m_ServerVersionPopup.SendMsg(GameServer.ServerVersionMessage);
            return;
        }

        // Notices come before REQ_INIT. NoticeHelper sends the same init after the last one, but
        // with PlayerInfo.UserID in place of req.userid.
        if (Global.AccountInfo.NormalNotice.Count > 0)
        {
            m_objNoticeHelper.GetComponent<NoticeHelper>().ShowNoticePopup();
            return;
        }

        REQ_INIT init_req = new REQ_INIT();
        init_req.accesstoken = Global.AccountInfo.AccessToken;
        init_req.userid = req.userid;
        SendInit(init_req);
    }

    public void SendInit(REQ_INIT req)
    {
        // The player is initialised from a fresh RES_INIT holding its default values.
        Global.PlayerInfo.OnInit(new RES_INIT());

        // the week's scores: the player's own as saved, zero for each friend, whose scores nothing here keeps
        List<ScoreData> scores = new List<ScoreData>();
        ScoreData own = new ScoreData();
        own.UpdatePlayerInfo();
        scores.Add(own);
        // Each friend gets an entry with only its Id set.
        foreach (FriendData friend in Global.PlayerInfo.FriendInfo.FriendDataList)
        {
            ScoreData score = new ScoreData();
            score.Id = friend.FriendID;
            scores.Add(score);
        }
        Global.PlayerInfo.UpdateScoreData(scores);
        // Loading the lobby scene ends the login flow.
        Application.LoadLevel("RenewalLobbyScene");
    }

    public void LoadPlayerPhoto()
    {
        // Nothing is downloaded: the default image from KakaoManager is used, and the flag is set
        // so the photo counts as loaded.
        Global.PlayerInfo.Photo = KakaoManager.Get.GetKakaoNoneImage();
        Global.PlayerInfo.DownloadPhoto = true;
    }

    public void LoadFriendPhoto(FriendData friend)
    {
        // A friend already marked keeps the image it has.
        if (friend.bDownloadImage)
            return;
        friend.KakaoImage = KakaoManager.Get.GetKakaoNoneImage();
        friend.bDownloadImage = true;
    }

    public void BottomUIUpdate()
    {
        // Without a tagged bottom menu in the scene, only the store core views are refreshed.
        GameObject bottom = GameObject.FindWithTag("UI_CommonBottomMenu");
        CommonBottomMenu menu = null != bottom ? bottom.GetComponent<CommonBottomMenu>() : null;
        if (null != menu)
        {
            menu.UpdateCore(Global.PlayerInfo.Core);
            menu.UpdateCrystal(Global.PlayerInfo.Crystal);
            menu.UpdateStar(Global.PlayerInfo.GameTicket.Quantity);
        }

        // FindObjectsOfType returns active objects only, so hidden store views are not refreshed
        // here.
        foreach (StoreCoreView view in FindObjectsOfType(typeof(StoreCoreView)))
        {
            view.UpdateCore();
        }
    }
    #endregion

    #region lobby
    public void SendCheckIn(REQ_CHECKIN req)
    {
        PlayerInfo player = Global.PlayerInfo;
        // The reward flag is cleared, and the time is stored in PlayerPrefs as local DateTime
        // ticks, before the gift is granted.
        player.CheckInReward = false;
        PlayerPrefs.SetString("LastCheckIn", DateTime.Now.Ticks.ToString());

        RES_CHECKIN res = new RES_CHECKIN();
        // The gift is the row whose ID equals the check-in count. A count with no row grants
        // nothing, but the panel is still told of success.
        res.GiftID = player.CheckInCount;
        GrantGift(res.GiftID);

        AttendancePanel panel = FindAttendancePanel();
        if (null != panel)
            panel.Recv_CheckIn_Success(res);
    }

    public void SendGiftBox(REQ_GIFTBOX req)
    {
        AttendancePanel panel = FindAttendancePanel();
        // Without the lobby's attendance panel nothing is granted.
        if (null == panel)
            return;

        RES_GIFTBOX res = new RES_GIFTBOX();
        res.GiftID = panel.GiftIndex;
        GrantGift(res.GiftID);
        panel.Recv_GiftBox_Success(res);
    }

    AttendancePanel FindAttendancePanel()
    {
        GameObject obj = Global.UtilFunction.GetChild_AtLobby("AttendancePanel");
        return null != obj ? obj.GetComponent<AttendancePanel>() : null;
    }

    // the gift box row's core, crystals and items go to the player
    void GrantGift(int giftID)
    {
        QDataGiftBox gift = QGameDataMgr.Get.FindGiftBox(giftID);
        if (null == gift)
            return;
        PlayerInfo player = Global.PlayerInfo;
        // Example: a row with Core 500 and ItemBomb 2 adds 500 core and raises the saved ItemBomb
        // count by 2.
        player.Core += gift.Core;
        player.Crystal += gift.Crystal;
        AddItem(STOREITEM_VALUETYPE.ScoreBonus, "ItemScoreBonus", gift.ItemScoreBonus);
        AddItem(STOREITEM_VALUETYPE.MagneticRange, "ItemMagneticShield", gift.ItemMagneticShield);
        AddItem(STOREITEM_VALUETYPE.SaveShield, "ItemRiskControl", gift.ItemRiskControl);
        AddItem(STOREITEM_VALUETYPE.BossStunner, "ItemBossBomb", gift.ItemBossBomb);
        AddItem(STOREITEM_VALUETYPE.HyperBooster, "ItemHyperBooster", gift.ItemHyperBooster);
        AddItem(STOREITEM_VALUETYPE.BombOn, "ItemBomb", gift.ItemBomb);
        BottomUIUpdate();
    }

    void AddItem(STOREITEM_VALUETYPE type, string key, int count)
    {
        if (count == 0)
            return;
        // The saved count holds the number of items, and the inventory gets the new total, not the
        // difference. Example: saved 3 with count -1 leaves 2 in both.
        int quantity = DataSerializeMgr.GetInt(key, 0) + count;
        DataSerializeMgr.SetInt(key, quantity);
        Global.PlayerInfo.Inventory.SetStoreItem(type, quantity);
    }

    void UseHeldItem(STOREITEM_VALUETYPE type, string key)
    {
        // Only a count above zero turns the item on, and then one item is taken from the saved
        // count.
        bool held = DataSerializeMgr.GetInt(key, 0) > 0;
        Global.PlayerInfo.GameInfo.ActiveItem(type, held);
        if (held)
            AddItem(type, key, -1);
    }

    public void SendStart(REQ_START req)
    {
        // The game info is replaced first, because the item flags set below belong to the new
        // object and would be lost with the old one.
        Global.PlayerInfo.GameInfo = GameInfoFactory.Create();
        Global.PlayerInfo.GameInfo.StartCode = Guid.NewGuid().ToString("N");
        Global.PlayerInfo.GameInfo.ActiveItem(STOREITEM_VALUETYPE.MagneticRange, IsMagneticRange);
        // Cleared so that the next game starts without the magnetic item unless it is set again.
        IsMagneticRange = false;
        // the items that the game spends itself (HyperBoosterPanel, ItemSlotHandler) are on while the player holds them
        Global.PlayerInfo.GameInfo.ActiveItem(STOREITEM_VALUETYPE.HyperBooster, DataSerializeMgr.GetInt("ItemHyperBooster", 0) > 0);
        Global.PlayerInfo.GameInfo.ActiveItem(STOREITEM_VALUETYPE.BossStunner, DataSerializeMgr.GetInt("ItemBossBomb", 0) > 0);
        // a held score bonus and save shield are on in the new game, and one of each is spent
        UseHeldItem(STOREITEM_VALUETYPE.ScoreBonus, "ItemScoreBonus");
        UseHeldItem(STOREITEM_VALUETYPE.SaveShield, "ItemRiskControl");

        GameObject loadingObject = GameObject.Find("UILoadingView");
        UILoadingView loading = loadingObject != null ? loadingObject.GetComponent<UILoadingView>() : null;
        // With a loading view, the scene loads through its popup; otherwise it loads directly.
        if (loading != null)
            loading.LoadingPop("MainGameScene");
        else
            Application.LoadLevel("MainGameScene");
    }

    // leaving drops the local save, then unlinks the Kakao account, whose answer returns to the login; the dropped player goes too
    public void SendLeave(REQ_LEAVE req)
    {
        // DeleteAll clears every PlayerPrefs key, including the check-in time.
        PlayerPrefs.DeleteAll();
        KakaoManager.Get.Unregister();
        KakaoManager.Get.ResetPlayer();
    }
    #endregion

    #region shop
    /// <summary>
    /// The four purchase kinds share one path, so the request type alone changes nothing.
    /// </summary>
    public void SendBuyStoreItem(REQ_BUY_ITEM req)
    {
        BuyStoreItem(req);
    }

    public void SendBuyPeriodItem(REQ_BUY_ITEM req)
    {
        BuyStoreItem(req);
    }

    public void SendBuyCoreItem(REQ_BUY_ITEM req)
    {
        BuyStoreItem(req);
    }

    public void SendBuyStarItem(REQ_BUY_ITEM req)
    {
        BuyStoreItem(req);
    }

    void BuyStoreItem(REQ_BUY_ITEM req)
    {
        // store_item must be a decimal number, because int.Parse throws otherwise. An id with no
        // Store row does nothing.
        int id = int.Parse(req.store_item);
        QDataStore item = QGameDataMgr.Get.FindStoreData(id);
        if (null == item)
            return;

        // The price is checked before BuyItem, so a refused purchase shows its message and changes
        // nothing.
        if (!CanPay(item.PriceType, item.Price))
            return;

        BuyItemManager.Instance.BuyItem(id);
        BuyItemManager.Instance.GetItem(id);
        BottomUIUpdate();
    }

    // whether the player has the core or crystals for the price; if not, says so (message 12 or 13)
    public static bool CanPay(BUY_TYPE type, int price)
    {
        // Example: a price of 300 core with 250 held gives message 12, while a price of exactly
        // 250 passes, since only a larger price fails. Any type other than core or crystal passes.
        int msg = 0;
        if (type == BUY_TYPE.Core && price > Global.PlayerInfo.Core)
            msg = 12;
        else if (type == BUY_TYPE.Crystal && price > Global.PlayerInfo.Crystal)
            msg = 13;
        if (msg == 0)
            return true;

        QDataMessage data = QGameDataMgr.Get.FindMessage(msg);
        // With no message row or no message box, the refusal shows nothing but still returns
        // false.
        if (null != data && null != CommonMessageBox.Get)
            CommonMessageBox.Get.SendMsg(data.Context, CommonMessageBox.MessageType.Message_NON, null);
        return false;
    }

    // a paid billing entry (Google billing or carrier pay) grants its crystals
    public void SendPayMent(REQ_PAYMENT req)
    {
        // Example: id "3" grants the crystal count of billing row 3. An unknown id grants nothing,
        // and a non-numeric one makes int.Parse throw.
        QDataBilling billing = QGameDataMgr.Get.FindBilling(int.Parse(req.store_item_id));
        if (null == billing)
            return;
        Global.PlayerInfo.Crystal += billing.Crystal;
        BottomUIUpdate();
    }
    #endregion

    #region rank
    public void SendSendStar(REQ_SEND_STAR req)
    {
        // Only friends in the score list can get a star; any other id is ignored.
        ScoreData score = Global.PlayerInfo.GetScoreData(req.friendid);
        if (null == score)
            return;
        // The send time and the hour's wait are stored on the friend's score entry before the
        // Kakao message goes out. A boast takes the same path and starts the same wait.
        score.m_recvTime = DateTime.Now;
        score.NextSendSecond = STAR_SEND_SECOND;

        KakaoManager.Get.SendMessage(req.friendid, Global.PlayerInfo.GetFriendName(req.friendid),
            req.proud ? KAKAO_SEND_MESSAGE.Boast : KAKAO_SEND_MESSAGE.SendStar);
        RankUiUpdateMgr.Get.UpdateThisweekInfo(req.friendid);
    }

    public void SendOption(REQ_OPTION req)
    {
        Global.PlayerInfo.AcceptableMsg = req.acceptmsg;
        Global.PlayerInfo.AcceptableGroup = req.acceptgroup;
        RankUiUpdateMgr.Get.UpdateThisweekInfo(Global.PlayerInfo.UserID);
    }

    #endregion

    #region community
    public void SendListMsg(REQ_LIST_MSG req)
    {
        // No list is fetched; the count is set from the messages already held.
        Global.PlayerInfo.MsgCount = Global.PlayerInfo.MsgList.Count;
        UpdateCommunity();
    }

    public void SendAcceptMsg(REQ_ACCEPT_MSG req)
    {
        PlayerInfo player = Global.PlayerInfo;
        // ALL adds one ticket for each gift counted by GetGiftCount and passes "ALL" on to
        // DeleteMessage.
        if (req.msgid == "ALL")
        {
            GameTicketAdd(player.GetGiftCount());
        }
        else
        {
            MsgData msg = player.GetMessage(req.msgid);
            if (null == msg)
                return;
            // Any message other than a party invite counts as a star. A declined invite is only
            // deleted.
            if (msg.MsgType != (int)Gift_Message_Flag.Party_invite)
                GameTicketAdd(1);
            else if (req.accept)
                JoinGroup(msg.MsgID);
        }
        player.DeleteMessage(req.msgid);
        player.MsgCount = player.MsgList.Count;
        BottomUIUpdate();
        UpdateCommunity();
    }

    // a gift is a friend's star: one game ticket each
    void GameTicketAdd(int count)
    {
        Global.PlayerInfo.GameTicket.Quantity += count;
    }

    void JoinGroup(string groupID)
    {
        // The joined group starts with the player in the second member slot and the message's id
        // as the group id. Its other fields keep their defaults.
        RES_GROUP_INFO res = new RES_GROUP_INFO();
        res.GroupID = groupID;
        res.CreateDate = DateTime.Now;
        res.Member02 = Global.PlayerInfo.UserID;
        Global.GroupInfo.SetGroupData(res);
        Global.PlayerInfo.GroupID = groupID;
    }

    void UpdateCommunity()
    {
        GameObject grid = GameObject.Find("GiftGrid");
        if (null != grid)
            grid.SendMessage("OnAwake", SendMessageOptions.DontRequireReceiver);
    }

    public void SendInvite(REQ_INVITE req)
    {
        // a friend already invited is refused until the friend list is loaded again
        FriendData friend = Global.PlayerInfo.GetFriendData(req.friendid);
        // Unknown friends are ignored.
        if (null == friend || friend.bSendInvite)
            return;
        friend.bSendInvite = true;
        // The flag and the invite count are set before the message is sent, whatever its result.
        ++Global.PlayerInfo.InviteCount;
        KakaoManager.Get.SendMessage(friend.FriendID, friend.szName, KAKAO_SEND_MESSAGE.InviteParty);
    }

    // the party's answer after a game: the player's score of this week counts in its member slot
    public void SendGroupInfo(REQ_GROUP_INFO req)
    {
        GroupData d = Global.GroupInfo.groupData;
        // Without group data nothing is updated.
        if (null == d)
            return;

        RES_GROUP_INFO res = new RES_GROUP_INFO();
        // Every field is copied, so SetGroupData gets the current group with only the player's
        // score and the totals changed.
        res.GroupID = d.GroupID; res.Name = d.Name; res.Comment = d.Comment; res.CreateDate = d.CreateDate;
        // This is the number of seconds until myEndTime, held at 0 once that time has passed.
        res.EndDate = Math.Max(0, (int)(d.myEndTime - DateTime.Now).TotalSeconds);
        res.HighScore = d.HighScore; res.BossKillCount = d.BossKillCount; res.KillCount = d.KillCount;
        res.WeekHighScore = d.WeekHighScore; res.WinScore = d.WinScore; res.KeepWin = d.KeepWin;
        res.PlayCount = d.PlayCount; res.MemberPlayCount = d.MemberPlayCount; res.MemberScore = d.MemberScore;
        res.Member01 = d.Member01; res.Member02 = d.Member02; res.Member03 = d.Member03; res.Member04 = d.Member04; res.Member05 = d.Member05;
        res.Flight01 = d.Flight01; res.Flight02 = d.Flight02; res.Flight03 = d.Flight03; res.Flight04 = d.Flight04; res.Flight05 = d.Flight05;
        res.MemberScore01 = d.MemberScore01; res.MemberScore02 = d.MemberScore02; res.MemberScore03 = d.MemberScore03;
        res.MemberScore04 = d.MemberScore04; res.MemberScore05 = d.MemberScore05;
        res.EnemyScore = d.EnemyScore; res.EnemyName = d.EnemyName; res.Applied = d.Applied;

        long score = Global.PlayerInfo.RecentScore;
        // A GetMyIndex outside 0..4 changes no member score, yet the total, the highs and the play
        // count still update.
        switch (d.GetMyIndex())
        {
            case 0: res.MemberScore01 = score; break;
            case 1: res.MemberScore02 = score; break;
            case 2: res.MemberScore03 = score; break;
            case 3: res.MemberScore04 = score; break;
            case 4: res.MemberScore05 = score; break;
        }
        // Example: slots of 100, 200, 0, 0 and 0, with the player in slot 1 now scoring 500, give
        // a total of 600. The two highs only ever rise.
        res.Score = res.MemberScore01 + res.MemberScore02 + res.MemberScore03 + res.MemberScore04 + res.MemberScore05;
        res.WeekHighScore = Math.Max(res.WeekHighScore, res.Score);
        res.HighScore = Math.Max(res.HighScore, res.Score);
        ++res.PlayCount;
        Global.GroupInfo.SetGroupData(res);
    }
    #endregion
}
