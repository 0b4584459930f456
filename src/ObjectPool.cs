/*
 * Game-wide object pool reached through Global.ObjectPool; the in-game objects are pooled by QPrefabMgr.
 */
public class ObjectPool
{
    private static ObjectPool instance;
    public static ObjectPool Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ObjectPool();
            }
            return instance;
        }
    }
}
