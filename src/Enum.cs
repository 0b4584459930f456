/*
 * Declares the shared enumerations and two small structs for mission subjects, enemy and squadron
 * kinds, spawn positions, in-game and store items, purchases, data tables and social events.
 * Several enums end with a MAX or Max member whose value equals the number of members before it,
 * so it can bound a loop or size an array. Some enums match each other value for value. Others
 * have similar member names but different numbers, so a cast between two enums is only sound where
 * their values line up.
 */
using UnityEngine;

/// <summary>
/// Subjects use explicit values 0 to 5, and SUBJECT_TYPE_MAX at 6 counts them.
/// </summary>
public enum SUBJECT_TYPE
{
    SUBJECT_TYPE_SCORE = 0,
    SUBJECT_TYPE_ENEMYKILL = 1,
    SUBJECT_TYPE_BOSSKILL = 2,
    SUBJECT_TYPE_MAXCOMBO = 3,
    SUBJECT_TYPE_GETCORE = 4,
    SUBJECT_TYPE_USEBOMB = 5,

    SUBJECT_TYPE_MAX = 6,
}

public enum DISAPPEAR_TYPE
{
    DISAPPEAR_TYPE_NONE = 0,
    DISAPPEAR_TYPE_ATTACK = 1,
    DISAPPEAR_TYPE_EXIT = 2,

    DISAPPEAR_TYPE_MAX = 3,
}

/// <summary>
/// The same item has different numbers in different enums. DoubleCore is 2 here, 0 in LootItemType
/// and 7 in INGAME_ITEM_ID, so casting between these enums gives a different item.
/// </summary>
public enum INGAME_ITEM_CATEGORY
{
    Core = 0,
    SuperShot = 1,
    DoubleCore = 2,
    DoubleScore = 3,
    Shield = 4,
    BPCharger = 5,
    CallBombard = 6,
    LifeUp = 7,
    PowerUp = 8,
    ScoreItem = 9,
}

public enum GUIDESHOT_STATE
{
    GUIDESHOT_MOVE = 0,
    GUIDESHOT_ATTACK = 1,
};

public enum RETURNBULLET_STATE
{
    RETURNBULLET_ATTACK = 0,
    RETURNBULLET_CHARGE = 1,
    RETURNBULLET_BACK = 2,
};

/// <summary>
/// SQUADRON_TYPE_MAX is 23, one past BEAMCHASER_R at 22. A formation added before MAX needs MAX
/// raised so it stays a count.
/// </summary>
public enum SQUADRON_TYPE
{
    SQUADRON_TYPE_NONE = 0,
    SQUADRON_TYPE_HORIZONTAL = 1,
    SQUADRON_TYPE_DIAMOND = 2,
    SQUADRON_TYPE_RDIAGONAL = 3,
    SQUADRON_TYPE_LDIAGONAL = 4,
    SQUADRON_TYPE_SHAPEU = 5,
    SQUADRON_TYPE_SHAPEDOME = 6,
    SQUADRON_TYPE_SHAPEW = 7,
    SQUADRON_TYPE_SHAPEM = 8,
    SQUADRON_TYPE_SHAPEV = 9,
    SQUADRON_TYPE_SHAPEA = 10,
    SQUADRON_TYPE_GROUPM = 11,
    SQUADRON_TYPE_GROUPW = 12,
    SQUADRON_TYPE_MISSILE = 13,
    SQUADRON_TYPE_GUARDMACHINE = 14,
    SQUADRON_TYPE_BEAMCHASER = 15,
    SQUADRON_TYPE_BROKENPLANE = 16,
    SQUADRON_TYPE_DRON = 17,
    SQUADRON_TYPE_TURTLE = 18,
    SQUADRON_TYPE_SUPPLYSHIP = 19,
    SQUADRON_TYPE_ESCORT_A = 20,
    SQUADRON_TYPE_ESCORT_B = 21,
    SQUADRON_TYPE_BEAMCHASER_R = 22,
    SQUADRON_TYPE_MAX = 23,
}

