/*
 * Keeps three ten-slot RankInfo lists (local, region, world) in a lazily created singleton whose
 * first Get access loads them from PlayerPrefs JSON. Local scores are inserted, sorted by jifen
 * and saved back. Region and world lists change only in memory, either from the player's own score
 * or from arrays passed to the RankTop…Back methods, which also set the player's rank fields in
 * Global.PlayerInfo.
 */
using System;
using UnityEngine;
using LitJson;

public class RankDataManager : JsonSerialization
{
    private static RankDataManager instance;

    public RankInfo[] localRanks = new RankInfo[10];
    public RankInfo[] regionRanks = new RankInfo[10];
    public RankInfo[] worldRanks = new RankInfo[10];

    /// <summary>
    /// Slot i of each list is stored under its prefix plus i, for example "localRank_3" for
    /// localRanks[3].
    /// </summary>
    private string local = "localRank_";
    private string region = "regionRank_";
    private string world = "worldRank_";

    public RankDataManager()
    {

    }

    public static RankDataManager Get
    {
        get
        {
            if (instance == null)
            {
                instance = new RankDataManager();
                instance.init();
            }
            return instance;
        }
    }

    public void init()
    {
        int i = 0;

        for (i = 0; i < 10; i++)
        {
            // Seeding missing keys with a zeroed record first means every slot parses and holds a
            // RankInfo after init.
            initRankItem(local + i.ToString());
            string data = PlayerPrefs.GetString(local + i.ToString());

            JsonData rankItem = JsonMapper.ToObject(data);
            localRanks[i] = new RankInfo(getInt(rankItem["role_id"]), rankItem["name"].ToString(), getInt(rankItem["ranking"]), getLong(rankItem["jifen"]),getLong(rankItem["time"]));
            Debug.LogWarning(data);
        }

        for (i = 0; i < 10; i++)
        {
            initRankItem(region + i.ToString());
            string data = PlayerPrefs.GetString(region + i.ToString());

            JsonData rankItem = JsonMapper.ToObject(data);
            regionRanks[i] = new RankInfo(getInt(rankItem["role_id"]), rankItem["name"].ToString(), getInt(rankItem["ranking"]), getLong(rankItem["jifen"]), getLong(rankItem["time"]));
            Debug.LogWarning(data);
        }

        for (i = 0; i < 10; i++)
        {
            initRankItem(world + i.ToString());
            string data = PlayerPrefs.GetString(world + i.ToString());

            JsonData rankItem = JsonMapper.ToObject(data);
            worldRanks[i] = new RankInfo(getInt(rankItem["role_id"]), rankItem["name"].ToString(), getInt(rankItem["ranking"]), getLong(rankItem["jifen"]), getLong(rankItem["time"]));
            Debug.LogWarning(data);
        }
    }

    private void initRankItem(String key)
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(key)))
        {
            PlayerPrefs.SetString(key, "{\"role_id\":0,\"name\":\"\",\"ranking\":0,\"jifen\":0,\"time\":0}");
        }
    }

    public void addLocalRank(string nickname, long score)
    {
        RankInfo info = new RankInfo(0, nickname, 1, score,Server.time);
        // Every null slot gets the new entry, and slot 9 is overwritten when its score is lower.
        // For example, with slot 9 at jifen 40 and a score of 60, slot 9 takes the new entry and
        // the sort moves it up.
        for (int i = 0; i < 10; i++)
        {
            if (localRanks[i] == null || (i == 9 && localRanks[i].jifen < score))
            {
                localRanks[i] = info;
            }
        }
        Sort(localRanks, "jifen");

        // Only the local list is persisted, each slot written back through RankInfo.ToString().
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetString(local + i.ToString(), localRanks[i].ToString());
        }
    }

    public void addRegion(string nickname, long score)
    {
        // Updates the first slot whose role_id equals the player's numeric UserID; if none
        // matches, only the re-sort happens.
        for (int i = 0; i < 10; i++)
        {
            if (regionRanks[i].role_id == Convert.ToInt32(Global.PlayerInfo.UserID))
            {
                regionRanks[i].name = nickname;
                regionRanks[i].jifen = score;
                break;
            }
        }
        Sort(regionRanks, "jifen");
    }

    public void addWorld(string nickname, long score)
    {
        for (int i = 0; i < 10; i++)
        {
            if (worldRanks[i].role_id == Convert.ToInt32(Global.PlayerInfo.UserID))
            {
                worldRanks[i].name = nickname;
                worldRanks[i].jifen = score;
                break;
            }
        }
        Sort(worldRanks, "jifen");
    }

    public void RankTopWorldBack(RankInfo[] infos)
    {
        if (infos == null || infos.Length == 0)
        {
            return;
        }
        // Copies the entries into slots 0 to infos.Length-1 and leaves later slots as they were;
        // the entry matching the player's UserID sets RankWorld.
        for (int i = 0; i < infos.Length; i++)
        {
            worldRanks[i] = infos[i];
            if (infos[i].role_id.ToString() == Global.PlayerInfo.UserID)
            {
                Global.PlayerInfo.RankWorld = infos[i].ranking;
            }
        }
    }

    public void RankTopRegionBack(RankInfo[] infos)
    {
        if (infos == null || infos.Length == 0)
        {
            return;
        }
        // Same as the world version, but the player's ranking goes to RankProvince.
        for (int i = 0; i < infos.Length; i++)
        {
            regionRanks[i] = infos[i];
            if (infos[i].role_id.ToString() == Global.PlayerInfo.UserID)
            {
                Global.PlayerInfo.RankProvince = infos[i].ranking;
            }
        }
    }

    private void Sort(RankInfo[] list,string key)
    {
        // Bubble sort, descending by jifen; strict < keeps tied entries in order. For example, the
        // first pass turns [5, 9, 7] into [9, 5, 7], then [9, 7, 5].
        for (int i = list.Length; i > 0; i--)//趟数
        {
            for (int j = 0; j < i - 1; j++)//每趟比较次数
            {
                if (list[j].jifen < list[j + 1].jifen)
                {
                    RankInfo temp = list[j];
                    list[j] = list[j + 1];
                    list[j + 1] = temp;
                }
            }
        }
    }
}
