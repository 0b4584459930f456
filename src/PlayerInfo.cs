/*
 * Holds the player's profile, currencies, ship choices, messages, friends' score data and login
 * counters, and mirrors most values to Unity PlayerPrefs as strings. Property setters write to
 * PlayerPrefs on each change. At login, OnInit reads every stored value back, seeding a default
 * for any missing key, rebuilds the ship inventory from strings made by ProtoManager, and credits
 * game tickets for the time since the last login. The constructor calls Reset so the collections
 * exist before OnInit or any message, score or friend lookup runs. Each ship kind has two indices,
 * the current choice and the last unlocked choice, and only the latter is saved.
 */
using System.Text;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using LitJson;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Instance returns one shared object, but the constructor is public, so other code can create
/// separate objects; each has its own fields yet reads and writes the same PlayerPrefs keys.
/// </summary>
public class PlayerInfo
{
    /// <summary>
    /// Index of the main ship chosen now, which may be a locked one; it is resolved against
    /// Inventory by Idx and is never saved by itself.
    /// </summary>
    private int mainShipIdx;
    /// <summary>
    /// Index of the most recent unlocked main ship choice; this value is written to the
    /// "mainShipIdx" key, so a locked choice is not restored by the next OnInit.
    /// </summary>
    private int lastmainShipIdx;
    /// <summary>
    /// Index of the sub ship chosen now; 0 means no sub ship.
    /// </summary>
    private int subShipIdx;
    /// <summary>
    /// Last unlocked or cleared sub ship choice; this is the value saved under "subShipIdx".
    /// </summary>
    private int lastsubShipIdx;

    /// <summary>
    /// Backing fields that have a property are saved by that property's setter; assigning the field
    /// directly, as OnInit does for Exp, skips the save.
    /// </summary>
    private int m_Core;
    private int m_Crystal;
    private int Exp;
    private string uid;
    /// <summary>
    /// These start at -1 and are set together with their PlayerPrefs keys, but the RankWorldAward
    /// and RankProvinceAward getters read the keys, not these fields.
    /// </summary>
    private long _RankWorldAward = -1;
    private long _RankProvinceAward = -1;

    /// <summary>
    /// Plain fields with no PlayerPrefs backing, so they start at 0 on every run.
    /// </summary>
    public int RankWorld = 0;
    public int RankProvince = 0;
    public int MaxHighScore = 0;

    private long m_HighScore;
    private long m_RecentScore;
    private int m_TotalPlayCount;
    private int m_TotalCore;
    private int m_TotalBossKill;
    private int m_TotalKill;
    private int m_HighScoreFlight;
    private int m_HighBossKill;
    private int m_HighKill;
    /// <summary>
    /// DateTime ticks of the last OnInit, or 0 before the first login; the ticket credit in OnInit
    /// measures from it.
    /// </summary>
    private long m_LastLoginDataForLong;
    /// <summary>
    /// Seconds still left before the next ticket, as recorded at the last login.
    /// </summary>
    private int m_TimeToUpdateGameTicket;

    private static PlayerInfo instance;
    /// <summary>
    /// Created on first read and reused after that.
    /// </summary>
    public static PlayerInfo Instance
    {
        get
        {
            if (instance == null)
                instance = new PlayerInfo();
            return instance;
        }
    }

    /// <summary>
    /// Runs Reset so every list and the Inventory, GameTicket and FriendInfo objects exist before
    /// any method uses them.
    /// </summary>
    public PlayerInfo()
    {
        Reset();
    }

    /// <summary>
    /// Setting writes the new value to the "Core" key at once, so a change survives a restart
    /// without a separate save step; the counter properties below follow the same pattern under
    /// their own keys.
    /// </summary>
    public int Core
    {
        get
        {
            return m_Core;
        }
        set
        {
            m_Core = value;
            PlayerPrefs.SetString("Core", m_Core.ToString());
        }
    }

    public int Crystal
    {
        get
        {
            return m_Crystal;
        }
        set
        {
            m_Crystal = value;
            PlayerPrefs.SetString("Crystal", m_Crystal.ToString());
        }
    }
    public Inventory Inventory { get; set; }
    public GameTicket GameTicket { get; set; }
    public GameInfo GameInfo { get; set; }
    public FriendInfo FriendInfo { get; set; }
    /// <summary>
    /// Replaces the inventory, friend, ticket and list objects with empty ones and sets
    /// StarReceiveState to true. It leaves the currency, score and ship index fields and all
    /// PlayerPrefs keys untouched, so those remain until OnInit reads them again.
    /// </summary>
    public void Reset()
    {
        Inventory = new Inventory();
        FriendInfo = new FriendInfo();
        RankDataList = new List<RankData>();
        GameTicket = new GameTicket();
        MsgList = new List<MsgData>();
        ScoreDataList = new List<ScoreData>();

        StarReceiveState = true;
    }

    public bool StarReceiveState { get; set; }

    /// <summary>
    /// Writes to the "expRole" key, which OnInit reads back into Exp.
    /// </summary>
    public int exp
    {
        get
        {
            return Exp;
        }
        set
        {
            Exp = value;
            PlayerPrefs.SetString("expRole", Exp.ToString());
        }
    }

    /// <summary>
    /// Walks the eGaodaLevelChengjiu table from its last row to its first and returns the LV of the
    /// first row whose EXP is at most exp, so it relies on rows sorted by rising EXP. With rows EXP
    /// 0, 100, 300, LV 1, 2, 3 and exp 150, the scan skips 300, stops at 100 and returns 2. If no
    /// row qualifies, or the table is empty, the result is 0. The table is scanned again on every
    /// read.
    /// </summary>
    public int level
    {
        get
        {
            DataTableType tab = QGameDataMgr.Get.GetDataTable(GAME_DATA_TYPE.eGaodaLevelChengjiu);

            int retValue = 0;
            for (int i = tab.Count - 1; i > -1; i--)
            {
                QDataGaodaLevel l = (QDataGaodaLevel)tab[i];

                if(l.EXP <= exp)
                {
                    retValue = l.LV;
                    break;
                }
            }

            return retValue;
        }
    }

