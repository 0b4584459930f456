using LitJson;

// One leaderboard entry; ToString gives the JSON that RankDataManager stores and reads back.
public class RankInfo
{
    public int role_id;
    public string name;
    public int ranking;
    public long jifen;
    public long time;

    public RankInfo(int role_id, string name, int ranking, long jifen, long time)
    {
        this.role_id = role_id;
        this.name = name;
        this.ranking = ranking;
        this.jifen = jifen;
        this.time = time;
    }

    public override string ToString()
    {
        return JsonMapper.ToJson(this);
    }
}

public class RankData
{
}
