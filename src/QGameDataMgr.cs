/*
 * Loads the game data tables lazily from JSON text assets and caches one DataTableType per
 * GAME_DATA_TYPE for the rest of the run. GetDataTable is the single entry point. Its first call
 * for a type runs Load, which maps the type to a resource name, a row class and a key selector,
 * parses the JSON array through LitJson and adds each row. Enum columns arrive as names and are
 * converted by the importers registered in the constructor. The typed Find methods look a row up
 * by key and cast it, while the two-field finders scan rows in file order instead.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

// One game data table: its rows in the file's order, and the same rows by their key.
public class DataTableType
{
    /// <summary>
    /// Both collections hold the same row objects. rows keeps file order and any duplicates, while
    /// keys keeps one row per key.
    /// </summary>
    private List<object> rows = new List<object>();
    private Dictionary<int, object> keys = new Dictionary<int, object>();

    public int Count
    {
        get { return rows.Count; }
    }

    // row by position
    public object this[int index]
    {
        // Throws ArgumentOutOfRangeException outside 0..Count-1, unlike Find, which returns null
        // for an unknown key.
        get { return rows[index]; }
    }

    public IEnumerable<object> Values
    {
        // This hands out the live list typed as IEnumerable, not a copy.
        get { return rows; }
    }

    public void Add(int key, object row)
    {
        rows.Add(row);
        // A later row with the same key replaces the earlier one in the lookup, but both stay in
        // rows, so Count and Values still see the duplicate.
        keys[key] = row;
    }

    public object Find(int key)
    {
        object row;
        // A missing key leaves row null, so Find returns null rather than throwing.
        keys.TryGetValue(key, out row);
        return row;
    }
}

// The game data tables. Each table is a JSON array of rows in Resources/Data/<name>, read on first use.
public class QGameDataMgr
{
    /// <summary>
    /// Created on the first use of Get and kept for the run, so every table it loads stays cached.
    /// </summary>
    private static QGameDataMgr m_instance = null;
    public static QGameDataMgr Get
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new QGameDataMgr();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// This is the cache of loaded tables. A type is absent until its first GetDataTable call.
    /// </summary>
    private Dictionary<GAME_DATA_TYPE, DataTableType> tables = new Dictionary<GAME_DATA_TYPE, DataTableType>();

    private QGameDataMgr()
    {
        // enum columns are written by name
        JsonMapper.RegisterImporter<string, eUIText>(ToEnum<eUIText>);
        // Without these importers LitJson could not put the string cells into enum fields.
        // Registration is global to JsonMapper, so it also applies to other JSON it reads.
        JsonMapper.RegisterImporter<string, BUY_TYPE>(ToEnum<BUY_TYPE>);
        JsonMapper.RegisterImporter<string, MAIN_PLANE_TYPE>(ToEnum<MAIN_PLANE_TYPE>);
        JsonMapper.RegisterImporter<string, SUB_TYPE>(ToEnum<SUB_TYPE>);
        JsonMapper.RegisterImporter<string, STORE_RETURN_TYPE>(ToEnum<STORE_RETURN_TYPE>);
        JsonMapper.RegisterImporter<string, STOREITEM_VALUETYPE>(ToEnum<STOREITEM_VALUETYPE>);
        JsonMapper.RegisterImporter<string, INGAME_ITEM_CATEGORY>(ToEnum<INGAME_ITEM_CATEGORY>);
    }

    private static T ToEnum<T>(string name)
    {
        // Enum.Parse matches names case-sensitively and also accepts numeric strings such as "2".
        // An unknown name throws ArgumentException, and the throw escapes the table's load.
        return (T)Enum.Parse(typeof(T), name);
    }

    public DataTableType GetDataTable(GAME_DATA_TYPE type)
    {
        DataTableType table;
        // A table from a missing file is stored too, so it is not looked for again. An exception
        // thrown during Load stores nothing, so the next call tries to load again.
        if (!tables.TryGetValue(type, out table))
        {
            table = Load(type);
            tables[type] = table;
        }
        return table;
    }

    private DataTableType Load(GAME_DATA_TYPE type)
    {
        switch (type)
        {
            case GAME_DATA_TYPE.eMessage: return Load<QDataMessage>("Message", r => r.ID);
            // UIText rows are keyed by the integer value of their enum, so FindUIText can cast its
            // argument the same way.
            case GAME_DATA_TYPE.eUItext: return Load<QDataUIText>("UIText", r => (int)r.ID);
            case GAME_DATA_TYPE.eSysMessage: return Load<QDataSysMessage>("SysMessage", r => r.ID);
            case GAME_DATA_TYPE.eSNSMessage: return Load<QDataSNSMessage>("SNSMessage", r => r.ID);
            case GAME_DATA_TYPE.eStore: return Load<QDataStore>("Store", r => r.StoreID);
            case GAME_DATA_TYPE.eStoreItem: return Load<QDataStoreItem>("StoreItem", r => r.ID);
            case GAME_DATA_TYPE.eInAppBilling: return Load<QDataBilling>("Billing", r => r.ID);
            case GAME_DATA_TYPE.ePlaneAbility: return Load<QDataPlaneAbility>("PlaneAbility", r => r.PlaneID);
            case GAME_DATA_TYPE.eSubAbility: return Load<QDataSubAbility>("SubAbility", r => r.ID);
            case GAME_DATA_TYPE.eUpgradeWeapon: return Load<QDataUpGradeWeapon>("UpgradeWeapon", r => r.PartsID);
            case GAME_DATA_TYPE.eUpgradeAbility: return Load<QDataUpGradeAbility>("UpgradeAbility", r => r.ID);
            case GAME_DATA_TYPE.eUpgradeBomb: return Load<QDataUpGradeBomb>("UpgradeBomb", r => r.ID);
            case GAME_DATA_TYPE.eUpgradeSub: return Load<QDataUpGradeSub>("UpgradeSub", r => r.ID);
            case GAME_DATA_TYPE.eGaodaLevelChengjiu: return Load<QDataGaodaLevel>("GaodaLevel", r => r.LV);
            case GAME_DATA_TYPE.eGiftBox: return Load<QDataGiftBox>("GiftBox", r => r.ID);
            case GAME_DATA_TYPE.eHelperTip: return Load<QDataHelpTip>("HelpTip", r => r.ID);
            case GAME_DATA_TYPE.eInGameItem: return Load<QDataInGameItem>("InGameItem", r => r.ID);
            case GAME_DATA_TYPE.eLootItem: return Load<QDataLootItem>("LootItem", r => r.ID);
            case GAME_DATA_TYPE.eLootZem: return Load<QDataLootZem>("LootZem", r => r.ID);
            // Both award tables share QDataRankAward and are keyed by Rank.
            case GAME_DATA_TYPE.eRankDiquAward: return Load<QDataRankAward>("RankDiquAward", r => r.Rank);
            case GAME_DATA_TYPE.eRankWorldAward: return Load<QDataRankAward>("RankWorldAward", r => r.Rank);
            case GAME_DATA_TYPE.eTodayMission: return Load<QDataTodayMission>("TodayMission", r => r.ID);
            // A null key makes Load<T> key the rows by their position.
            case GAME_DATA_TYPE.eFriendList: return Load<QDataFriendList>("FriendList", null);
        }
        // A type with no case here gets an empty table, which GetDataTable caches as well.
        return new DataTableType();
    }

    // rows without a key are kept by position
    private static DataTableType Load<T>(string name, Func<T, int> key)
    {
        DataTableType table = new DataTableType();
        // The cast gives null both for a missing asset and for an asset that is not a TextAsset.
        TextAsset asset = Resources.Load("Data/" + name) as TextAsset;
        if (asset == null)
        {
            Debug.LogError("Game data not found: " + name);
            return table;
        }
        // The text must be a JSON array of objects whose keys match T's public fields.
        foreach (T row in JsonMapper.ToObject<T[]>(asset.text))
        {
            // For the positional key, table.Count is read before Add, so the first row gets 0, the
            // second 1, and so on.
            table.Add(key == null ? table.Count : key(row), row);
        }
        return table;
    }

    private T Find<T>(GAME_DATA_TYPE type, int key) where T : class
    {
        // The as cast gives null both for a missing key and for a row of another class.
        return GetDataTable(type).Find(key) as T;
    }

    public QDataMessage FindMessage(int id) { return Find<QDataMessage>(GAME_DATA_TYPE.eMessage, id); }
    public QDataUIText FindUIText(eUIText id) { return Find<QDataUIText>(GAME_DATA_TYPE.eUItext, (int)id); }
    public QDataSysMessage FindSysMessage(int id) { return Find<QDataSysMessage>(GAME_DATA_TYPE.eSysMessage, id); }
    public QDataSNSMessage FindSNSMessage(int type) { return Find<QDataSNSMessage>(GAME_DATA_TYPE.eSNSMessage, type); }
    public QDataStore FindStoreData(int storeId) { return Find<QDataStore>(GAME_DATA_TYPE.eStore, storeId); }
    public QDataStoreItem FindStoreItemData(int storeItemId) { return Find<QDataStoreItem>(GAME_DATA_TYPE.eStoreItem, storeItemId); }
    public QDataBilling FindBilling(int id) { return Find<QDataBilling>(GAME_DATA_TYPE.eInAppBilling, id); }
    public QDataPlaneAbility FindPlaneAbilityData(int flightId) { return Find<QDataPlaneAbility>(GAME_DATA_TYPE.ePlaneAbility, flightId); }
    public QDataSubAbility FindSubAbilityData(int id) { return Find<QDataSubAbility>(GAME_DATA_TYPE.eSubAbility, id); }
    public QDataUpGradeWeapon FindUpgradeWeaponData(int id) { return Find<QDataUpGradeWeapon>(GAME_DATA_TYPE.eUpgradeWeapon, id); }
    public QDataUpGradeAbility FindUpgradeAbilityData(int id) { return Find<QDataUpGradeAbility>(GAME_DATA_TYPE.eUpgradeAbility, id); }
    public QDataUpGradeBomb FindUpgradeBombData(int id) { return Find<QDataUpGradeBomb>(GAME_DATA_TYPE.eUpgradeBomb, id); }
    public QDataUpGradeSub FindUpgradeSubData(int id) { return Find<QDataUpGradeSub>(GAME_DATA_TYPE.eUpgradeSub, id); }
    public QDataGaodaLevel FindLevelChenghao(int level) { return Find<QDataGaodaLevel>(GAME_DATA_TYPE.eGaodaLevelChengjiu, level); }
    public QDataGiftBox FindGiftBox(int index) { return Find<QDataGiftBox>(GAME_DATA_TYPE.eGiftBox, index); }
    public QDataHelpTip FindHelpTip(int id) { return Find<QDataHelpTip>(GAME_DATA_TYPE.eHelperTip, id); }
    public QDataInGameItem FindInGameItemData(int id) { return Find<QDataInGameItem>(GAME_DATA_TYPE.eInGameItem, id); }
    public QDataLootItem FindLootItemData(int id) { return Find<QDataLootItem>(GAME_DATA_TYPE.eLootItem, id); }
    public QDataLootZem FindLootZemData(int id) { return Find<QDataLootZem>(GAME_DATA_TYPE.eLootZem, id); }
    public QDataRankAward FindRankDiqu(int rankProvince) { return Find<QDataRankAward>(GAME_DATA_TYPE.eRankDiquAward, rankProvince); }
    public QDataRankAward FindRankWorld(int rankWorld) { return Find<QDataRankAward>(GAME_DATA_TYPE.eRankWorldAward, rankWorld); }
    public QDataTodayMission FindTodayMission(int id) { return Find<QDataTodayMission>(GAME_DATA_TYPE.eTodayMission, id); }

    /// <summary>
    /// Scans in file order, ignoring the PartsID key, and returns the first row matching both plane
    /// and level, or null.
    /// </summary>
    public QDataUpGradeWeapon FindUpgradeWeaponData(int planeId, int partsLevel)
    {
        foreach (QDataUpGradeWeapon data in GetDataTable(GAME_DATA_TYPE.eUpgradeWeapon).Values)
        {
            if (data.PlaneID == planeId && data.PartsLevel == partsLevel)
                return data;
        }
        return null;
    }

    /// <summary>
    /// Returns the first row in file order whose return type and value type both match, or null.
    /// </summary>
    public QDataStoreItem FindStoreItemData(STORE_RETURN_TYPE returnType, STOREITEM_VALUETYPE valueType)
    {
        foreach (QDataStoreItem data in GetDataTable(GAME_DATA_TYPE.eStoreItem).Values)
        {
            if (data.ReturnType == returnType && data.ValueType == valueType)
                return data;
        }
        return null;
    }

    public int GetPlaneAbilityCount()
    {
        // Counts rows, duplicates of a key included, and loads the table first if it has not been
        // loaded.
        return GetDataTable(GAME_DATA_TYPE.ePlaneAbility).Count;
    }

    public int GetSubAbilityCount()
    {
        return GetDataTable(GAME_DATA_TYPE.eSubAbility).Count;
    }
}
