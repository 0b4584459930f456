/*
 * Hides the stunner button and gauge at start. Only when the stunner item is active does it
 * subscribe, so the gauge appears on each boss appearance. Once the saved bomb count drops to zero
 * or below, every frame hides both objects again and drops the boss handler.
 */
using System;
using UnityEngine;

public class BossStunnerPanel : MonoBehaviour
{
    private bool activeStunner;
    private GameObject stunnerButton;
    private GameObject stunnerGauge;

    private void Start()
    {
        stunnerButton = transform.FindChild("BossStunnerButton").gameObject;
        stunnerGauge = transform.FindChild("BossStunnerGauge").gameObject;

        stunnerButton.SetActiveRecursively(false);
        stunnerGauge.SetActiveRecursively(false);

        activeStunner = Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.BossStunner);
        if(activeStunner)
        Global.PlayerInfo.GameInfo.OnBossAppeared += OnBossAppeared;

    }

    private void Update()
    {
        // The count is saved as a string and defaults to "0" when absent, so a player with no
        // saved count is treated as having none.
        if (Convert.ToInt32(PlayerPrefs.GetString("ItemBossBomb", "0")) <= 0)
        {
            stunnerButton.SetActiveRecursively(false);
            stunnerGauge.SetActiveRecursively(false);
            // Removing a handler that is not subscribed has no effect, so repeating this every
            // frame changes nothing after the first time.
            Global.PlayerInfo.GameInfo.OnBossAppeared -= OnBossAppeared;
        }
    }

    void OnDestroy()
    {
        if (null != Global.PlayerInfo.GameInfo)
            Global.PlayerInfo.GameInfo.OnBossAppeared -= OnBossAppeared;
    }

    private void OnBossAppeared()
    {
        stunnerGauge.SetActiveRecursively(true);
    }
}
