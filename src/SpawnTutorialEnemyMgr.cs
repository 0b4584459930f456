/*
 * Enemy spawner of the tutorial scene, reached through Global.SpawnTutorialMgr.
 */
public class SpawnTutorialEnemyMgr
{
    public static SpawnTutorialEnemyMgr Get
    {
        get { return Singleton<SpawnTutorialEnemyMgr>.Instance; }
    }
}
