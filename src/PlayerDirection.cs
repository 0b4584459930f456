/*
 * Director of the player ship's appearance, reached through Global.PlayerDirectionMgr.
 */
public class PlayerDirection
{
    public static PlayerDirection Get
    {
        get { return Singleton<PlayerDirection>.Instance; }
    }
}
