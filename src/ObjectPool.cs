/*
 * Game-wide object pool reached through Global.ObjectPool; the in-game objects are pooled by QPrefabMgr.
 */
public class ObjectPool
{
    public static ObjectPool Instance
    {
        get { return Singleton<ObjectPool>.Instance; }
    }
}
