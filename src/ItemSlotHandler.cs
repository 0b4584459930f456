/*
 * Maps five item types to their slot objects under this transform. Every frame it shows each
 * mapped slot whose item is active and hides the rest. The boss stunner slot is left out of that
 * loop. Instead, when a boss stun ends and the saved bomb count is zero or below, the stunner item
 * is switched off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemSlotHandler : MonoBehaviour
{
    private Dictionary<STOREITEM_VALUETYPE, GameObject> ItemSlots = new Dictionary<STOREITEM_VALUETYPE, GameObject>();

    // Use this for initialization
    private void Start()
    {
        ItemSlots[STOREITEM_VALUETYPE.BossStunner] = transform.FindChild("Slot BossStunner").gameObject;
        ItemSlots[STOREITEM_VALUETYPE.HyperBooster] = transform.FindChild("Slot HyperBooster").gameObject;
        ItemSlots[STOREITEM_VALUETYPE.MagneticRange] = transform.FindChild("Slot Magnetic").gameObject;
        ItemSlots[STOREITEM_VALUETYPE.SaveShield] = transform.FindChild("Slot SaveShield").gameObject;
        ItemSlots[STOREITEM_VALUETYPE.BombOn] = transform.FindChild("Slot Bomb").gameObject;
        
        if(Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.BossStunner))
        Global.PlayerInfo.GameInfo.OnEndBossStun += OnEndBossStun;
    }

    // Update is called once per frame
    private void Update()
    {
        // Walks every enum value each frame and skips types that have no slot here.
        foreach (var item in Enum.GetValues(typeof(STOREITEM_VALUETYPE)))
        {
            // BossStunner and RiskSensor are excluded, so their slots, if present, keep whatever
            // state they already have.
            if ((STOREITEM_VALUETYPE)item == STOREITEM_VALUETYPE.BossStunner || (STOREITEM_VALUETYPE)item == STOREITEM_VALUETYPE.RiskSensor || !ItemSlots.ContainsKey((STOREITEM_VALUETYPE)item))
                continue;

            if (!Global.PlayerInfo.GameInfo.IsActive((STOREITEM_VALUETYPE)item))
            {
                NGUITools.SetActive(ItemSlots[(STOREITEM_VALUETYPE)item].gameObject, false);
            }
            else
            {
                NGUITools.SetActive(ItemSlots[(STOREITEM_VALUETYPE)item].gameObject, true);
            }
        }
    }

    void OnDestroy()
    {
        if (null != Global.PlayerInfo.GameInfo)
            Global.PlayerInfo.GameInfo.OnEndBossStun -= OnEndBossStun;
    }

    private void OnEndBossStun()
    {
        // The count is a saved string defaulting to "0". While it stays above zero, the stunner
        // remains active for the next boss.
        if (Convert.ToInt32(PlayerPrefs.GetString("ItemBossBomb", "0")) <= 0)
        {
            Global.PlayerInfo.GameInfo.ActiveItem(STOREITEM_VALUETYPE.BossStunner, false);
        }
    }
}
