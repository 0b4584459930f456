/*
 * Applies purchases, upgrades, unlocks and rewards to the shared Global.PlayerInfo, and saves ship
 * and item changes to PlayerPrefs. Prices and reward amounts come from QGameDataMgr tables and are
 * added to or subtracted from the player's Core or Crystal. The ship methods act on the player's
 * current main or sub ship. They copy its fields into a proShipInfo or proSubShipInfo and store it
 * as the string made by ProtoManager ToBytes then BytesToString, under a key that ends in the
 * ship's Idx minus one. GetItem also writes item counts into PlayerPrefs keys that
 * ClickChengJiuItem later reads back with int.Parse.
 */
using UnityEngine;
using System;

public class BuyItemManager
{
    /// <summary>
    /// Lazily created singleton instance. The class is not a MonoBehaviour, so Unity never calls
    /// its Start or Update.
    /// </summary>
    private static BuyItemManager m_Instance = null;
    public static BuyItemManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new BuyItemManager();
            }
            return m_Instance;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Looks up the store row for id and subtracts its Price from Core or Crystal, according to
    /// PriceType. Any other PriceType leaves both balances unchanged.
    /// </summary>
    public void BuyItem(int id)
    {
        QDataStore item = QGameDataMgr.Get.FindStoreData(id);
        if (item.PriceType == BUY_TYPE.Crystal)
        {
            Global.PlayerInfo.Crystal -= item.Price;
        }
        else if (item.PriceType == BUY_TYPE.Core)
        {
            Global.PlayerInfo.Core -= item.Price;
        }
    }

    public bool BuyMainPlane(int id)
    {
        // The ship charged is the player's current main ship, and the id argument is not read; its
        // Detail decides both the currency and the amount (UnLockPrice).
        MainShipInfo info = Global.PlayerInfo.CurrentMainShip;
        if (info.Detail.BuyType == BUY_TYPE.Core)
        {
            Global.PlayerInfo.Core -= info.Detail.UnLockPrice;
            return false;
        }
        else if (info.Detail.BuyType == BUY_TYPE.Crystal)
        {
            Global.PlayerInfo.Crystal -= info.Detail.UnLockPrice;
            return false;
        }
        else if (info.Detail.BuyType == BUY_TYPE.Money)
        {
            // A Money ship returns true without touching any balance. The Core and Crystal paths
            // pay on the spot and return false, and an unlisted BuyType returns false with no
            // change.
            return true;
        }
        return false;
    }

    public bool BuySubPlane(int id)
    {
        // Same shape as BuyMainPlane, but for the current sub ship, and it charges Detail.Price
        // rather than UnLockPrice.
        SubShipInfo info = Global.PlayerInfo.CurrentSub;
        if (info.Detail.BuyType == BUY_TYPE.Core)
        {
           Global.PlayerInfo.Core -= info.Detail.Price;
            return false;
        }
        else if (info.Detail.BuyType == BUY_TYPE.Crystal)
        {
            Global.PlayerInfo.Crystal -= info.Detail.Price;
            return false;
        }
        else if (info.Detail.BuyType == BUY_TYPE.Money)
        {
           return true;
        }
        return false;
    }

    /// <summary>
    /// 升级主机体
    /// </summary>
    /// <param name="id"></param>
    public void UpgradeMain(ListItem_Upgrade.UI_UPGRADE_PARTS type, int id)
    {
        // The live ship object is changed only after the switch, from the values gathered in
        // proInfo. That way the saved record and the in-memory ship end up with the same part ids.
        MainShipInfo info = Global.PlayerInfo.CurrentMainShip;
        // If type matches none of the three cases, nothing is charged and proInfo keeps the values
        // a new proShipInfo has. Those values are then copied into info and saved.
        proShipInfo proInfo = new proShipInfo();
        switch (type)
        {
            case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Weapon:
                {
                    QDataUpGradeWeapon data = QGameDataMgr.Get.FindUpgradeWeaponData(id);
                    // Each case reads RequireCore from its own upgrade table (weapon, ability or
                    // bomb) and keeps the other two part ids from the current ship. Only the
                    // upgraded part takes the new id.
                    Global.PlayerInfo.Core -= data.RequireCore;

                    proInfo.Id = info.Id;
                    proInfo.Idx = info.Idx;
                    proInfo.IsLocked = false;
                    proInfo.WeaponId = id;
                    proInfo.AbilityId = info.Ability.Id;
                    proInfo.BombId = info.Bomb.Id;
                }
                break;
            case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Ability:
                {
                    QDataUpGradeAbility data = QGameDataMgr.Get.FindUpgradeAbilityData(id);
                    Global.PlayerInfo.Core -= data.RequireCore;

                    proInfo.Id = info.Id;
                    proInfo.Idx = info.Idx;
                    proInfo.IsLocked = false;
                    proInfo.WeaponId = info.Weapon.Id;
                    proInfo.AbilityId = id;
                    proInfo.BombId = info.Bomb.Id;
                }
                break;
            case ListItem_Upgrade.UI_UPGRADE_PARTS.eMain_Bomb:
                {
                    QDataUpGradeBomb data = QGameDataMgr.Get.FindUpgradeBombData(id);
                    Global.PlayerInfo.Core -= data.RequireCore;

                    proInfo.Id = info.Id;
                    proInfo.Idx = info.Idx;
                    proInfo.IsLocked = false;
                    proInfo.WeaponId = info.Weapon.Id;
                    proInfo.AbilityId = info.Ability.Id;
                    proInfo.BombId = id;
                }
                break;
        }

        info.IsLocked = proInfo.IsLocked;
        info.Weapon.Id = proInfo.WeaponId;
        info.Ability.Id = proInfo.AbilityId;
        info.Bomb.Id = proInfo.BombId;

        // Idx is treated as one-based in the key, so a ship with Idx 3 is saved under
        // "MainShipInfo2".
        int index = proInfo.Idx - 1;
        // Stored as a string because PlayerPrefs holds text. Readers must reverse this with
        // StringToBytes and then ToObj, as GetItem does for ChengJiuInfo.
        byte[] playerInfoByte = ProtoManager.Instance.ToBytes<proShipInfo>(proInfo);
        String playerInfoString = ProtoManager.Instance.BytesToString(playerInfoByte);
        PlayerPrefs.SetString("MainShipInfo" + index, playerInfoString);
    }

    /// <summary>
    /// 升级子机体
    /// </summary>
    /// <param name="id"></param>
    public void UpgradeSub(int id)
    {
        SubShipInfo info = Global.PlayerInfo.CurrentSub;
        // Charges the RequireCore of the sub-upgrade row for id, then records id as the ship's new
        // LevelId in both the saved record and the live ship.
        QDataUpGradeSub data = QGameDataMgr.Get.FindUpgradeSubData(id);
        Global.PlayerInfo.Core -= data.RequireCore;

        proSubShipInfo proInfo = new proSubShipInfo();
        proInfo.Id = info.Id;
        proInfo.Idx = info.Idx;
        proInfo.IsLocked = false;
        proInfo.LevelId = id;
        info.IsLocked = false;
        info.LevelId = id;

        // For example, a sub ship with Idx 1 is saved under "SubShipInfo0".
        int index = proInfo.Idx - 1;
        byte[] playerInfoByte = ProtoManager.Instance.ToBytes<proSubShipInfo>(proInfo);
        String playerInfoString = ProtoManager.Instance.BytesToString(playerInfoByte);
        PlayerPrefs.SetString("SubShipInfo" + index, playerInfoString);
    }

    /// <summary>
    /// 获得子机体
    /// </summary>
    public void GetSubPlane()
    {
        // Unlocks the current sub ship without charging anything and keeps its existing LevelId.
        SubShipInfo info = Global.PlayerInfo.CurrentSub;

        proSubShipInfo proInfo = new proSubShipInfo();
        proInfo.Id = info.Id;
        proInfo.Idx = info.Idx;
        proInfo.IsLocked = false;
        proInfo.LevelId = info.LevelId;
        info.IsLocked = false;
        // The same object is assigned back to CurrentSub after it is unlocked, and then the save
        // follows.
        Global.PlayerInfo.CurrentSub = info;

        int index = proInfo.Idx - 1;
        byte[] playerInfoByte = ProtoManager.Instance.ToBytes<proSubShipInfo>(proInfo);
        String playerInfoString = ProtoManager.Instance.BytesToString(playerInfoByte);
        PlayerPrefs.SetString("SubShipInfo" + index, playerInfoString);
    }

    /// <summary>
    /// 获得主机体
    /// </summary>
    public void GetMainPlane()
    {
        // Unlocks the current main ship with its current weapon, ability and bomb ids and saves it
        // under "MainShipInfo" plus Idx minus one. No currency is charged.
        MainShipInfo info = Global.PlayerInfo.CurrentMainShip;

		proShipInfo proInfo = new proShipInfo();
		proInfo.Id = info.Id;
		proInfo.Idx = info.Idx;
		proInfo.IsLocked = false;
		proInfo.WeaponId = info.Weapon.Id;
		proInfo.AbilityId = info.Ability.Id;
		proInfo.BombId = info.Bomb.Id;
		info.IsLocked = false;
		Global.PlayerInfo.CurrentMainShip = info;

		int index = proInfo.Idx - 1;
		byte[] playerInfoByte = ProtoManager.Instance.ToBytes<proShipInfo>(proInfo);
		String playerInfoString = ProtoManager.Instance.BytesToString(playerInfoByte);
		PlayerPrefs.SetString("MainShipInfo" + index, playerInfoString);
		
        // Runs only after the unlocked ship has been saved, passing the ship's Id and no callback.
        JuQingManager.Instance.SetJuQing(info.Id, null);
    }

    public void GetItem(int id)
    {
        // Grants what the store row returns, choosing the branch by ReturnType; an unlisted
        // ReturnType grants nothing.
        QDataStore item = QGameDataMgr.Get.FindStoreData(id);
        if (item.ReturnType == STORE_RETURN_TYPE.Core)
        {
            // Core gained here is also added to CurrentTotalCore in the saved ChengJiuInfo. That
            // is the counter the type 2 achievement row checks, so the two values stay in step.
            Global.PlayerInfo.Core += item.TotalCount;

            string info = PlayerPrefs.GetString("ChengJiuInfo");
            // Decoded in the reverse order of how it is saved: the string becomes bytes, and the
            // bytes become the object.
            byte[] data = ProtoManager.Instance.StringToBytes(info);
            proChengJiuInfo proInfo = ProtoManager.Instance.ToObj<proChengJiuInfo>(data);
            proInfo.CurrentTotalCore += item.TotalCount;
            data = ProtoManager.Instance.ToBytes<proChengJiuInfo>(proInfo);
            info = ProtoManager.Instance.BytesToString(data);
            PlayerPrefs.SetString("ChengJiuInfo", info);
        }
        else if (item.ReturnType == STORE_RETURN_TYPE.Star)
        {
            // Star returns go to the game ticket quantity and nothing is saved to PlayerPrefs
            // here.
            Global.PlayerInfo.GameTicket.Quantity += item.TotalCount;
        }
        else if (item.ReturnType == STORE_RETURN_TYPE.PeriodItem)
        {
            // Adds TotalCount to the held quantity; for example, 3 held plus a TotalCount of 5
            // gives 8.
            ItemInfo inv = Global.PlayerInfo.Inventory.FindStoreItem(item.StoreItemID);
            if (inv == null)
            {
                // The new entry gets its Id before Detail.ValueType is read below. The entry is
                // passed on only through SetStoreItem, by value type and quantity.
                inv = new ItemInfo();
                inv.Id = item.StoreItemID;
                inv.Quantity = 0;
            }
            inv.Quantity += item.TotalCount;

            Global.PlayerInfo.Inventory.SetStoreItem(inv.Detail.ValueType, inv.Quantity);

            // Each value type has its own PlayerPrefs key holding the quantity as an integer
            // string. ClickChengJiuItem parses "ItemBomb" and "ItemMagneticShield" back with
            // int.Parse.
            if (inv.Detail.ValueType == STOREITEM_VALUETYPE.ScoreBonus)
            {
                PlayerPrefs.SetString("ItemScoreBonus", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.MagneticRange)
            {
                PlayerPrefs.SetString("ItemMagneticShield", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.SaveShield)
            {
                PlayerPrefs.SetString("ItemRiskControl", inv.Quantity.ToString());                
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.BossStunner)
            {
                PlayerPrefs.SetString("ItemBossBomb", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.HyperBooster)
            {
                PlayerPrefs.SetString("ItemHyperBooster", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.BombOn)
            {
                PlayerPrefs.SetString("ItemBomb", inv.Quantity.ToString());
            }
        }
        else if (item.ReturnType == STORE_RETURN_TYPE.StorageItem)
        {
            // Same handling as the PeriodItem branch above, including the same per-value-type
            // PlayerPrefs keys.
            ItemInfo inv = Global.PlayerInfo.Inventory.FindStoreItem(item.StoreItemID);
            if (inv == null)
            {
                inv = new ItemInfo();
                inv.Id = item.StoreItemID;
                inv.Quantity = 0;
            }
            inv.Quantity += item.TotalCount;
            
            Global.PlayerInfo.Inventory.SetStoreItem(inv.Detail.ValueType, inv.Quantity);

            if (inv.Detail.ValueType == STOREITEM_VALUETYPE.ScoreBonus)
            {
                PlayerPrefs.SetString("ItemScoreBonus", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.MagneticRange)
            {
                PlayerPrefs.SetString("ItemMagneticShield", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.SaveShield)
            {
                PlayerPrefs.SetString("ItemRiskControl", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.BossStunner)
            {
                PlayerPrefs.SetString("ItemBossBomb", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.HyperBooster)
            {
                PlayerPrefs.SetString("ItemHyperBooster", inv.Quantity.ToString());
            }
            else if (inv.Detail.ValueType == STOREITEM_VALUETYPE.BombOn)
            {
                PlayerPrefs.SetString("ItemBomb", inv.Quantity.ToString());
            }
        }
    }
}
