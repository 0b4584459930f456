/*
 * Builds ranking rows by pairing each score record with the friend record of the same ID, and
 * keeps them in one list shared through a lazily created singleton. RefreshData rebuilds the list
 * from the player's score and friend data and appends an entry for the player. The Sort methods
 * order the list with one of three comparers and write 1-based positions into nRanking, and grid
 * callbacks read rows by index through GetAt. When the player has no user ID yet, Init first fills
 * the player data with twenty generated records.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Pairs one score record with the friend record that shares its ID.
/// </summary>
public class UserScoreInfo
{
    public ScoreData score;
    public FriendData friend;


    public string GetUserID()
    {
        return score.Id;
    }//GetUserID()
    
}//UserScoreInfo class


public class RankScoreMgr
{
    List<UserScoreInfo> m_containerInfo = new List<UserScoreInfo>();


    //인스턴스
    private static RankScoreMgr m_instance = null;
    public static RankScoreMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                // The instance is stored before Init runs, so the Get call inside Init returns
                // this same object instead of creating another.
                m_instance = new RankScoreMgr();
                m_instance.Init();
            }
            return m_instance;
        }
    }


    //초기화
    public void Init()
    {
        PlayerInfo info = Global.PlayerInfo;
        if (info.UserID == null)
        {
            //점수정보
            info.ScoreDataList = new List<ScoreData>();
            //친구정보
            info.FriendInfo.FriendDataList = new List<FriendData>(); 

            // The twenty records get IDs "0" to "19" and random scores from 1 to 9999, because
            // integer Random.Range excludes its upper bound. Only IDs 18 and 19 get a group name.
            for (int i = 0; i < 20; ++i)
            {
                string userID = i.ToString();

                //점수
                ScoreData score = new ScoreData();
                score.Id = userID;
                score.HighScore = Random.Range(1, 10000);
                score.RecentScore = Random.Range(1, 10000);
                score.LastRecentScore = Random.Range(1, 10000);
                score.GroupWeekHighScore = Random.Range(1, 10000);
                score.NextSendSecond = Random.Range(0, 5);
                score.SendMgs = System.Convert.ToBoolean(Random.Range(0, 2));
                if (i > 17)
                {
                    score.GroupName = "TestParty " + i.ToString();
                }
                info.ScoreDataList.Add(score);

                //친구정보
                FriendData friend = new FriendData();
                friend.FriendID = userID;
                friend.szName = "UserName " + i.ToString();
                friend.nRanking = 0;
                friend.bSendInvite = true;
                friend.KakaoImage = KakaoManager.Get.GetKakaoNoneImage();
                info.FriendInfo.FriendDataList.Add(friend);
            }//for i

            //점수정보 맨 처음값은 현재 자신의 것 (the player's own scores stay as saved)
            ScoreData firstScore = info.ScoreDataList[0];
            // The score with ID "0" is removed, so friend "0" has no score and RefreshData builds
            // no row for it.
            info.ScoreDataList.Remove(firstScore);



            //정렬 및 갱신
            Get.RefreshData();
        }//if
    }//Init()


    public void Clear()
    {
        m_containerInfo.Clear();
    }//Clear()

    public UserScoreInfo GetAt(int index)
    {
        // Negative or past-the-end indices return null instead of throwing, and the grid callbacks
        // treat null as a row with no data.
        if (0 > index || index >= m_containerInfo.Count)
        {
            return null;
        }
        return m_containerInfo[index];
    }//GetAt()    

    public List<UserScoreInfo> GetContainer()
    {
        return m_containerInfo;
    }//GetContainer()
    

    //랭킹 갱신 처리
    public void RefreshData()
    {
        List<ScoreData> containerScore = Global.PlayerInfo.ScoreDataList;
        List<FriendData> containerFriend = Global.PlayerInfo.FriendInfo.FriendDataList;
        m_containerInfo.Clear();

        // Scores whose ID matches no friend are skipped; if two friends share an ID, the first one
        // in list order is paired.
        foreach (ScoreData sInfo in containerScore)
        {
            FriendData fInfo = _FindFriend(sInfo.Id, containerFriend);
            if (fInfo == null)
            {
                continue;
            }

            UserScoreInfo userInfo = new UserScoreInfo();
            userInfo.score = sInfo;
            userInfo.friend = fInfo;
            m_containerInfo.Add(userInfo);
        }//foreach

        //더미 추가
        UserScoreInfo data = new UserScoreInfo();
        // An entry with fresh score and friend records, keyed by the player's ID, is appended
        // after the joined rows.
        data.score = new ScoreData();
        data.friend = new FriendData();
        data.score.Id = Global.PlayerInfo.UserID;
        data.friend.FriendID = Global.PlayerInfo.UserID;
        m_containerInfo.Add(data);

        //유저정보 갱신
        UpdatePlayerInfo();
    }//RefreshData()

    //유저정보 갱신
    public void UpdatePlayerInfo()
    {
        // Find returns the first row with the player's ID, so if a joined row already carries that
        // ID, that row is updated instead of the appended one.
        UserScoreInfo playerInfo = Find(Global.PlayerInfo.UserID);
        if (playerInfo == null)
        {
            return;
        }

        playerInfo.score.UpdatePlayerInfo();
        playerInfo.friend.FriendID = Global.PlayerInfo.UserID;
        playerInfo.friend.szName = Global.PlayerInfo.UserName;
        playerInfo.friend.nRanking = 0;
        playerInfo.friend.KakaoImage = Global.PlayerInfo.Photo;
    }//UpdatePlayerInfo()

    private FriendData _FindFriend(string userID, List<FriendData> containerFriend)
    {
        foreach (FriendData f in containerFriend)
        {
            if (f.FriendID == userID)
            {
                return f;
            }
        }//foreach

        return null;
    }//_FindFriend()


    //유저 랭킹 정렬 Recent(금주점수)
    public static int CompareByThisweek(UserScoreInfo a, UserScoreInfo b)
    {
        // Higher scores sort first, and on equal scores the local player's row goes ahead. Ties
        // between two other users compare as equal, and List.Sort is not stable, so their order is
        // not fixed. For example, 700 (player), 700 and 500 become ranks 1, 2 and 3.
        if (a.score.RecentScore > b.score.RecentScore)
        {
            return -1;
        }

        if (a.score.RecentScore < b.score.RecentScore)
        {
            return 1;
        }

        if (a.score.Id == b.score.Id)
        {
            return 0;
        }


        if (Global.PlayerInfo.UserID == a.score.Id)
        {
            return -1;
        }

        if (Global.PlayerInfo.UserID == b.score.Id)
        {
            return 1;
        }

        return 0;
    }//CompareByThisweek()

    //유저 랭킹 정렬 
    public static int CompareByLastweek(UserScoreInfo a, UserScoreInfo b)
    {
        // Same ordering as CompareByThisweek, but using last week's score.
        if (a.score.LastRecentScore > b.score.LastRecentScore)
        {
            return -1;
        }

        if (a.score.LastRecentScore < b.score.LastRecentScore)
        {
            return 1;
        }

        if (a.score.Id == b.score.Id)
        {
            return 0;
        }


        if (Global.PlayerInfo.UserID == a.score.Id)
        {
            return -1;
        }

        if (Global.PlayerInfo.UserID == b.score.Id)
        {
            return 1;
        }

        return 0;
    }//CompareByLastweek()

    public static int CompareByPartyRank(UserScoreInfo a, UserScoreInfo b)
    {
        // Rows without a group name sort after every grouped row and compare equal to each other.
        // Grouped rows are ordered by group weekly high score, with the same player tie-break.
        if (string.IsNullOrEmpty(a.score.GroupName))
        {
            return string.IsNullOrEmpty(b.score.GroupName) ? 0 : 1;
        }

        if (string.IsNullOrEmpty(b.score.GroupName))
        {
            return -1;
        }

        if (a.score.GroupWeekHighScore > b.score.GroupWeekHighScore)
        {
            return -1;
        }

        if (a.score.GroupWeekHighScore < b.score.GroupWeekHighScore)
        {
            return 1;
        }

        if (a.score.Id == b.score.Id)
        {
            return 0;
        }


        if (Global.PlayerInfo.UserID == a.score.Id)
        {
            return -1;
        }

        if (Global.PlayerInfo.UserID == b.score.Id)
        {
            return 1;
        }

        return 0;
    }//CompareByPartyRank()

    //이번주 랭킹 정렬
    public void SortByThisweek()
    {
        m_containerInfo.Sort(CompareByThisweek);
        _RankUpdate();
    }//SortByThisweek()

    //지난주 랭킹 정렬
    public void SortByLastweek()
    {
        m_containerInfo.Sort(CompareByLastweek);
        _RankUpdate();
    }//SortByLastweek()

    public void SortByPartyRank()
    {
        m_containerInfo.Sort(CompareByPartyRank);

        //혈맹랭킹순으로 순위 재지정
        int rank = 1;
        // Only rows with a group name are numbered, from 1 in sorted order; ungrouped rows keep
        // whatever nRanking they had before.
        foreach (UserScoreInfo c in m_containerInfo)
        {
            if (c.score.GroupName == null)
            {
                continue;
            }

            if (c.score.GroupName.Length == 0)
            {
                continue;
            }
            c.friend.nRanking = rank;
            ++rank;
        }

    }//SortByPartyRank()

    private void _RankUpdate()
    {
        // Every row is numbered from 1 in list order, so ranks follow the most recent sort.
        int rank = 1;
        foreach (UserScoreInfo c in m_containerInfo)
        {
            c.friend.nRanking = rank;
            ++rank;
        }//foreach
    }//_RankUpdate()

    //찾기
    public UserScoreInfo Find(string userID)
    {
        foreach (UserScoreInfo info in m_containerInfo)
        {
            if (info.score.Id == userID)
            {
                return info;
            }
        }//foreach
        return null;
    }//Find()

}//RankScoreMgr class
