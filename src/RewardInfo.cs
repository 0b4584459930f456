/*
 * Grants an enemy's kill rewards. It adds the enemy's score, doubled while DoubleScore is active,
 * and shows it as floating text, then drops pickups at the given position. For each of lootCount
 * rolls, one random number picks a Zem drop, an item drop from the LootItemData rates, or three
 * cores. Zem tiers come from cumulative thresholds in LootZemData. Items spawn through a table
 * that maps item ids to preloaded prefabs, which the public CreateItem also uses.
 */
using System;
using UnityEngine;

//적 리워드 정보 : 격추시 코인이나 아이템을 드랍합니다.
[AddComponentMenu("Enemy/RewardInfo")]
public class RewardInfo : MonoBehaviour
{
    /// <summary>
    /// Looked up in the game data on every read, so LootItemId and LootZemId select the tables
    /// used.
    /// </summary>
    public QDataLootItem LootItemData
    {
        get { return QGameDataMgr.Get.FindLootItemData(LootItemId); }
    }

    public QDataLootZem LootZemData
    {
        get { return QGameDataMgr.Get.FindLootZemData(LootZemId); }
    }

    /// <summary>
    /// Number of drop rolls per kill; lootZemRate and lootItemRate are percent thresholds compared
    /// against each roll.
    /// </summary>
    public int lootCount;
    public int lootZemRate;
    public int lootItemRate;

    public int LootItemId;
    public int LootZemId;

    public int Score;

    public int[] ZemRate = new int[4];

    private void MakeItemText(string text)
    {
        if (Global.PrefabMgr.preloader.InGameText == null)
            return;


        // The text appears at the enemy's x and z, with y fixed at 100.
        GameObject obj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.InGameText.transform);

        Vector3 npos = gameObject.transform.position;
        npos.y = 100f;

        obj.transform.position = npos;