    /// <summary>
    /// Looks up the row for the current level on each read, so it follows exp without caching.
    /// </summary>
    public QDataGaodaLevel levelChengHao
    {
        get
        {
            return QGameDataMgr.Get.FindLevelChenghao(level);
        }
    }

    public string UserID {get{return uid;} set{uid = value;}}
    public string KakaoToken { get; set; }
    public string TokenLocal { get; set; }
    public string UserName { get; set; }
    public string provinceId { get; set; }

    /// <summary>
    /// Becomes true once Server.time passes the stored award time by more than 24*60*60*1000/10 =
    /// 8,640,000 units of Server.time; with a stored time of 0, any later time counts. Assigning
    /// false stamps the current Server.time, so the getter returns false for that span. Assigning
    /// true does nothing.
    /// </summary>
    public bool RankWorldAwarded
    {
        get
        {
            if (Server.time > RankWorldAward + (24 * 60 * 60 * 1000 / 10))
                return true;

            return false;
        }
        set
        {
            if (value == false)
                RankWorldAward = Server.time;
        }
    }

    /// <summary>
    /// Same rule as RankWorldAwarded, using the RankProvinceAward key.
    /// </summary>
    public bool RankProvinceAwarded
    {
        get
        {
            if (Server.time > RankProvinceAward + (24 * 60 * 60 * 1000 / 10))
                return true;

            return false;
        }
        set
        {
            if (value == false)
                RankProvinceAward = Server.time;
        }
    }
    
    /// <summary>
    /// Reads the "RankWorldAward" key on every access. An empty key is first seeded with "0", so
    /// the getter never parses an empty string. The setter saves to the same key.
    /// </summary>
    public long RankWorldAward
    {
        get
        {
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("RankWorldAward")))
            {
                PlayerPrefs.SetString("RankWorldAward", "0");
                _RankWorldAward = 0;
            }

