/*
 * Base behaviour of a spawned enemy: the formation it belongs to (spawn id, 0 for none, and the number of
 * enemies in it), its quick-shot time and the time it appeared.
 */
using UnityEngine;

public class EnemyBaseBehavior : MonoBehaviour
{
    public int enemySpawnID;
    public int enemyMaxCount;
    public float quickShotTime;
    private float appearTime;

    void Start()
    {
        appearTime = Time.timeSinceLevelLoad;
    }

    public int GetEnemySpawnID()
    {
        return enemySpawnID;
    }

    public int GetEnemyMaxCount()
    {
        return enemyMaxCount;
    }

    public float GetQuickShotTime()
    {
        return quickShotTime;
    }

    public float GetAppearTime()
    {
        return appearTime;
    }
}