/// <summary>
/// Values 0 to 13 match ENEMY_TYPE member for member (BROKENPLANE 1 is BrokenPlane 1, ESCORT_B 13
/// is Escort_B 13), so a cast between the two holds in that range.
/// </summary>
public enum SPAWN_ENEMY_TYPE
{
    ENEMY_TYPE_NONE = 0,
    ENEMY_TYPE_BROKENPLANE = 1,
    ENEMY_TYPE_RIDER = 2,
    ENEMY_TYPE_ROCKET_RIDER = 3,
    ENEMY_TYPE_GUARDMACHINE = 4,
    ENEMY_TYPE_BEAMCHASER = 5,
    ENEMY_TYPE_SHORKMISSILE = 6,
    ENEMY_TYPE_BONUSMISSILE = 7,
    ENEMY_TYPE_POWER_RIDER = 8,
    ENEMY_TYPE_DRON = 9,
    ENEMY_TYPE_TURTLE = 10,
    ENEMY_TYPE_SUPPLYSHIP = 11,
    ENEMY_TYPE_ESCORT_A = 12,
    ENEMY_TYPE_ESCORT_B = 13,

    SPAWN_ENEMY_TYPE_MAX = 14,
}

/// <summary>
/// MAX at 12 counts every entry, including NONE at 0.
/// </summary>
public enum SPAWNPOSITION_PATTERN
{
    SPAWNPOSITION_PATTERN_NONE = 0,
    SPAWNPOSITION_PATTERN_TOP = 1,
    SPAWNPOSITION_PATTERN_LEFT = 2,
    SPAWNPOSITION_PATTERN_RIGHT = 3,
    SPAWNPOSITION_PATTERN_LEFT_RIGHT_RANDOM = 4,
    SPAWNPOSITION_PATTERN_ALL_RANDOM = 5,

    SPAWNPOSITION_PATTERN_GUARDMACHINE = 6,
    SPAWNPOSITION_PATTERN_BEAMCHASER = 7,
    SPAWNPOSITION_PATTERN_DRON = 8,
    SPAWNPOSITION_PATTERN_TURTLE = 9,
    SPAWNPOSITION_PATTERN_SUPPLYFORM = 10,
    SPAWNPOSITION_PATTERN_ESCORT_B = 11,

    SPAWNPOSITION_PATTERN_MAX = 12,
}

public enum STORE_UITYPE
{
    StoreItem = 0,
    CoreBuy = 1,
    StarBuy = 2,
    CrystalBuy = 3,
}

public enum GIFTBOX_REWARDTYPE
{
    Core = 0,
    Crystal = 1,
    StoreItem = 2,
}

/// <summary>
/// This extends SPAWN_ENEMY_TYPE's numbering with StreamRider (14) and StreamRocketRider (15). No
/// SPAWN_ENEMY_TYPE member carries those values.
/// </summary>
public enum ENEMY_TYPE
{
    None = 0,
    BrokenPlane = 1,
    Rider = 2,
    RocketRider = 3,
    GuardMachine = 4,
    BeamChaser = 5,
    ShorkMissile = 6,
    BonusMissile = 7,
    PowerUpRider = 8,
    Dron = 9,
    Turtle = 10,
    SupplyShip = 11,
    Escort_A = 12,
    Escort_B = 13,
    StreamRider = 14,
    StreamRocketRider = 15,
    Max = 16,
};

/// <summary>
/// Values 0 to 6 equal the same-named STOREITEM_ITEMGROUP members, which add CoreBuy (7) and
/// StarBuy (8) after them.
/// </summary>
public enum STOREITEM_VALUETYPE
{
    ScoreBonus = 0,
    MagneticRange = 1,
    SaveShield = 2,
    RiskSensor = 3,
    HyperBooster = 4,
    BossStunner = 5,
    BombOn = 6,
}

public enum STOREITEM_USETYPE
{
    Auto = 0,
    Use = 1,
}

