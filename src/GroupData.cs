/*
 * Holds one group's record as received from the server and answers questions about it: who is in
 * the five member slots, who leads, which member has the top score and whether a match against
 * another group is running. SetGroupInfo fills every field from a RES_GROUP_INFO response and also
 * works out a local end time. The numbered fields MemberNN, FlightNN and MemberScoreNN are read
 * through the index switches GetMemberID, GetFlightID and GetMemberScore, which map 0–4 to slots
 * 01–05. The other queries build on those switches or compare against Global.PlayerInfo.UserID for
 * the local player.
 */
using System;

public class GroupData
{
    public string GroupID;
    public string Name;
    public string Comment;
    public DateTime CreateDate;
    /// <summary>
    /// A count of seconds from the moment SetGroupInfo runs, not a date; it is turned into
    /// myEndTime there.
    /// </summary>
    public int EndDate;
    public long HighScore;
    public int BossKillCount;
    public int KillCount;
    public long WeekHighScore;
    public int WinScore;
    public int PlayCount;
    public long Score;
    public int KeepWin;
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
    /// <summary>
    /// Local clock time at the last SetGroupInfo call plus EndDate seconds.
    /// </summary>
    public DateTime myEndTime;

    public bool IsBattle()
    {
        // A match counts as running only while an opponent name is set; both null and "" mean no
        // match.
        return !string.IsNullOrEmpty(EnemyName);
    }

    public bool IsCaptain()
    {
        // Slot 01 is treated as the captain's slot, so this asks whether the local user sits
        // there.
        if (Global.PlayerInfo.UserID == Member01)
            return true;
        else
            return false;
    }

    public bool IsCaptain(int index)
    {
        // An index outside 0–4 gives null, which equals Member01 only when slot 01 is empty as
        // well.
        if (GetMemberID(index) == Member01)
            return true;
        else
            return false;
    }

    public bool IsAce(int index)
    {
        // Ties for the top score go to the lowest index, so only one slot is ever the ace.
        if (GetAceIndex() == index)
            return true;
        else
            return false;
    }

    /// <summary>
    /// A draw counts as a win: Score 100 against EnemyScore 100 returns true.
    /// </summary>
    public bool IsWin() { return EnemyScore <= Score; }

    public bool IsPartyMember(string id) 
    {
        for (int i = 0; i < 5; ++i)
	    {
            if (GetMemberID(i) == id) return true;
	    }
        return false;
    }

    public string GetMemberName(int index)
    {
        string id = GetMemberID(index);
        // Out-of-range index or empty slot: there is no name to look up.
        if (id == null) return null;

        // The friend list holds other players only, since the local account's own entry sets
        // UserName instead; so the local user falls back to UserName here.
        FriendData data = Global.PlayerInfo.GetFriendData(id);
        if (data == null) 
        {
            if (id == Global.PlayerInfo.UserID) return Global.PlayerInfo.UserName;
            return null;
        }
        return data.szName;
    }

    public int GetMyIndex()
    {
        // Returns the first slot that holds the local user's ID, or -1 when they are not in this
        // group.
        for (int i = 0; i < 5; ++i)
	    {
            if (Global.PlayerInfo.UserID == GetMemberID(i))
            {
                return i;
            }
	    }
        return -1;
    }

    public bool IsMax()
    {
        int count = 0;
        for (int i = 0; i < 5; ++i)
        {
            // A slot counts as taken only when it is neither null nor "".
            if (GetMemberID(i) != null && GetMemberID(i).Length > 0)
            {
                count++;
            }
        }
        if (count == 5)
            return true;
        return false;
    }

    public string GetMemberID(int index)
    {
        // Index 0 maps to slot 01 and index 4 to slot 05; any other index returns null, while the
        // flight and score switches return 0.
        switch (index)
        {
            case 0 :
                return Member01;
            case 1 :
                return Member02;
            case 2:
                return Member03;
            case 3:
                return Member04;
            case 4:
                return Member05;
        }
        return null;
    }

    public int GetFlightID(int index)
    {
        switch (index)
        {
            case 0:
                return Flight01;
            case 1:
                return Flight02;
            case 2:
                return Flight03;
            case 3:
                return Flight04;
            case 4:
                return Flight05;
        }
        return 0;
    }

    public long GetMemberScore(int index)
    {
        switch (index)
        {
            case 0:
                return MemberScore01;
            case 1:
                return MemberScore02;
            case 2:
                return MemberScore03;
            case 3:
                return MemberScore04;
            case 4:
                return MemberScore05;
        }
        return 0;
    }

    public bool IsHaveAce()
    {
        // True when any slot's score differs from slot 01; with scores all equal (for example all
        // zero) no ace is shown.
        long sc = GetMemberScore(0);
        for (int i = 1; i < 5; ++i)
        {
            if (sc != GetMemberScore(i))
            {
                return true;
            }
        }
        return false;
    }

    public int GetAceIndex()
    {
        // The strict comparison keeps the earlier slot on ties: scores 5, 9, 9, 3, 0 give index 1.
        long sc = GetMemberScore(0);
        int index = 0;
        for (int i = 1; i < 5; ++i)
        {
            if (sc < GetMemberScore(i))
            {
                sc = GetMemberScore(i);
                index = i;
            }
        }
        return index;
    }

    public void SetGroupInfo( RES_GROUP_INFO res_group_info )
    {
        // Each field is copied one by one, so a field added to both types needs its own line here.
        GroupID = res_group_info.GroupID;
        Name = res_group_info.Name;
        Comment = res_group_info.Comment;
        CreateDate = res_group_info.CreateDate;
        EndDate = res_group_info.EndDate;

        // EndDate 3600 gives a myEndTime one hour after this call, on the device's local clock.
        myEndTime = DateTime.Now;
        myEndTime = myEndTime.AddSeconds(EndDate);
        
        HighScore = res_group_info.HighScore;
        BossKillCount = res_group_info.BossKillCount;
        KillCount = res_group_info.KillCount;
        WeekHighScore = res_group_info.WeekHighScore;
        WinScore = res_group_info.WinScore;
        KeepWin = res_group_info.KeepWin;
        PlayCount = res_group_info.PlayCount;
        Score = res_group_info.Score;
        MemberPlayCount = res_group_info.MemberPlayCount;
        MemberScore = res_group_info.MemberScore;
        MemberScore01 = res_group_info.MemberScore01;
        MemberScore02 = res_group_info.MemberScore02;
        MemberScore03 = res_group_info.MemberScore03;
        MemberScore04 = res_group_info.MemberScore04;
        MemberScore05 = res_group_info.MemberScore05;
        Member01 = res_group_info.Member01;
        Member02 = res_group_info.Member02;
        Member03 = res_group_info.Member03;
        Member04 = res_group_info.Member04;
        Member05 = res_group_info.Member05;
        Flight01 = res_group_info.Flight01;
        Flight02 = res_group_info.Flight02;
        Flight03 = res_group_info.Flight03;
        Flight04 = res_group_info.Flight04;
        Flight05 = res_group_info.Flight05;
        EnemyScore = res_group_info.EnemyScore;
        EnemyName = res_group_info.EnemyName;
        Applied = res_group_info.Applied;
    }
}
