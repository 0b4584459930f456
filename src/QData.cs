// Rows of the game data tables (QGameDataMgr), one class a table, the columns named as in the files.

public class QDataMessage
{
    public int ID;
    public string Context;
}

public class QDataUIText
{
    /// <summary>
    /// This is read from the file by name through the enum importer that QGameDataMgr registers. It
    /// serves as the table key cast to int.
    /// </summary>
    public eUIText ID;
    public string Context;
}

public class QDataSysMessage
{
    public int ID;
    public string Context;
}

public class QDataSNSMessage
{
    public int ID;
    public int MessageType;     // number of format arguments
    public int ValueType0;      // 1 = own name, 2 = friend name
    public int ValueType1;
    public int ValueType2;
    public string Context;
}

public class QDataHelpTip
{
    public int ID;
    public string Context;
}

public class QDataTodayMission
{
    public int ID;
    public string Script;
}

public class QDataStore
{
    /// <summary>
    /// This is the key of the Store table. BuyStoreItem finds rows by this id after parsing it from
    /// the request's store_item.
    /// </summary>
    public int StoreID;
    public string GoodsName;
    /// <summary>
    /// CanPay checks Price against the player's core or crystals according to PriceType. Any other
    /// price type passes the check.
    /// </summary>
    public BUY_TYPE PriceType;
    public int Price;
    public STORE_RETURN_TYPE ReturnType;
    public int TotalCount;
    public int StoreItemID;
    public int BaseQuantity;    // > 1: period item
    public string Icon_Resource;
}

public class QDataStoreItem
{
    public int ID;
    public string ItemName;
    public string ScriptDetail;
    public STORE_RETURN_TYPE ReturnType;
    public STOREITEM_VALUETYPE ValueType;
    public int Value;
}

public class QDataBilling
{
    public int ID;
    public string ProductID;
    public int Price;
    public string priceType;
    /// <summary>
    /// SendPayMent adds this number to the player's crystals.
    /// </summary>
    public int Crystal;         // crystals bought
}

public class QDataPlaneAbility
{
    /// <summary>
    /// This is the key of the PlaneAbility table. PlayerInfoHelper multiplies it by 100 to form the
    /// plane's part ids.
    /// </summary>
    public int PlaneID;
    public MAIN_PLANE_TYPE PlaneType;
    public BUY_TYPE BuyType;
    public int UnLockPrice;
    public int BossAddDamage;   // percent
    public float RiskColliderSize;
    public int MaxUpgradeWeapon;
    public string Icon_Resource;
}

public class QDataSubAbility
{
    public int ID;
    public SUB_TYPE SubType;
    public BUY_TYPE BuyType;
    public int Price;
    public string Icon_Resource;
}

public class QDataUpGradeWeapon
{
    /// <summary>
    /// This is the table key. ListItem_Upgrade looks up a weapon's next level by passing
    /// NextUpgrade as this key. The two-argument FindUpgradeWeaponData instead scans rows by
    /// PlaneID and PartsLevel.
    /// </summary>
    public int PartsID;
    public int PlaneID;
    public int PartsLevel;
    public int NextUpgrade;     // 0: last level
    /// <summary>
    /// This is the core cost of reaching this level. ListItem_Upgrade shows it on the row and
    /// checks it with CanPay before upgrading; the ability, bomb and sub rows use RequireCore the
    /// same way.
    /// </summary>
    public int RequireCore;
}

public class QDataUpGradeAbility
{
    /// <summary>
    /// This is the part id, built by PlayerInfoHelper as plane id * 100 + level. ListItem_Upgrade
    /// finds the next level at ID + 1.
    /// </summary>
    public int ID;
    public int RequireCore;
    public int SuperShotTime;   // milliseconds
}

public class QDataUpGradeBomb
{
    public int ID;
    public int RequireCore;
}

public class QDataUpGradeSub
{
    public int ID;
    public int RequireCore;
}

public class QDataGaodaLevel
{
    /// <summary>
    /// This is the table key, looked up by FindLevelChenghao.
    /// </summary>
    public int LV;
    public int EXP;
    public string name;
    public int Addition;        // score bonus, percent
}

public class QDataGiftBox
{
    /// <summary>
    /// GrantGift looks the row up by this ID. It adds Core and Crystal to the player and each Item
    /// count to the saved held items, skipping counts of zero.
    /// </summary>
    public int ID;
    public string GiftName;
    public string Script;
    public string Icon_Resource;
    // what the box gives
    public int Core;
    public int Crystal;
    public int ItemScoreBonus;
    public int ItemMagneticShield;
    public int ItemRiskControl;
    public int ItemBossBomb;
    public int ItemHyperBooster;
    public int ItemBomb;
}

public class QDataInGameItem
{
    public int ID;
    public INGAME_ITEM_CATEGORY Category;
    public int BuffTime;        // milliseconds
    public int PercentValue;
    public int IntValue;
}

public class QDataLootItem
{
    public class Loot
    {
        public int Rate;        // percent
    }

    public int ID;
    public Loot[] LootData;     // by LootItemType
}

public class QDataLootZem
{
    public int ID;
    public int[] Zem;           // rising thresholds, percent
}

/// <summary>
/// Serializable so that Unity can show and save it inside a component's inspector fields.
/// </summary>
[System.Serializable]
public class QDataEnemyAbility
{
    public int HP;
    public int BodyDamage;
    public int Score;
}

public class QDataRankAward
{
    /// <summary>
    /// Rank is the key of both award tables, so FindRankDiqu and FindRankWorld return a row only
    /// for an exact rank.
    /// </summary>
    public int Rank;
    public int ItemID1;
    public int number1;
    public int ItemID2;
    public int number2;
    public int ItemID3;
    public int number3;
    public int ItemID4;
    public int number4;
}

public class QDataFriendList
{
    /// <summary>
    /// The FriendList table is loaded without a key, so its rows are keyed by position: 0, 1, 2 and
    /// so on.
    /// </summary>
    public string AccountID;
    public string FriendProfile;
}
