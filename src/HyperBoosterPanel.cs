/*
 * Shows the hyper booster prompt for three seconds when that item is active, and closes at once
 * otherwise. Its button handler starts the booster run and listens for the booster's end. When the
 * booster ends, the handler turns the item off and takes one from both the saved count and the
 * inventory.
 */
using System;
using UnityEngine;

public class HyperBoosterPanel : MonoBehaviour
{
    public UILabel infoMsg;
    private float showTime = 3f;

	// Use this for initialization
    void Start()
    {
        infoMsg.text = QGameDataMgr.Get.FindUIText(eUIText.MSG_IngameHiperBoosterText).Context;
        if (Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.HyperBooster))
        {
            showTime = 3f;
        }
        else
        {
            Close();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down using the smoothed frame time, and closes the panel once the timer drops
        // below zero.
        showTime -= Time.smoothDeltaTime;
        if (showTime < 0f)
        {
            Close();
        }
    }

    private void OnHyperBooster()
    {
        Close();
        BackGroundControlMgr.Get.StartStreamMode(false);
        Global.PlayerInfo.GameInfo.UseBooster = true;
        SpawnStreamEnemyMgr.Get.ReadyStartBooster();
        // The event holds a plain delegate rather than depending on the object being active, so
        // this subscription outlives the Close above.
        Global.PlayerInfo.GameInfo.OnEndHyperBooster += OnEndHyperBooster;
    }

    private void Close()
    {
        gameObject.SetActiveRecursively(false);
    }

    void OnEndHyperBooster()
    {
        Global.PlayerInfo.GameInfo.ActiveItem(STOREITEM_VALUETYPE.HyperBooster, false);
        // Unsubscribing here makes this handler run once per booster start.
        Global.PlayerInfo.GameInfo.OnEndHyperBooster -= OnEndHyperBooster;
        // The saved count is stored as a string. For example, "2" becomes 1 and is written back to
        // both player preferences and the inventory.
        int existNum = Convert.ToInt32(PlayerPrefs.GetString("ItemHyperBooster"));
        existNum--;
        PlayerPrefs.SetString("ItemHyperBooster", existNum.ToString());
        Global.PlayerInfo.Inventory.SetStoreItem(STOREITEM_VALUETYPE.HyperBooster, existNum);
    }
}
