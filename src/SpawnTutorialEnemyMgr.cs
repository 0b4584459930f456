/*
 * Enemy spawner of the tutorial scene, reached through Global.SpawnTutorialMgr.
 */
public class SpawnTutorialEnemyMgr
{
    private static SpawnTutorialEnemyMgr instance;
    public static SpawnTutorialEnemyMgr Get
    {
        get
        {
            if (instance == null)
            {
                instance = new SpawnTutorialEnemyMgr();
            }
            return instance;
        }
    }
}
