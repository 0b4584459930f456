/*
 * Declares the request and response shapes exchanged with the game server, as plain classes with
 * public fields. REQ_ classes carry what the client sends: every one has userid, and all but
 * REQ_AUTH also have accesstoken. RES_ classes hold the server's replies and mostly use PascalCase
 * names. ScoreData is the one class with behavior. It can be filled from the global player and
 * group state or copied from another instance, and it records a local timestamp when it is built
 * or copied.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// marks the request fields that go into the request hash; Hide keeps a field's value out of the sent request
[AttributeUsage(AttributeTargets.Field)]
public class QHashAttribute : Attribute
{
    /// <summary>
    /// Hide defaults to false, so a bare [QHash] marks a field without hiding it. In this file only
    /// REQ_FINISH.starthash sets Hide to true.
    /// </summary>
    public bool Hide { get; set; }
}

#region 기능 관련

[System.Serializable]
public class RES_GIFTBOX
{
    public int GiftID;
    public int Core;
    public int Crystal;
    public int ItemScoreBonus;
    public int ItemMagneticShield;
    public int ItemRiskControl;
    public int ItemBossBomb;
    public int ItemHyperBooster;
    public int ItemBomb;
}

[System.Serializable]
public class REQ_DECOMPOSE
{
    /// <summary>
    /// Every field of this request, including the access token, carries the QHash mark.
    /// </summary>
    [QHash]
    public string userid;
    [QHash]
    public int flight_idx;
    [QHash]
    public string accesstoken;
}

[System.Serializable]
public class RES_DECOMPOSE
{
    public int Star;
    public int Core;
    public int Crystal;
    public int NextStarSec;
    public int FlightIdx;
}

[System.Serializable]
public class REQ_AUTH
{
    /// <summary>
    /// Only the first four fields of the auth request are marked QHash.
    /// </summary>
    [QHash] public string userid;

    [QHash] public string kakaotoken;
    [QHash] public string clientversion;
    [QHash] public string friends;
    /// <summary>
    /// From here down, the device details carry no QHash mark.
    /// </summary>
    public string devicename;
    public string osinfo;
    public string appid;
    public string macaddr;
}

[System.Serializable]
public class REQ_GIFTBOX
{
    /// <summary>
    /// Unlike the QHash-marked requests, neither field here is marked.
    /// </summary>
    public string userid;
    public string accesstoken;
}

[System.Serializable]
public class REQ_CHECKIN
{
    /// <summary>
    /// Like the gift-box request, this check-in request marks no fields.
    /// </summary>
    public string userid;
    public string accesstoken;
}

[System.Serializable]
public class RES_CHECKIN
{
    public int GiftID;
    public int Core;
    public int Crystal;
    public int ItemScoreBonus;
    public int ItemMagneticShield;
    public int ItemRiskControl;
    public int ItemBossBomb;
    public int ItemHyperBooster;
    public int ItemBomb;
    public int GoldCardKing;
}

[System.Serializable]
public class REQ_COUPON
{
    /// <summary>
    /// Both fields, user id and access token, are marked for the hash.
    /// </summary>
    [QHash]
    public string userid;
    [QHash]
    public string accesstoken;

}
[System.Serializable]
public class RES_COUPON
{
    public int Crystal;
}

[System.Serializable]
public class REQ_GROUP_COMMENT
{
    [QHash]
    public string userid;
    [QHash]
    public string accesstoken;
    [QHash]
    public string comment;
}

[System.Serializable]
public class RES_GROUP_COMMENT
{
    public bool Result;
}

[System.Serializable]
public class REQ_GROUP_CREATE
{
    [QHash]
    public string userid;
    [QHash]
    public string accesstoken;
    [QHash]
    public string groupname;
    [QHash]
    public string comment;
}

[System.Serializable]
public class RES_GROUP_CREATE
{
    public string GroupID;
}
[System.Serializable]
public class REQ_GROUP_DESTROY
{
    [QHash]
    public string userid;
    [QHash]
    public string accesstoken;
}
[System.Serializable]
public class REQ_ACCEPT_MSG
{
    [QHash]
    public string userid;
    [QHash]
    public string msgid;
    /// <summary>
    /// accept is a bool, and it is marked for the hash alongside the string fields.
    /// </summary>
    [QHash]
    public bool accept;
    [QHash]
    public string accesstoken;
}

[System.Serializable]
public class RES_ACCEPT_MSG
{
    public string MsgID;
    public int GiftBoxID;
    public int Star;
    public int Core;
    public int Crystal;
    public int ItemScoreBonus;
    public int ItemMagneticShield;
    public int ItemRiskControl;
    public int ItemBossBomb;
    public int ItemHyperBooster;
    public int ItemBomb;
    public int NextStarSec;
    public string GroupID;
    public string Message;
}

[System.Serializable]
public class RES_AUTH
{
    public string AccessToken;
    public string GameServer;
    public string Version;
    public string WMGuid;
    public string WMAuth;
    public List<NoticeInfo> Notice;
    /// <summary>
    /// Coupon is an auto-property, unlike the public fields that make up the rest of this class.
    /// </summary>
    public bool Coupon { get; set; }
}

[System.Serializable]
public class REQ_BUY_ITEM
{
    [QHash]
    public string userid;
    [QHash]
    public string store_item;
    [QHash]
    public string accesstoken;
}

[System.Serializable]
public class RES_BUY_CORE_ITEM
{
    public int Crystal;
    public int Core;
    public int StoreItem;
}

[System.Serializable]
public class RES_BUY_STORE_ITEM
{
    public int Crystal;
    public int Core;
    public int StoreItem;
    public int Count;
}

[System.Serializable]
public class RES_BUY_STAR_ITEM
{
    public int Crystal;
    public int Star;
    public int StoreItem;
}

[System.Serializable]
public class RES_BUY_PERIOD_ITEM
{
    public int Crystal;
    public int Core;
    public int StoreItem;
    public int ExpireTime;
}

[System.Serializable]
public class REQ_CHANGE_MAIN
{
    [QHash]
    public string userid;
    /// <summary>
    /// Both integer indices are marked for the hash together with the two strings.
    /// </summary>
    [QHash]
    public int flight_idx;
    [QHash]
    public int change_id;
    [QHash]
    public string accesstoken;
}

[System.Serializable]
public class RES_CHANGE_MAIN
{
    public int Core;
    public int Crystal;
    public int LockIDX;
    public int DelFIDX;
    public MainFlightInfo NewFlight;
}

/// <summary>
/// This class adds no members, so it carries exactly the inherited fields and their QHash marks
/// under a different type name.
/// </summary>
[System.Serializable]
public class REQ_CHANGE_MAIN_FORCE : REQ_CHANGE_MAIN
{
}

/// <summary>
/// This class adds no members and carries the same reply fields as RES_CHANGE_MAIN under its own
/// type name.
/// </summary>
[System.Serializable]
public class RES_CHANGE_MAIN_FORCE : RES_CHANGE_MAIN
{
}

[System.Serializable]
public class REQ_CHANGE_SUB
{
    [QHash]
    public string userid;
    [QHash]
    public int flight_idx;
    [QHash]
    public int change_id;
    [QHash]
    public string accesstoken;
}

[System.Serializable]
public class RES_CHANGE_SUB
{
    public int Core;
    public int Crystal;
    public int LockIDX;
    public int DelFIDX;
    public SubFlightInfo NewFlight;
}

/// <summary>
/// This class adds no members, so it carries the inherited sub-change fields and QHash marks
/// unchanged.
/// </summary>
[System.Serializable]
public class REQ_CHANGE_SUB_FORCE : REQ_CHANGE_SUB
{

}

/// <summary>
/// This class adds no members and has the same reply fields as RES_CHANGE_SUB.
/// </summary>
[System.Serializable]
public class RES_CHANGE_SUB_FORCE : RES_CHANGE_SUB
{

}

public class REQ_CONTINUE
{
    [QHash]
    public string userid;
    [QHash]
    public int main;
    [QHash]
    public string accesstoken;
}

public class RES_CONTINUE
{
    public int Star;
    public int ItemScoreBonus;
    public int ItemMagneticShield;
    public int ItemRiskControl;
    public int ItemBossBomb;
    public int ItemHyperBooster;
    public int ItemBomb;
    public bool ActiveScoreBonus;
    public bool ActiveMagneticShield;
    public bool ActiveRiskControl;
    public bool ActiveHyperBooster;
    public bool ActiveRiskSensor;
}

[System.Serializable]
public class ScoreData
{
    public string Id;
    public long HighScore;
    public long RecentScore;

    public int NextSendSecond;
    public int NextGroupInvite;
    public long LastRecentScore;
    public int LastRecentScoreFlightID;
    public int CoreKing;
    public int InviteKing;
    public int ProudKing;
    public int GoldCardKing;
    public int GroupKing;

    public int HighScoreFlightID;

    public string GroupName;
    public long GroupWeekHighScore;

    public bool SendMgs;
    public bool SendGroup;

    /// <summary>
    /// m_recvTime holds the local wall-clock time of the last construction or DataCopy.
    /// UpdatePlayerInfo does not change it.
    /// </summary>
    public DateTime m_recvTime;

    /// <summary>
    /// Construction stamps m_recvTime, so a new instance already has a receive time before any data
    /// is put in.
    /// </summary>
    public ScoreData()
    {
        UpdateRecvTime();
    }

    void UpdateRecvTime()
    {
        this.m_recvTime = DateTime.Now;
    }

    /// <summary>
    /// This method fills the entry from the local player's global state. NextSendSecond and
    /// LastRecentScoreFlightID are set to 0 rather than read, and NextGroupInvite is left as it
    /// was.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        Id = Global.PlayerInfo.UserID;
        HighScore = Global.PlayerInfo.HighScore;
        RecentScore = Global.PlayerInfo.RecentScore;

        NextSendSecond = 0;
        LastRecentScore = Global.PlayerInfo.LastRecentScore;
        LastRecentScoreFlightID = 0;
        CoreKing = Global.PlayerInfo.CoreKing;
        InviteKing = Global.PlayerInfo.InviteKing;
        ProudKing = Global.PlayerInfo.ProudKing;
        GoldCardKing = Global.PlayerInfo.GoldCardKing;
        GroupKing = Global.PlayerInfo.GroupKing;
        HighScoreFlightID = Global.PlayerInfo.HighScoreFlight;

        SendMgs = Global.PlayerInfo.AcceptableMsg;
        SendGroup = Global.PlayerInfo.AcceptableGroup;

        // Group fields are copied only when group data exists. Otherwise GroupName and
        // GroupWeekHighScore keep whatever they held before.
        if (Global.GroupInfo.groupData != null)
        {
            GroupName = Global.GroupInfo.groupData.Name;
            GroupWeekHighScore = Global.GroupInfo.groupData.WeekHighScore;
        }
    }

    /// <summary>
    /// This method copies every field of data except Id, so the receiving entry keeps its own
    /// identity. data must not be null, since every line dereferences it.
    /// </summary>
    public void DataCopy(ScoreData data)
    {
        // The timestamp is refreshed before the copy, so m_recvTime reflects this copy rather than
        // the source's own receive time.
        UpdateRecvTime();

        HighScore = data.HighScore;
        RecentScore = data.RecentScore;
        NextSendSecond = data.NextSendSecond;
        NextGroupInvite = data.NextGroupInvite;
        LastRecentScore = data.LastRecentScore;
        LastRecentScoreFlightID = data.LastRecentScoreFlightID;
        CoreKing = data.CoreKing;
        InviteKing = data.InviteKing;
        ProudKing = data.ProudKing;
        GoldCardKing = data.GoldCardKing;
        GroupKing = data.GroupKing;
        HighScoreFlightID = data.HighScoreFlightID;
        GroupName = data.GroupName;
        GroupWeekHighScore = data.GroupWeekHighScore;
        SendMgs = data.SendMgs;
        SendGroup = data.SendGroup;
    }
}

[System.Serializable]
public class REQ_FINISH
{
    [QHash]
    public string userid;           // 유저ID
    [QHash]
    public long score;            // 유저 점수
    /// <summary>
    /// All of the run statistics below are marked for the hash together with the score.
    /// </summary>
    [QHash]
    public int core;
    [QHash]
    public int boss;
    [QHash]
    public int kill;
    [QHash]
    public int playtime;
    [QHash]
    public int bomb;
    [QHash]
    public int playerbomb;
    [QHash]
    public int booster;
    [QHash]
    public string flight;
    [QHash]
    public bool mission;
    [QHash(Hide=true)]
    public string starthash;
    [QHash]
    public string accesstoken;
}

[System.Serializable]
public class RES_FINISH
{
    public int Star;
    public int Core;
    public int Crystal;
    public long HighScore;
    public int HighScoreFlightID;
    public long RecentScore;

    public int NextStarSecond;
    public int MessageCount;
    /// <summary>
    /// Friends' scores arrive as full ScoreData entries, the same shape DataCopy reads from.
    /// </summary>
    public List<ScoreData> FriendScore;
    public bool RefreshWeekRecord;
    public bool RewardGift;
    public int CoreKing;
    public int ItemBossBomb;
    public int ItemBomb;
    public int ItemHyperBooster;
    public string HashCode;
}

/// <summary>
/// From here on, none of the requests mark any field with QHash.
/// </summary>
[System.Serializable]
public class REQ_INIT
{
    public string userid;
    public string accesstoken;
}

[System.Serializable]
public class RES_INIT
{
}

[System.Serializable]
public class REQ_START
{
    public string userid;
    public string accesstoken;
    public int main;
    public int sub;
}

[System.Serializable]
public class REQ_LIST_MSG
{
    public string userid;
    public string accesstoken;
}

[System.Serializable]
public class REQ_INVITE
{
    public string userid;
    public string accesstoken;
    public string friendid;
}

[System.Serializable]
public class REQ_SEND_STAR
{
    public string userid;
    public string accesstoken;
    public string friendid;
    public bool proud;
}

[System.Serializable]
public class REQ_OPTION
{
    public string userid;
    public string accesstoken;
    public bool acceptmsg;
    public bool acceptgroup;
}

[System.Serializable]
public class REQ_GROUP_INFO
{
    public string userid;
    public string accesstoken;
}

[System.Serializable]
public class RES_GROUP_INFO
{
    public string GroupID;
    public string Name;
    public string Comment;
    public DateTime CreateDate;
    public int EndDate;
    public long HighScore;
    public int BossKillCount;
    public int KillCount;
    public long WeekHighScore;
    public int WinScore;
    public int KeepWin;
    public int PlayCount;
    public long Score;
    public int MemberPlayCount;
    public long MemberScore;
    public long MemberScore01;
    public long MemberScore02;
    public long MemberScore03;
    public long MemberScore04;
    public long MemberScore05;
    public string Member01;
    public string Member02;
    public string Member03;
    public string Member04;
    public string Member05;
    public int Flight01;
    public int Flight02;
    public int Flight03;
    public int Flight04;
    public int Flight05;
    public long EnemyScore;
    public string EnemyName;
    public bool Applied;
}

[System.Serializable]
public class REQ_LEAVE
{
    public string userid;
    public string accesstoken;
}

[System.Serializable]
public class REQ_PAYMENT
{
    public string userid;
    public string accesstoken;
    public string store_item_id;
    public string client_ver;
    public string email;
    public string signature;
    public string signdata;
}

[System.Serializable]
public class RES_UNLOCK_MAIN
{
}

[System.Serializable]
public class RES_UNLOCK_SUB
{
}

[System.Serializable]
public class MainFlightInfo
{
}

[System.Serializable]
public class SubFlightInfo
{
}

[System.Serializable]
public class NoticeInfo
{
    public int ID;
    public NoticeShowType Show;
    public DateTime StartTime;
    public DateTime EndTime;
    public string Message;
}

[System.Serializable]
public class SystemNoticeInfo
{
    public string message;
}

[System.Serializable]
public class MsgData
{
    public string MsgID;
    public int MsgType;
}

#endregion 기능 관련