public enum STOREITEM_ITEMGROUP
{
    ScoreBonus = 0,
    MagneticRange = 1,
    SaveShield = 2,
    RiskSensor = 3,
    HyperBooster = 4,
    BossStunner = 5,
    BombOn = 6,
    CoreBuy = 7,
    StarBuy = 8,
}

public enum STORE_RETURN_TYPE
{
    StorageItem = 0,
    PeriodItem = 1,
    Core = 2,
    Star = 3,
}

/// <summary>
/// Each despawn point is its spawn point plus 5, so SPAWN03 is 2 and DESPAWN03 is 7. MAX at 10
/// counts both halves.
/// </summary>
public enum STREAM_POSITION_TYPE
{
    STREAM_POSITION_SPAWN01 = 0 ,
    STREAM_POSITION_SPAWN02 = 1,
    STREAM_POSITION_SPAWN03 = 2,
    STREAM_POSITION_SPAWN04 = 3,
    STREAM_POSITION_SPAWN05 = 4,
    STREAM_POSITION_DESPAWN01 = 5,
    STREAM_POSITION_DESPAWN02 = 6,
    STREAM_POSITION_DESPAWN03 = 7,
    STREAM_POSITION_DESPAWN04 = 8,
    STREAM_POSITION_DESPAWN05 = 9,

    STREAM_POSITION_MAX = 10
};

/// <summary>
/// None of these members has an explicit value, so they count up from 0, giving eNone 0 through
/// eThird 3.
/// </summary>
public enum CLASS_UPGRADE_STEP
{
    eNone ,
    eFirst ,
    eSecond ,
    eThird ,
}

public enum SHOP_KIND
{
    Core = 0,
    Crystal,
    Star,
}

public enum   STEPUP_TYPE
{
    None ,
    PowerUp ,
    Transform ,
}

public enum   STEPUP_RESULT_TYPE
{
    None ,
    Lock ,
    Remove ,
}

/// <summary>
/// Values are implicit from 0 and Null comes last as 6. A default-initialised field of this type
/// therefore reads as OnInvite, not Null.
/// </summary>
public enum CommunityEventState
{
    OnInvite,
    OnGift,
    OnPartyInviteAccept,
    OnPartyInviteCancle,

    OnAllGiftGet,
    OnAllDeleteParteInvite,
    Null,
}

/// <summary>
/// This is a value type, so assigning or passing an instance copies SpawnID and Count, and changing
/// the copy leaves the original unchanged.
/// </summary>
public struct EnemySweepData
{
    public int SpawnID;
    public int Count;
}

public struct EnemySweepItem
{
    public int SpawnID;
    public int SweepCount;
    public int EnemyMaxCount;
}

public enum EamilType
{
    NONE = 0,
    DELETE = 1,
    READED = 2,
    GETED = 3,
}

/// <summary>
/// Only eNone has an explicit value and every later member is numbered by position. Inserting a
/// member in the middle shifts the value of all that follow, including eMax.
/// </summary>
public enum GAME_DATA_TYPE
{
    eNone = 0,
    eBossAbility,
    eBossSkill,
    eBossPartsAbility,
    eEnemyAbility,
    eEnemyAppear,
    eEnemyAppear1,
    eEnemyAppear2,
    eEnemyAppear3,
    eEnemyAppear4,
    eBossAppear,
    eStreamAppear,
    eHyperAppear0,
    eHyperAppear1,
    eHyperAppear2,
    eHyperAppear3,
    eTutorial2Appear,
    eTutorial3Appear,
    eLootItem,
    eLootZem,
    eInGameItem,
    eStoreItem,
    ePlaneAbility,
    eUpgradeWeapon,
    eUpgradeAbility ,
    eUpgradeBomb ,
    eWeaponAddShot,
    eSubAbility,
    eUpgradeSub ,

    eStore ,
    eGiftBox ,
    eLegionAI ,
    eAchievement ,
    eFriendList ,
    eUItext ,

