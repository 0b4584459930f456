/*
 * Enemy spawn manager of the in-game scene (created on first use when the scene has none). It holds the
 * formation sweep bookkeeping (SweepMgr) and counts quick shots: enemies shot down within their
 * quick-shot time after they appeared.
 */
using UnityEngine;

public class SpawnEnemyMgr : MonoBehaviour
{
    private static SpawnEnemyMgr m_instance;
    public static SpawnEnemyMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameObject("SpawnEnemyMgr").AddComponent<SpawnEnemyMgr>();
            }
            return m_instance;
        }
    }

    public EnemySweep SweepMgr { get; private set; }
    public int QuickShotCount;

    void Awake()
    {
        m_instance = this;
        SweepMgr = GetComponent<EnemySweep>();
        if (SweepMgr == null)
        {
            SweepMgr = gameObject.AddComponent<EnemySweep>();
        }
    }

    public void CheckQuickShot(float quickShotTime, float appearTime)
    {
        if (Time.timeSinceLevelLoad - appearTime <= quickShotTime)
        {
            QuickShotCount++;
        }
    }
}
