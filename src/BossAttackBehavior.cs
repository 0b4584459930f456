/*
 * A boss of the given stage, name and level (shown by BossAppearUI). It raises GameInfo.OnBossAppeared
 * when it starts; when its last active part (BossPartDamageHandler) is destroyed it raises
 * GameInfo.OnBossDestoryed and is removed.
 */
using UnityEngine;

public class BossAttackBehavior : MonoBehaviour
{
    public string stage;
    public string bossName;
    public int bossLevel;

    void Start()
    {
        if (Global.PlayerInfo.GameInfo.OnBossAppeared != null)
        {
            Global.PlayerInfo.GameInfo.OnBossAppeared();
        }
    }

    void OnPartDestroyed(string partName)
    {
        // The part that sends this is still active and is left out by its name.
        foreach (BossPartDamageHandler part in GetComponentsInChildren<BossPartDamageHandler>())
        {
            if (part.gameObject.active && part.gameObject.name != partName)
                return;
        }

        if (Global.PlayerInfo.GameInfo.OnBossDestoryed != null)
        {
            Global.PlayerInfo.GameInfo.OnBossDestoryed(gameObject);
        }
        Global.PrefabMgr.Despawn(gameObject);
    }
}