        tk2dTextMesh textMesh = obj.GetComponentInChildren<tk2dTextMesh>();
        textMesh.text = text;
        textMesh.Commit();
    }

    void MakeRewards(Vector3 pos)
    {
        int scoreBonus = Score;

        //더블 스코어 아이템 보유시 2배
        if (Global.PlayerInfo.GameInfo.IsActive(LootItemType.DoubleScore))
            scoreBonus += scoreBonus;

        //보너스점수 추가
        Global.PlayerInfo.GameInfo.CurrentScore += scoreBonus;

        //보너스 점수 SHOW!
        MakeItemText(scoreBonus.ToString());

        // Random.Range with int arguments excludes the upper bound, so rand is 0 to 98, and a zero
        // rate skips its check. One roll serves both checks and Zem is tested first: with
        // lootZemRate 10 and lootItemRate 30, rand 0-9 drops Zem, 10-29 tries an item, and 30-98
        // drops three cores.
        for (int i = 0; i < lootCount; i++)
        {
            //코어생성
            int rand = UnityEngine.Random.Range(0, 99);

            //use percent
            if (0 < lootZemRate && rand < lootZemRate)
            {
                DropZem(pos);
                continue;
            }

            //use percent
            if (0 < lootItemRate && rand < lootItemRate)
                DropItem(pos);
            else
            {
                // drop core
                for (int j = 0; j < 3; ++j)
                {
                    // All three cores spawn at the same position with identity rotation.
                    GameObject core = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.Core.transform);
                    core.GetComponent<ItemBehavior>().InGameDataId = (int)INGAME_ITEM_ID.Core;
                    core.transform.position = pos;
                    core.transform.localRotation = Quaternion.identity;
                }
            }
        }
    }

    void DropZem(Vector3 pos)
    {
        // Random.value can return 1.0, so zemRand runs from 0 to 100.
        int zemRand = (int)(UnityEngine.Random.value * 100f);
        GameObject zemObj = null;

        // Zem holds cumulative thresholds checked in order: with 50, 80 and 95, a roll of 0-49
        // gives Zem1, 50-79 Zem2, 80-94 Zem3, and 95 or more Zem4.
        if (zemRand < LootZemData.Zem[0])
        {
            zemObj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.Zem1.transform);
            zemObj.GetComponent<ItemBehavior>().InGameDataId = 2;
        }
        else if (zemRand < LootZemData.Zem[1])
        {
            zemObj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.Zem2.transform);
            zemObj.GetComponent<ItemBehavior>().InGameDataId = 3;
        }
        else if (zemRand < LootZemData.Zem[2])
        {
            zemObj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.Zem3.transform);
            zemObj.GetComponent<ItemBehavior>().InGameDataId = 4;
        }
        else
        {
            zemObj = Global.PrefabMgr.EnemySpawn(Global.PrefabMgr.preloader.Zem4.transform);
            zemObj.GetComponent<ItemBehavior>().InGameDataId = 5;
        }

        zemObj.transform.position = pos;
        zemObj.transform.localRotation = Quaternion.identity;
    }

    class IngameItemData
    {
        public GameObject prefab;
        public INGAME_ITEM_ID ingameItemId;
    }
    /// <summary>
    /// Builds the id-to-prefab table from the preloader on each call and returns the first entry
    /// with the id, or null when the id is not listed.
    /// </summary>
    static IngameItemData FindIngameItemData(INGAME_ITEM_ID id)
    {
        IngameItemData[] datas = new IngameItemData[]
        {
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.Core, ingameItemId = INGAME_ITEM_ID.Core, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.SuperShot, ingameItemId = INGAME_ITEM_ID.SuperShot, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.DoubleCore, ingameItemId = INGAME_ITEM_ID.DoubleCore, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.DoubleScore, ingameItemId = INGAME_ITEM_ID.DoubleScore, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.Shield, ingameItemId = INGAME_ITEM_ID.Shield, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.ChargeBp, ingameItemId = INGAME_ITEM_ID.ChargeBP, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.CallBombard, ingameItemId = INGAME_ITEM_ID.SupportBombing, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.RecoveryHp, ingameItemId = INGAME_ITEM_ID.LifeUp, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.PowerUp, ingameItemId = INGAME_ITEM_ID.PowerUp, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.ScoreBronze, ingameItemId = INGAME_ITEM_ID.ScoreBronze, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.ScoreSilver, ingameItemId = INGAME_ITEM_ID.ScoreSilver, },
            new IngameItemData() { prefab = Global.PrefabMgr.preloader.ScoreGold, ingameItemId = INGAME_ITEM_ID.ScoreGold, },
        };

        foreach (IngameItemData data in datas)
        {
            if (data.ingameItemId == id)
                return data;
        }

        return null;
    }

    class DropItemData
    {
        public LootItemType itemType;
        public IngameItemData itemData;
    }

    void DropItem(Vector3 pos)
    {
        // Item types are checked in this fixed order.
        DropItemData[] itemDatas = new DropItemData[]
        {
            new DropItemData() { itemType = LootItemType.SuperShot, itemData = FindIngameItemData(INGAME_ITEM_ID.SuperShot) },
            new DropItemData() { itemType = LootItemType.DoubleCore, itemData = FindIngameItemData(INGAME_ITEM_ID.DoubleCore), },
            new DropItemData() { itemType = LootItemType.DoubleScore, itemData = FindIngameItemData(INGAME_ITEM_ID.DoubleScore), },
            new DropItemData() { itemType = LootItemType.Shield, itemData = FindIngameItemData(INGAME_ITEM_ID.Shield), },                      
            new DropItemData() { itemType = LootItemType.BPCharger, itemData = FindIngameItemData(INGAME_ITEM_ID.ChargeBP), },
            new DropItemData() { itemType = LootItemType.CallBombard, itemData = FindIngameItemData(INGAME_ITEM_ID.SupportBombing), },
            new DropItemData() { itemType = LootItemType.LifeUp, itemData = FindIngameItemData(INGAME_ITEM_ID.LifeUp),  },
            new DropItemData() { itemType = LootItemType.PowerUp, itemData = FindIngameItemData(INGAME_ITEM_ID.PowerUp), },
        };

        // One roll of 0 to 98 is compared with each type's Rate in LootItemData, indexed by the
        // LootItemType value. Rates are not cumulative, so the first listed type with a nonzero
        // rate at least as large as the roll wins. With SuperShot 10 and Shield 40, roll 5 gives
        // SuperShot, 25 gives Shield, and 50 drops nothing.
        int rand = UnityEngine.Random.Range(0, 99);

        var lootItemdata = this.LootItemData;

        foreach (DropItemData itemData in itemDatas)
        {
            int lootRate = lootItemdata.LootData[(int)itemData.itemType].Rate;

            if (0 == lootRate)
                continue;

            if (rand <= lootRate)
            {
                CreateItem(pos, itemData.itemData);
                break;
            }
        }
    }

    /// <summary>
    /// Returns null without spawning when the table entry has no prefab; otherwise it sets
    /// ItemBehavior.InGameDataId to the entry's id and places the item at pos.
    /// </summary>
    private static GameObject CreateItem(Vector3 pos, IngameItemData itemData)
    {
        if (itemData.prefab == null)
            return null;

        var prefab = Global.PrefabMgr.Spawn(itemData.prefab.transform);

        prefab.GetComponent<ItemBehavior>().InGameDataId = (int)(itemData.ingameItemId);

        prefab.transform.position = pos;
        prefab.transform.localRotation = Quaternion.identity;

        return prefab;
    }

    /// <summary>
    /// Spawns a pickup by id through the same table that DropItem uses.
    /// </summary>
    public static GameObject CreateItem(Vector3 pos, INGAME_ITEM_ID itemId)
    {
        IngameItemData itemData = FindIngameItemData(itemId);
        return CreateItem(pos, itemData);
    }
}
