using System;
using System.Collections.Generic;

// The game server's part that this local version keeps: its clock, the hand-off to carrier pay,
// the leaderboard upload and the mailbox refresh.
public class Server
{
    private static Server instance;
    public static Server Get
    {
        get
        {
            if (instance == null)
                instance = new Server();
            return instance;
        }
    }

    // seconds since 1970-01-01 UTC
    public static long time
    {
        get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds; }
    }

    public void paySDK(string payCode, int money, int count, string record)
    {
        CarrierPay.Pay(payCode, money, count, record, MoneyUtils.orderBack);
    }

    // Enters the player's best score into the world and region top 10 and hands both lists back.
    public void UpJifen(int userId, int score, string token)
    {
        RankDataManager ranks = RankDataManager.Get;
        ranks.RankTopWorldBack(EnterScore(ranks.worldRanks, userId, score));
        ranks.RankTopRegionBack(EnterScore(ranks.regionRanks, userId, score));
    }

    private static RankInfo[] EnterScore(RankInfo[] ranks, int userId, int score)
    {
        List<RankInfo> list = new List<RankInfo>(ranks);
        RankInfo mine = list.Find(r => r.role_id == userId);
        if (mine == null)
        {
            mine = new RankInfo(userId, Global.PlayerInfo.UserName, 0, 0, time);
            list.Add(mine);
        }
        if (score > mine.jifen)
        {
            mine.jifen = score;
            mine.time = time;
        }
        list.Sort((a, b) => b.jifen.CompareTo(a.jifen));
        for (int i = 0; i < list.Count; i++)
            list[i].ranking = i + 1;
        return list.GetRange(0, ranks.Length).ToArray();
    }

    // No mail server: the mailbox is the player's message list as it stands.
    public void EmailUpdate()
    {
        Global.PlayerInfo.MsgCount = Global.PlayerInfo.MsgList.Count;
    }
}