    eSNSMessage ,
    eMessage ,
    eSysMessage ,
    eInAppBilling ,
    eTodayMission ,
    eHelperTip ,
    eGaodaLevelChengjiu,
    eRankDiquAward,
    eRankWorldAward,
    eMax,
}

/// <summary>
/// NULL is 0 and Max is 6, the count of members before it.
/// </summary>
public enum BuySDKType
{
    NULL , 
    Buy_Shop , //购买商品
    Buy_Fight_Item , // 购买战斗道具
    Unlock_Main , // 解锁主机
    Unlock_Sub , // 解锁机器人
    Continue_Game, // 续关

    Max ,
}


public enum MAIN_PLANE_TYPE
{
    Saver1,
    Saver2,
    Shooter1,
    SkyWing1,
    SkyWing2,
    Huntress1,
    Guntress1,
    Guntress2,
}

public enum SUB_TYPE
{
    None,
    Trooper,
}

// ids of the main / sub planes sold for real money (MainShipInfo.Idx / SubShipInfo.Idx)
public enum MAINPLANEIDX
{
    MAINPLANEIDX_OPRTHUNDER = 4,
    MAINPLANEIDX_B2SPIRIT = 5,
    MAINPLANEIDX_F117 = 6,
}

public enum SUBPLANEIDX
{
    SUBPLANEIDX_BOMB = 3,
    SUBPLANEIDX_LANCE = 4,
}

public enum BUY_TYPE
{
    Core = 0,
    Crystal = 1,
    Money = 2,
}

// store ids (QDataStore.StoreID) of the core and star packs sold for real money
public enum PRODUCTID
{
    PRODUCTID_GOLD0_A = 1,
    PRODUCTID_GOLD1_A = 2,
    PRODUCTID_CASH0_A = 3,
    PRODUCTID_CASH1_A = 4,
}

// store ids (QDataStore.StoreID) of the battle items, with carrier pay codes for a money-priced row (MoneyUtils.buyFightItem)
public enum ITEMTYPE
{
    ITEMTYPE_ATTACKLUCKY = 11,
    ITEMTYPE_FORFAIT = 12,
    ITEMTYPE_ADDSCORE = 13,
    ITEMTYPE_BULLETRELOAD = 14,
    ITEMTYPE_LIFERELOAD = 15,
}

// the ID of the item's row in InGameItem (ItemBehavior.InGameDataId)
public enum INGAME_ITEM_ID
{
    /// <summary>
    /// IDs 2 to 5 have no member here, and the three score items take consecutive IDs 14 to 16.
    /// </summary>
    Core = 1,
    SuperShot = 6,
    DoubleCore = 7,
    DoubleScore = 8,
    Shield = 9,
    ChargeBP = 10,
    SupportBombing = 11,
    LifeUp = 12,
    PowerUp = 13,
    ScoreBronze = 14,
    ScoreSilver = 15,
    ScoreGold = 16,
}

// index into QDataLootItem.LootData
public enum LootItemType
{
    /// <summary>
    /// These values are indices, so they run 0 to 7 without gaps. Reordering the members changes
    /// which loot entry each item reads.
    /// </summary>
    DoubleCore = 0,
    DoubleScore = 1,
    Shield = 2,
    BPCharger = 3,
    CallBombard = 4,
    LifeUp = 5,
    PowerUp = 6,
    SuperShot = 7,
}

/// <summary>
/// Values are implicit in declaration order, from Star 0 to LeaveParty 5.
/// </summary>
public enum KAKAO_SEND_MESSAGE
{
    Star,
    SendStar,
    InviteParty,
    Boast,
    DissolutionParty,
    LeaveParty,
}

public enum Gift_Message_Flag
{
    Gift = 0,
    Party_invite = 1,
}

/// <summary>
/// Values are explicit, so new modes can be appended without renumbering the existing three.
/// </summary>
public enum NoticeShowType
{
    EveryTime = 0,
    OnceADay = 1,
    OnlyOne = 2,
}
