/*
 * Director of the player ship's appearance, reached through Global.PlayerDirectionMgr.
 */
public class PlayerDirection
{
    private static PlayerDirection instance;
    public static PlayerDirection Get
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerDirection();
            }
            return instance;
        }
    }
}