            return long.Parse(PlayerPrefs.GetString("RankWorldAward"));
        }
        set
        {
            _RankWorldAward = value;
            PlayerPrefs.SetString("RankWorldAward", value.ToString());
        }
    }
    /// <summary>
    /// Same as RankWorldAward, under the "RankProvinceAward" key.
    /// </summary>
    public long RankProvinceAward
    {
        get
        {
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("RankProvinceAward")))
            {
                PlayerPrefs.SetString("RankProvinceAward", "0");
                _RankProvinceAward = 0;
            }

            return long.Parse(PlayerPrefs.GetString("RankProvinceAward"));
        }
        set
        {
            _RankProvinceAward = value;
            PlayerPrefs.SetString("RankProvinceAward", value.ToString());
        }
    }
    public string ProfileImageUrl { get; set; }
    public Texture2D Photo { get; set; }
    public bool DownloadPhoto { get; set; }

    public DateTime JoinDate { get; set; }

    /// <summary>
    /// Saved under "HighScore" on each set; no comparison with the old value is made here, so
    /// callers decide whether a score is a new best.
    /// </summary>
    public long HighScore
    {
        get 
        { 
            return m_HighScore; 
        }
        set 
        { 
            m_HighScore = value;
            PlayerPrefs.SetString("HighScore", m_HighScore.ToString());
        }
    }
    public long RecentScore
    {
        get 
        { 
            return m_RecentScore; 
        }
        set
        {
            m_RecentScore = value;
            PlayerPrefs.SetString("RecentScore", m_RecentScore.ToString());
        }
    }
    
    /// <summary>
    /// Session values with no PlayerPrefs backing; OnInit sets MsgCount and CheckInCount to fixed
    /// values at each login.
    /// </summary>
    public int MsgCount { get; set; }
    public int CheckInCount { get; set; }
    public bool CheckInReward { get; set; }
    public int InviteCount { get; set; }
    /// <summary>
    /// Filled and merged by UpdateScoreData, and searched by Id in SetScoreData and GetScoreData.
    /// </summary>
    public List<ScoreData> ScoreDataList { get; set; }
    public List<RankData> RankDataList { get; set; }
    /// <summary>
    /// Holds gift messages and party invites together; MsgType tells them apart in DeleteMessage
    /// and the two counters.
    /// </summary>
    public List<MsgData> MsgList { get; set; }
    public int Rank { get; set; }
    public string GroupID { get; set; }
    /// <summary>
    /// OnInit loads this from "TotalPlaytime", but unlike the counters below its setter does not
    /// write to PlayerPrefs.
    /// </summary>
    public int TotalPlaytime { get; set; }

    public int TotalPlayCount
    {
        get
        {
            return m_TotalPlayCount;
        }
        set
        {
            m_TotalPlayCount = value;
            PlayerPrefs.SetString("TotalPlayCount", m_TotalPlayCount.ToString());
        }
    }

    public int TotalCore
    {
        get
        {
            return m_TotalCore;
        }
        set
        {
            m_TotalCore = value;
            PlayerPrefs.SetString("TotalCore", m_TotalCore.ToString());
        }
    }

    public int TotalBossKill
    {
        get
        {
            return m_TotalBossKill;
        }
        set
        {
            m_TotalBossKill = value;
            PlayerPrefs.SetString("TotalBossKill", m_TotalBossKill.ToString());
        }
    }
    public int TotalKill
    {
        get
        {
            return m_TotalKill;
        }
        set
        {
            m_TotalKill = value;
            PlayerPrefs.SetString("TotalKill", m_TotalKill.ToString());
        }
    }

    public int HighScoreFlight
    {
        get
        {
            return m_HighScoreFlight;
        }
        set
        {
            m_HighScoreFlight = value;
            PlayerPrefs.SetString("HighScoreFlight", HighScoreFlight.ToString());
        }
    }

    public int HighBossKill
    {
        get
        {
            return m_HighBossKill;
        }
        set
        {
            m_HighBossKill = value;
            PlayerPrefs.SetString("HighBossKill", m_HighBossKill.ToString());
        }
    }

    public int HighKill
    {
        get
        {
            return m_HighKill;
        }
        set
        {
            m_HighKill = value;
            PlayerPrefs.SetString("HighKill", m_HighKill.ToString());
        }
    }

    /// <summary>
    /// OnInit loads each of these from its own key; these auto-properties do not write back when
    /// set.
    /// </summary>
    public int CoreKing { get; set; }
    public int InviteKing { get; set; }
    public int ProudKing { get; set; }
    public int GoldCardKing { get; set; }
    public int GroupKing { get; set; }

    /// <summary>
    /// Also loaded in OnInit, from "FirstLoginInWeek" and "LastRecentScore", without write-back on
    /// set.
    /// </summary>
    public bool FirstLoginInWeek { get; set; }
    public long LastRecentScore { get; set; }

    public DateTime ResetDate { get; set; }
    /// <summary>
    /// Saved under "m_LastLoginDataForLong"; OnInit sets it to DateTime.Now.Ticks at the end of the
    /// ticket step.
    /// </summary>
    public long LastLoginDataForLong
    {
        get
        {
            return m_LastLoginDataForLong;
        }
        set
        {
            m_LastLoginDataForLong = value;
            PlayerPrefs.SetString("m_LastLoginDataForLong", m_LastLoginDataForLong.ToString());
        }
    }
    /// <summary>
    /// Saved under "TimeToUpdateGameTicket"; OnInit reads it for the ticket credit and then
    /// overwrites it with the wait still left.
    /// </summary>
    public int TimeToUpdateGameTicket
    {
        get
        {
            return m_TimeToUpdateGameTicket;
        }
        set
        {
            m_TimeToUpdateGameTicket = value;
            PlayerPrefs.SetString("TimeToUpdateGameTicket", m_TimeToUpdateGameTicket.ToString());
        }
    }
    /// <summary>
    /// OnInit sets AcceptableMsg and AcceptableGroup to false and EventNotice to true at each
    /// login.
    /// </summary>
    public bool AcceptableMsg { get; set; }
    public bool AcceptableGroup { get; set; }
    public bool EventNotice { get; set; }

    /// <summary>
    /// Resolves mainShipIdx against Inventory on each read. If the ship is missing, it logs an
    /// error and returns null, so callers must handle null.
    /// </summary>
    public MainShipInfo CurrentMainShip
    {
        get
        {
            MainShipInfo ret = Inventory.FindMainShip(mainShipIdx);
            if (ret == null)
                Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0})", mainShipIdx));

            return ret;
        }
        // value must not be null, because its Idx is read before anything else.
        set
        {
            // A ship that is not yet in the inventory is logged and then added, so afterwards the
            // index always names an owned entry.
            if (Inventory.FindMainShip(value.Idx) == null)
            {
                Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
                Inventory.Add(value);
            }

            mainShipIdx = value.Idx;
            // Only an unlocked ship moves lastmainShipIdx, and that index, not mainShipIdx, is
            // saved; choosing a locked ship therefore lasts only for this session.
            if (!value.IsLocked)
                lastmainShipIdx = mainShipIdx;
            PlayerPrefs.SetString("mainShipIdx", lastmainShipIdx.ToString());
        }
    }

    /// <summary>
    /// Reads and writes lastmainShipIdx. The setter adds a missing ship as CurrentMainShip does,
    /// but it neither checks IsLocked nor saves the index, so the key changes only on the next
    /// CurrentMainShip assignment.
    /// </summary>
    public MainShipInfo LastMainShip
    {
        get
        {
            MainShipInfo ret = Inventory.FindMainShip(lastmainShipIdx);
            if (ret == null)
                Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0})", lastmainShipIdx));

            return ret;
        }
        set
        {
            if (Inventory.FindMainShip(value.Idx) == null)
            {
                Debug.LogError(string.Format("메인 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
                Inventory.Add(value);
            }

            lastmainShipIdx = value.Idx;
        }
    }

    /// <summary>
    /// Unlike the main ship, a missing sub ship is only logged; the setter still stores its Idx
    /// without adding it to the inventory.
    /// </summary>
    public SubShipInfo CurrentSub
    {
        get
        {
            return Inventory.FindSubShip(subShipIdx);
        }
        set
        {
            if (value != null)
            {
                if (Inventory.FindSubShip(value.Idx) == null)
                {
                    Debug.LogError(string.Format("서브 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
                }

                subShipIdx = value.Idx;
            }
            else
            {
                // null clears the choice to index 0, the same value OnInit uses by default for no
                // sub ship.
                subShipIdx = 0;
            }
            // Clearing, or choosing an unlocked sub ship, moves lastsubShipIdx; a locked choice is
            // not saved, as with the main ship.
            if (value == null || !value.IsLocked)
                lastsubShipIdx = subShipIdx;
            PlayerPrefs.SetString("subShipIdx", lastsubShipIdx.ToString());
        }
    }

    /// <summary>
    /// The setter changes only lastsubShipIdx, does not save it, and sets index 0 for null.
    /// </summary>
    public SubShipInfo LastSub
    {
        get
        {
            return Inventory.FindSubShip(lastsubShipIdx);
        }
        set
        {
            if (value != null)
            {
                if (Inventory.FindSubShip(value.Idx) == null)
                {
                    Debug.LogError(string.Format("서브 기체를 가지고 있지 않다. idx({0}, id({1})", value.Idx, value.Id));
                }

                lastsubShipIdx = value.Idx;
            }
            else
            {
                lastsubShipIdx = 0;
            }
        }
    }

    /// <summary>
    /// The special ID "ALL" removes every message except party invites. Any other ID removes only
    /// the first message with that MsgID, and an unknown ID changes nothing.
    /// </summary>
    public void DeleteMessage(string messageID)
    {
        if (messageID == "ALL")
        {
            // Matches are gathered in a second list and removed afterwards, because removing from
            // a List during a foreach over it makes the next step throw InvalidOperationException.
            List<MsgData> removeList = new List<MsgData>();
            
            foreach (MsgData data in MsgList)
            {
                if(data.MsgType != (int)Gift_Message_Flag.Party_invite)
                    removeList.Add(data);
            }

            foreach (MsgData data in removeList)
            {
                MsgList.Remove(data);
            }
        }
        else
        {
            foreach (MsgData data in MsgList)
            {
                if (data.MsgID == messageID)
                {
                    // Removing inside the loop works here only because the method returns straight
                    // after, before the enumerator moves on.
                    MsgList.Remove(data);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Counts messages that are not party invites, so GetGiftCount plus GetPartyInviteCount equals
    /// MsgList.Count; a null list gives 0.
    /// </summary>
    public int GetGiftCount()
    {
        if (MsgList == null)
            return 0;

        int count = 0;

        foreach (MsgData data in MsgList)
        {
            if (data.MsgType != (int)Gift_Message_Flag.Party_invite)
                count++;
        }

        return count;
    }

    public int GetPartyInviteCount()
    {
        if (MsgList == null)
            return 0;

        int count = 0;

        foreach (MsgData data in MsgList)
        {
            if (data.MsgType == (int)Gift_Message_Flag.Party_invite)
                count++;
        }

        return count;
    }

    /// <summary>
    /// Returns the first message with that MsgID, or null. Unlike the counters, it does not check
    /// MsgList for null and relies on Reset having created the list.
    /// </summary>
    public MsgData GetMessage(string messageID)
    {
        foreach (MsgData data in MsgList)
        {
            if (data.MsgID == messageID)
                return data;
        }

        return null;
    }

    /// <summary>
    /// Sets NextSendSecond on the first entry whose Id matches. If nothing matches, the call does
    /// nothing and adds no entry.
    /// </summary>
    public void SetScoreData(string UserID, int NextStarSec)
    {
        foreach (ScoreData data in ScoreDataList)
        {
            // string.Compare returns 0 for equal strings and also for two nulls.
            if (string.Compare(UserID, data.Id) == 0)
            {
                data.NextSendSecond = NextStarSec;
                return;
            }
        }
    }

    /// <summary>
    /// Returns the first entry whose Id matches, or null when there is none.
    /// </summary>
    public ScoreData GetScoreData(string UserID)
    {
        foreach (ScoreData data in ScoreDataList)
        {
            if (string.Compare(UserID, data.Id) == 0)
                return data;
        }

        return null;
    }

    /// <summary>
    /// Checks the player's own ID first, then the friend list, then the invite list, and returns
    /// szName from the first match; an unknown ID gives an empty string, not null.
    /// </summary>
    public string GetFriendName(string friendID)
    {
        if (UserID == friendID)
            return UserName;

        foreach (FriendData data in FriendInfo.FriendDataList)
        {
            if (string.Compare(data.FriendID, friendID) == 0)
                return data.szName;
        }

        foreach (FriendData data in FriendInfo.InviteFriendDataList)
        {
            if (string.Compare(data.FriendID, friendID) == 0)
                return data.szName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Copies each entry's NextGroupInvite into the matching friend's groupInvitePaneltyTime;
    /// entries whose Id is in neither friend list are skipped.
    /// </summary>
    public void UpdateFriendData(List<ScoreData> listScore)
    {
        foreach (ScoreData data in listScore)
        {
            FriendData friend = GetFriendData(data.Id);
            if (friend == null)
                continue;

            friend.groupInvitePaneltyTime = data.NextGroupInvite;
        }
    }

    /// <summary>
    /// Uses the same search order as GetFriendName, so a friend in both lists is found in
    /// FriendDataList first; returns null when absent.
    /// </summary>
    public FriendData GetFriendData(string friendID)
    {
        foreach (FriendData data in FriendInfo.FriendDataList)
        {
            if (string.Compare(data.FriendID, friendID) == 0)
                return data;
        }

        foreach (FriendData data in FriendInfo.InviteFriendDataList)
        {
            if (string.Compare(data.FriendID, friendID) == 0)
                return data;
        }

        return null;
    }

    /// <summary>
    /// Merges incoming entries into ScoreDataList by Id. A known Id has its entry updated in place
    /// through DataCopy. An unknown Id is appended as the very object passed in, so later changes
    /// to that object show up in the list.
    /// </summary>
    public void UpdateScoreData(List<ScoreData> updateScoreData) 
    {
        bool isUpdate = false;

        foreach (ScoreData updateScore in updateScoreData)
        {
            // Reset for each incoming entry, so a match found for one entry does not stop a later
            // one from being appended.
            isUpdate = false;
            foreach (ScoreData data in ScoreDataList)
            {
                if (data.Id == updateScore.Id)
                {
                    isUpdate = true;
                    data.DataCopy(updateScore);
                    break;
                }
            }

            if (!isUpdate)
            {
                ScoreDataList.Add(updateScore);
            }
        }

        // Friend penalties and the rank refresh run only after the whole batch is merged, so
        // RefreshData is called once per call with the list already current.
        UpdateFriendData(updateScoreData);
        RankScoreMgr.Get.RefreshData();
    }

    /// <summary>
    /// Loads the saved player state at login. Each value follows one pattern: if its key is empty,
    /// write a default string, then parse the key; a stored string that does not parse throws and
    /// stops the rest of OnInit. It needs the objects made by Reset, and until it runs the ship
    /// indices, counters and tickets hold 0.
    /// </summary>
    public void OnInit(RES_INIT res_init)
    {
        Global.ClientInfo.GameOption = "res_init.GameOption";
        JoinDate = DateTime.Today;

        Global.AccountInfo.InitCode = "res_init.Code";
        Global.AccountInfo.LastLogin = DateTime.Today;

        // Defaults for a new player are 5 tickets here, then 0 Exp, 0 Core and 1000 Crystal below.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("GameTicket.Quantity")))
        {
            PlayerPrefs.SetString("GameTicket.Quantity", "5");
        }
        GameTicket.Quantity = int.Parse(PlayerPrefs.GetString("GameTicket.Quantity"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("expRole")))
        {
            PlayerPrefs.SetString("expRole", "0");      // 초기값...
        }
        // Exp is assigned through the field, so unlike Core below nothing is written back; both
        // end up matching their keys either way.
        Exp = int.Parse(PlayerPrefs.GetString("expRole"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("Core")))
        {
            PlayerPrefs.SetString("Core", "0");
        }
        Core = int.Parse(PlayerPrefs.GetString("Core"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("Crystal")))
        {
            PlayerPrefs.SetString("Crystal", "1000");
        }
        Crystal = int.Parse(PlayerPrefs.GetString("Crystal"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("mainShipIdx")))
        {
            PlayerPrefs.SetString("mainShipIdx", "1");
        }
        // Both indices start at the saved value, which is the last unlocked choice; a new player
        // starts on main ship 1 with no sub ship (0).
        mainShipIdx = lastmainShipIdx = int.Parse(PlayerPrefs.GetString("mainShipIdx"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("subShipIdx")))
        {
            PlayerPrefs.SetString("subShipIdx", "0");
        }
        subShipIdx = lastsubShipIdx = int.Parse(PlayerPrefs.GetString("subShipIdx"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("HighScore")))
        {
            PlayerPrefs.SetString("HighScore", "0");
        }
        HighScore = int.Parse(PlayerPrefs.GetString("HighScore"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("RecentScore")))
        {
            PlayerPrefs.SetString("RecentScore", "0");
        }
        RecentScore = int.Parse(PlayerPrefs.GetString("RecentScore"));

        // Emptied before the ship slots are rebuilt from PlayerPrefs.
        Inventory.Clear();

        // The slot count comes from the data table at every login and is written to the key only
        // to be read straight back, so the number of slots follows the table, not an earlier save.
        PlayerPrefs.SetString("MainFlightInfoLength", QGameDataMgr.Get.GetPlaneAbilityCount().ToString());
        int size = int.Parse(PlayerPrefs.GetString("MainFlightInfoLength"));
        for (int i = 0; i < size; i++)
        {
            // A slot with no saved entry gets a default ship. Slots 0 to 5 map to fixed ships with
            // Idx i+1, only slot 0 is unlocked, and each is saved at once so the next login reads
            // it back; a slot index above 5 adds nothing.
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("MainShipInfo" + i)))
            {
                if (i == 0)
                {
                    MainShipInfo main = new MainShipInfo()
                    {
                        Idx = 1,
                        Id = 1001,
                        IsLocked = false,
                        Weapon = new WeaponInfo() { Id = 100101 },
                        Ability = new AbilityInfo() { Id = 100101 },
                        Bomb = new BombInfo() { Id = 100101 }
                    };

                    proShipInfo proto = new proShipInfo();
                    proto.Idx = main.Idx;
                    proto.Id = main.Id;
                    proto.IsLocked = main.IsLocked;
                    proto.WeaponId = main.Weapon.Id;
                    proto.AbilityId = main.Ability.Id;
                    proto.BombId = main.Bomb.Id;

                    // The ship is reduced to proShipInfo, turned into bytes by ProtoManager and
                    // then into a string, because PlayerPrefs stores strings; the saved-slot
                    // branch below reverses these steps.
                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("MainShipInfo" + i, str);

                    Inventory.Add(main);
                }
                else if (i == 1)
                {
                    MainShipInfo main = new MainShipInfo()
                    {
                        Idx = 2,
                        Id = 1002,
                        IsLocked = true,
                        Weapon = new WeaponInfo() { Id = 100201 },
                        Ability = new AbilityInfo() { Id = 100201 },
                        Bomb = new BombInfo() { Id = 100201 }
                    };
                    proShipInfo proto = new proShipInfo();
                    proto.Idx = main.Idx;
                    proto.Id = main.Id;
                    proto.IsLocked = main.IsLocked;
                    proto.WeaponId = main.Weapon.Id;
                    proto.AbilityId = main.Ability.Id;
                    proto.BombId = main.Bomb.Id;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("MainShipInfo" + i, str);
                    Inventory.Add(main);
                }
                else if (i == 2)
                {
                    MainShipInfo main = new MainShipInfo()
                    {
                        Idx = 3,
                        Id = 1011,
                        IsLocked = true,
                        Weapon = new WeaponInfo() { Id = 101101 },
                        Ability = new AbilityInfo() { Id = 101101 },
                        Bomb = new BombInfo() { Id = 101101 }
                    };
                    proShipInfo proto = new proShipInfo();
                    proto.Idx = main.Idx;
                    proto.Id = main.Id;
                    proto.IsLocked = main.IsLocked;
                    proto.WeaponId = main.Weapon.Id;
                    proto.AbilityId = main.Ability.Id;
                    proto.BombId = main.Bomb.Id;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("MainShipInfo" + i, str);
                    Inventory.Add(main);
                }
                else if (i == 3)
                {
                    MainShipInfo main = new MainShipInfo()
                    {
                        Idx = 4,
                        Id = 1101,
                        IsLocked = true,
                        Weapon = new WeaponInfo() { Id = 110101 },
                        Ability = new AbilityInfo() { Id = 110101 },
                        Bomb = new BombInfo() { Id = 110101 }
                    };
                    proShipInfo proto = new proShipInfo();
                    proto.Idx = main.Idx;
                    proto.Id = main.Id;
                    proto.IsLocked = main.IsLocked;
                    proto.WeaponId = main.Weapon.Id;
                    proto.AbilityId = main.Ability.Id;
                    proto.BombId = main.Bomb.Id;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("MainShipInfo" + i, str);
                    Inventory.Add(main);

                }
                else if (i == 4)
                {
                    MainShipInfo main = new MainShipInfo()
                    {
                        Idx = 5,
                        Id = 1102,
                        IsLocked = true,
                        Weapon = new WeaponInfo() { Id = 110201 },
                        Ability = new AbilityInfo() { Id = 110201 },
                        Bomb = new BombInfo() { Id = 110201 }
                    };
                    proShipInfo proto = new proShipInfo();
                    proto.Idx = main.Idx;
                    proto.Id = main.Id;
                    proto.IsLocked = main.IsLocked;
                    proto.WeaponId = main.Weapon.Id;
                    proto.AbilityId = main.Ability.Id;
                    proto.BombId = main.Bomb.Id;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("MainShipInfo" + i, str);
                    Inventory.Add(main);
                }
                else if (i == 5)
                {
                    MainShipInfo main = new MainShipInfo()
                    {
                        Idx = 6,
                        Id = 1111,
                        IsLocked = true,
                        Weapon = new WeaponInfo() { Id = 111101 },
                        Ability = new AbilityInfo() { Id = 111101 },
                        Bomb = new BombInfo() { Id = 111101 }
                    };
                    proShipInfo proto = new proShipInfo();
                    proto.Idx = main.Idx;
                    proto.Id = main.Id;
                    proto.IsLocked = main.IsLocked;
                    proto.WeaponId = main.Weapon.Id;
                    proto.AbilityId = main.Ability.Id;
                    proto.BombId = main.Bomb.Id;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("MainShipInfo" + i, str);
                    Inventory.Add(main);
                }
            }
            else
            {
                
                // A saved slot takes priority over the defaults, so changing the default ships
                // above affects only slots never saved before. Weapon, Ability and Bomb are
                // rebuilt from their ids alone.
                string str = PlayerPrefs.GetString("MainShipInfo" + i);
                byte[]tmpBytes = ProtoManager.Instance.StringToBytes(str);
                proShipInfo msg = ProtoManager.Instance.ToObj<proShipInfo>(tmpBytes);
                MainShipInfo main = new MainShipInfo()
                {
                    Idx = msg.Idx,
                    Id = msg.Id,
                    IsLocked = msg.IsLocked,
                    Weapon = new WeaponInfo() { Id = msg.WeaponId },
                    Ability = new AbilityInfo() { Id = msg.AbilityId },
                    Bomb = new BombInfo() { Id = msg.BombId }
                };
                Inventory.Add(main);
            }
        }

        // Sub ships use the same scheme: unsaved slots 0 to 3 get locked defaults with Idx i+1,
        // and higher slots add nothing.
        PlayerPrefs.SetString("SubFlightInfoLength", QGameDataMgr.Get.GetSubAbilityCount().ToString());
        size = int.Parse(PlayerPrefs.GetString("SubFlightInfoLength"));
        for (int i = 0; i < size; i++)
        {
            if (string.IsNullOrEmpty(PlayerPrefs.GetString("SubShipInfo" + i)))
            {
                if (i == 0)
                {
                    SubShipInfo sub = new SubShipInfo()
                    {
                        Idx = 1,
                        Id = 101,
                        LevelId = 10101,
                        IsLocked = true,
                    };
                    proSubShipInfo proto = new proSubShipInfo();
                    proto.Idx = sub.Idx;
                    proto.Id = sub.Id;
                    proto.LevelId = sub.LevelId;
                    proto.IsLocked = sub.IsLocked;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proSubShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("SubShipInfo" + i, str);
                    Inventory.Add(sub);
                }
                // These are separate if statements rather than else-if, which behaves the same
                // because i matches at most one of them.
                if (i == 1)
                {
                    SubShipInfo sub = new SubShipInfo()
                    {
                        Idx = 2,
                        Id = 102,
                        LevelId = 10201,
                        IsLocked = true,
                    };
                    proSubShipInfo proto = new proSubShipInfo();
                    proto.Idx = sub.Idx;
                    proto.Id = sub.Id;
                    proto.LevelId = sub.LevelId;
                    proto.IsLocked = sub.IsLocked;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proSubShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("SubShipInfo" + i, str);
                    Inventory.Add(sub);
                }
                if (i == 2)
                {
                    SubShipInfo sub = new SubShipInfo()
                    {
                        Idx = 3,
                        Id = 121,
                        LevelId = 12101,
                        IsLocked = true,
                    };
                    proSubShipInfo proto = new proSubShipInfo();
                    proto.Idx = sub.Idx;
                    proto.Id = sub.Id;
                    proto.LevelId = sub.LevelId;
                    proto.IsLocked = sub.IsLocked;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proSubShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("SubShipInfo" + i, str);
                    Inventory.Add(sub);
                }
                if (i == 3)
                {
                    SubShipInfo sub = new SubShipInfo()
                    {
                        Idx = 4,
                        Id = 122,
                        LevelId = 12201,
                        IsLocked = true,
                    };
                    proSubShipInfo proto = new proSubShipInfo();
                    proto.Idx = sub.Idx;
                    proto.Id = sub.Id;
                    proto.LevelId = sub.LevelId;
                    proto.IsLocked = sub.IsLocked;

                    byte[] protoBytes = ProtoManager.Instance.ToBytes<proSubShipInfo>(proto);
                    string str = ProtoManager.Instance.BytesToString(protoBytes);
                    PlayerPrefs.SetString("SubShipInfo" + i, str);
                    Inventory.Add(sub);
                }
            }
            else
            {
                string str = PlayerPrefs.GetString("SubShipInfo" + i);
                byte[] tmpBytes = ProtoManager.Instance.StringToBytes(str);
                proSubShipInfo msg = ProtoManager.Instance.ToObj<proSubShipInfo>(tmpBytes);
                SubShipInfo sub = new SubShipInfo()
                {
                    Idx = msg.Idx,
                    Id = msg.Id,
                    LevelId = msg.LevelId,
                    IsLocked = msg.IsLocked
                };
                Inventory.Add(sub);
            }
        }


        // These values are fixed at each login and are not read from PlayerPrefs.
        MsgCount = 0;
        CheckInCount = 3;
        AcceptableMsg = false;
        AcceptableGroup = false;
        FriendInfo.FriendlyPoint = 7;
        GroupID = "res_init.GroupID";

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("TotalPlaytime")))
        {
            PlayerPrefs.SetString("TotalPlaytime", "0");
        }
        TotalPlaytime = int.Parse(PlayerPrefs.GetString("TotalPlaytime"));

        // 스코어관련
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("TotalPlayCount")))
        {
            PlayerPrefs.SetString("TotalPlayCount", "0");
        }
        // The counters below are assigned through their properties, so each one also writes the
        // parsed value back under the same key.
        TotalPlayCount = int.Parse(PlayerPrefs.GetString("TotalPlayCount"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("TotalCore")))
        {
            PlayerPrefs.SetString("TotalCore", "0");
        }
        TotalCore = int.Parse(PlayerPrefs.GetString("TotalCore"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("TotalBossKill")))
        {
            PlayerPrefs.SetString("TotalBossKill", "0");
        }
        TotalBossKill = int.Parse(PlayerPrefs.GetString("TotalBossKill"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("TotalKill")))
        {
            PlayerPrefs.SetString("TotalKill", "0");
        }
        TotalKill = int.Parse(PlayerPrefs.GetString("TotalKill"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("HighScoreFlight")))
        {
            PlayerPrefs.SetString("HighScoreFlight", "0");
        }
        HighScoreFlight = int.Parse(PlayerPrefs.GetString("HighScoreFlight"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("HighBossKill")))
        {
            PlayerPrefs.SetString("HighBossKill", "0");
        }
        HighBossKill = int.Parse(PlayerPrefs.GetString("HighBossKill"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("HighKill")))
        {
            PlayerPrefs.SetString("HighKill", "0");
        }
        HighKill = int.Parse(PlayerPrefs.GetString("HighKill"));

        // 킹 욕심
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("CoreKing")))
        {
            PlayerPrefs.SetString("CoreKing", "0");
        }
        CoreKing = int.Parse(PlayerPrefs.GetString("CoreKing"));


        if (string.IsNullOrEmpty(PlayerPrefs.GetString("InviteKing")))
        {
            PlayerPrefs.SetString("InviteKing", "0");
        }
        InviteKing = int.Parse(PlayerPrefs.GetString("InviteKing"));


        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ProudKing")))
        {
            PlayerPrefs.SetString("ProudKing", "0");
        }
        ProudKing = int.Parse(PlayerPrefs.GetString("ProudKing"));


        if (string.IsNullOrEmpty(PlayerPrefs.GetString("GoldCardKing")))
        {
            PlayerPrefs.SetString("GoldCardKing", "0");
        }
        GoldCardKing = int.Parse(PlayerPrefs.GetString("GoldCardKing"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("GroupKing")))
        {
            PlayerPrefs.SetString("GroupKing", "0");
        }
        GroupKing = int.Parse(PlayerPrefs.GetString("GroupKing"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("FirstLoginInWeek")))
        {
            PlayerPrefs.SetString("FirstLoginInWeek", "false");
        }
        // bool.Parse accepts "True" or "False" in any letter case; the seeded default is "false".
        FirstLoginInWeek = bool.Parse(PlayerPrefs.GetString("FirstLoginInWeek"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("LastRecentScore")))
        {
            PlayerPrefs.SetString("LastRecentScore", "0");
        }
        LastRecentScore = int.Parse(PlayerPrefs.GetString("LastRecentScore"));

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("m_LastLoginDataForLong")))
        {
            PlayerPrefs.SetString("m_LastLoginDataForLong", "0");
        }
        // Holds DateTime ticks (100 ns units) of the previous login; 0 means there was none.
        LastLoginDataForLong = long.Parse(PlayerPrefs.GetString("m_LastLoginDataForLong"));
        // the day's check-in is due until SendCheckIn grants it
        CheckInReward = new DateTime(long.Parse(PlayerPrefs.GetString("LastCheckIn", "0"))).Date != DateTime.Today;
        // the login's event notices are shown at the first lobby entry (EventNoticeChecker)
        EventNotice = true;
        // Without a saved wait, the first ticket comes 3600 seconds after the first login.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("TimeToUpdateGameTicket")))
        {
            PlayerPrefs.SetString("TimeToUpdateGameTicket", "3600");
        }
        TimeToUpdateGameTicket = int.Parse(PlayerPrefs.GetString("TimeToUpdateGameTicket"));

        ResetDate = DateTime.Now;
        // With no earlier login, the next ticket is due after the full saved wait, and nothing is
        // credited.
        if (LastLoginDataForLong == 0)
        {
            GameTicket.NextUpdate = DateTime.Now.AddSeconds(TimeToUpdateGameTicket);
        }
        else
        {
            // Both values are ticks, so wrapping them in TimeSpan and subtracting TotalSeconds
            // gives the whole seconds since the last login. A clock set back gives a negative
            // count, which falls into the first branch and lengthens the wait.
            TimeSpan tsNow = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan tsOld = new TimeSpan(LastLoginDataForLong);

            int diffSec = (int)(tsNow.TotalSeconds - tsOld.TotalSeconds);
            int ticketsGained = 0;
            // Less than an hour since the last login: if less than the remaining wait has passed,
            // the wait shrinks by diffSec; otherwise one ticket is earned and the next is due an
            // hour after it. Example: wait 1200 and diffSec 2000 give one ticket, 800 left over,
            // and the next ticket in 2800 seconds.
            if (diffSec < 3600)
            {
                if (diffSec < TimeToUpdateGameTicket)
                {
                    GameTicket.NextUpdate = DateTime.Now.AddSeconds(TimeToUpdateGameTicket - diffSec);
                }
                else
                {
                    ticketsGained++;
                    diffSec -= TimeToUpdateGameTicket;
                    GameTicket.NextUpdate = DateTime.Now.AddSeconds(3600 - diffSec);
                }
            }
            else
            {
                // An hour or more: the first ticket uses up the saved wait, then each further full
                // 3600 seconds adds one. Example: wait 1200 and diffSec 5000 give 1 ticket with
                // 3800 left, then 1 more with 200 left, so 2 tickets and the next in 3400 seconds.
                ticketsGained++;
                diffSec -= TimeToUpdateGameTicket;
                while (diffSec >= 3600)
                {
                    diffSec -= 3600;
                    ticketsGained++;
                }
                GameTicket.NextUpdate = DateTime.Now.AddSeconds(3600 - diffSec);
            }

            // At most 5 tickets are credited per login. Quantity is then raised to no more than 5:
            // 3 plus 2 gives 5, 4 plus 2 is clipped to 5, and a Quantity already above 5 is left
            // unchanged.
            if (ticketsGained > 5)
                ticketsGained = 5;

            //티켓을 5개이상 확보하진 못한다. 
            if (GameTicket.Quantity <= 5 && GameTicket.Quantity + ticketsGained <= 5)
                GameTicket.Quantity += ticketsGained;
            else if (GameTicket.Quantity <= 5)
                GameTicket.Quantity = 5;
        }
        // the wait left now, counted from this login at the next one
        TimeToUpdateGameTicket = (int)(GameTicket.NextUpdate - DateTime.Now).TotalSeconds;
        // Stamped after the credit so the next login measures from now; together with the
        // remaining wait saved just above, it lets the next OnInit carry over a wait that has
        // partly run.
        LastLoginDataForLong = DateTime.Now.Ticks;

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemScoreBonus")))
        {
            PlayerPrefs.SetString("ItemScoreBonus", "0");
        }
        // Each store item count is read from its key with 0 as the default and passed to
        // Inventory.SetStoreItem. The key names do not match the enum names one to one
        // ("ItemRiskControl" feeds SaveShield, "ItemBomb" feeds BombOn), so a change to one must
        // be matched in the other.
        int itemScore = int.Parse(PlayerPrefs.GetString("ItemScoreBonus"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.ScoreBonus, itemScore);

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemMagneticShield")))
        {
            PlayerPrefs.SetString("ItemMagneticShield", "0");
        }
        int itemMagneticShield = int.Parse(PlayerPrefs.GetString("ItemMagneticShield"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.MagneticRange, itemMagneticShield);

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemRiskControl")))
        {
            PlayerPrefs.SetString("ItemRiskControl", "0");
        }
        int itemRiskControl = int.Parse(PlayerPrefs.GetString("ItemRiskControl"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.SaveShield, itemRiskControl);

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemBossBomb")))
        {
            PlayerPrefs.SetString("ItemBossBomb", "0");
        }
        int itemBossBomb = int.Parse(PlayerPrefs.GetString("ItemBossBomb"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.BossStunner, itemBossBomb);
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemHyperBooster")))
        {
            PlayerPrefs.SetString("ItemHyperBooster", "0");
        }
        int itemHyperBooster = int.Parse(PlayerPrefs.GetString("ItemHyperBooster"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.HyperBooster, itemHyperBooster);

        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ItemBomb")))
        {
            PlayerPrefs.SetString("ItemBomb", "0");
        }
        int itemBomb = int.Parse(PlayerPrefs.GetString("ItemBomb"));
        Inventory.SetStoreItem(STOREITEM_VALUETYPE.BombOn, itemBomb);

        // Runs last and only makes sure the ChengJiuInfo key exists.
        InitChengJiuInfo();             // 성취충
    }

    /// <summary>
    /// Writes a newly built proChengJiuInfo, serialized through ProtoManager, under "ChengJiuInfo"
    /// only when that key is empty, so stored data is never overwritten. It loads nothing into this
    /// object.
    /// </summary>
    private void InitChengJiuInfo()
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("ChengJiuInfo")) == true)
        {
            proChengJiuInfo proto = new proChengJiuInfo();
            byte[] protoBytes = ProtoManager.Instance.ToBytes<proChengJiuInfo>(proto);
            string str = ProtoManager.Instance.BytesToString(protoBytes);
            PlayerPrefs.SetString("ChengJiuInfo", str);
        }
    }
}
