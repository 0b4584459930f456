/*
 * Spawner of the stream mode (hyper booster), created on first use when the scene has none.
 * ReadyStartBooster turns the stream mode on for boosterTime seconds, then off again and raises
 * GameInfo.OnEndHyperBooster; a stream mode turned off before that stops the booster.
 */
using UnityEngine;

public class SpawnStreamEnemyMgr : MonoBehaviour
{
    private static SpawnStreamEnemyMgr m_instance;
    public static SpawnStreamEnemyMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameObject("SpawnStreamEnemyMgr").AddComponent<SpawnStreamEnemyMgr>();
            }
            return m_instance;
        }
    }

    public float boosterTime = 5f;

    void Awake()
    {
        m_instance = this;
    }

    public void ReadyStreamMode()
    {
        if (!Global.PlayerInfo.GameInfo.IsStreamMode)
        {
            CancelInvoke("EndBooster");
        }
    }

    public void ReadyStartBooster()
    {
        Global.PlayerInfo.GameInfo.IsStreamMode = true;
        Invoke("EndBooster", boosterTime);
    }

    void EndBooster()
    {
        Global.PlayerInfo.GameInfo.IsStreamMode = false;
        if (Global.PlayerInfo.GameInfo.OnEndHyperBooster != null)
        {
            Global.PlayerInfo.GameInfo.OnEndHyperBooster();
        }
    }
}
