/*
 * Writes a fixed set of starting values into PlayerPrefs whenever the component is enabled. Init
 * walks m_lstKey by index. Three special keys build hard-coded protobuf records: an achievement
 * record, sub ships and main ships. These records pass through ProtoManager.ToBytes and are stored
 * as the '&'-separated decimal text that BytesToString produces. Every other key copies the string
 * at the same index of m_lstValue. Reading a record back takes StringToBytes followed by ToObj of
 * the same proto type, and because PlayerPrefs.SetString overwrites, each enable puts these keys
 * back to the values below.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary> 用于初始化游戏数据 </summary>
public class InitDataTool : MonoBehaviour {

    /// <summary> 初始化数据键列表 </summary>
    public List<string> m_lstKey = new List<string>();

    /// <summary> 初始化数据值列表</summary>
    public List<string> m_lstValue = new List<string>();
    
    void Start () {
		
	}
	
	void Update () {
		
	}

    #region function

    /// <summary>
    /// Unity calls OnEnable on every activation, not just the first, and before Start on the first
    /// one. Disabling and re-enabling the object therefore runs Init again and rewrites every
    /// listed key.
    /// </summary>
    private void OnEnable()
    {
        // Init reads the two lists as they stand at enable time. Inspector edits made later take
        // effect only on the next enable or a direct Init call.
        Init();
    }

    /// <summary> 初始化游戏数据 </summary>
    public void Init()
    {
        // The two lists are paired by index: key i goes with value i. The three special keys
        // ignore their value slot but still occupy it, so the lists must stay aligned. A
        // duplicated key is processed again, and for plain keys the later value wins.
        for (int i = 0; i < m_lstKey.Count; i++)
        {
            // Keys are matched with ordinal, case-sensitive string equality. A key spelled
            // "chengjiu" therefore falls through to the plain-copy branch at the end.
            if (m_lstKey[i] == "ChengJiu")
            {
                // A freshly constructed record has every counter at its default of zero, so the
                // saved achievement counters start from zero.
                proChengJiuInfo protoCjInfo = new proChengJiuInfo();
                // ToBytes writes the record with protobuf-net, using the ProtoMember numbers 1 to
                // 10 declared on proChengJiuInfo.
                byte[] bCjInfo = ProtoManager.Instance.ToBytes<proChengJiuInfo>(protoCjInfo);
                string strCjInfo = ProtoManager.Instance.BytesToString(bCjInfo);
                // The record is stored under the fixed key ChengJiuInfo, not under the list key
                // ChengJiu that selected this branch. Readers must ask for ChengJiuInfo.
                PlayerPrefs.SetString("ChengJiuInfo", strCjInfo);
            }
            else if (m_lstKey[i] == "SubShip")
            {
                // j runs from 0 to 3, so keys SubShipInfo0 through SubShipInfo3 are written. In
                // each entry Idx is j + 1 while the key suffix is j; for example, j = 2 stores Idx
                // 3 under SubShipInfo2.
                for (int j = 0; j < 4; j++)
                {
                    // These tests are independent if blocks, not an else-if chain, so each pass
                    // evaluates all of them. Only the one equal to j writes anything.
                    if (j == 0)
                    {
                        // First sub ship: Idx 1, Id 101. In every sub-ship entry LevelId is Id ×
                        // 100 + 1 (101 → 10101), and every entry starts with IsLocked true.
                        SubShipInfo faShipInfo = new SubShipInfo { Idx = 1, Id = 101, LevelId = 10101, IsLocked = true };
                        // SubShipInfo is only a staging object here. Its four fields are copied
                        // one by one into the protobuf contract type, which is what actually gets
                        // serialized, so a field added to either type must also be copied in each
                        // block.
                        proSubShipInfo proFaShipInfo = new proSubShipInfo();
                        proFaShipInfo.Idx = faShipInfo.Idx;
                        proFaShipInfo.Id = faShipInfo.Id;
                        proFaShipInfo.LevelId = faShipInfo.LevelId;
                        proFaShipInfo.IsLocked = faShipInfo.IsLocked;

                        // protobuf-net writes fields in ProtoMember order. The bytes therefore
                        // begin with tag 8 and value 1, which is Idx = 1 written as field 1 in
                        // varint form.
                        byte[] bFaShipInfo = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo);
                        string strFaShipInfo = ProtoManager.Instance.BytesToString(bFaShipInfo);
                        // The stored text therefore starts with "8&1&". The key is "SubShipInfo"
                        // plus the loop counter, which gives SubShipInfo0 for this first entry.
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo);
                    }

                    if (j == 1)
                    {
                        // When j = 1 the entry is Idx 2, Id 102, LevelId 10201, stored under
                        // SubShipInfo1.
                        SubShipInfo faShipInfo2 = new SubShipInfo { Idx = 2, Id = 102, LevelId = 10201, IsLocked = true };
                        proSubShipInfo proFaShipInfo2 = new proSubShipInfo();
                        proFaShipInfo2.Idx = faShipInfo2.Idx;
                        proFaShipInfo2.Id = faShipInfo2.Id;
                        proFaShipInfo2.LevelId = faShipInfo2.LevelId;
                        proFaShipInfo2.IsLocked = faShipInfo2.IsLocked;

                        byte[] bFaShipInfo2 = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo2);
                        string strFaShipInfo2 = ProtoManager.Instance.BytesToString(bFaShipInfo2);
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo2);
                    }

                    if (j == 2)
                    {
                        // When j = 2 the entry is Idx 3, Id 121, LevelId 12101, stored under
                        // SubShipInfo2. Ids do not have to be consecutive from one entry to the
                        // next.
                        SubShipInfo faShipInfo3 = new SubShipInfo { Idx = 3, Id = 121, LevelId = 12101, IsLocked = true };
                        proSubShipInfo proFaShipInfo3 = new proSubShipInfo();
                        proFaShipInfo3.Idx = faShipInfo3.Idx;
                        proFaShipInfo3.Id = faShipInfo3.Id;
                        proFaShipInfo3.LevelId = faShipInfo3.LevelId;
                        proFaShipInfo3.IsLocked = faShipInfo3.IsLocked;

                        byte[] bFaShipInfo3 = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo3);
                        string strFaShipInfo3 = ProtoManager.Instance.BytesToString(bFaShipInfo3);
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo3);
                    }

                    if (j == 3)
                    {
                        // j = 3 is the last value this loop reaches. It gives Idx 4, Id 122,
                        // LevelId 12201, stored under SubShipInfo3.
                        SubShipInfo faShipInfo4 = new SubShipInfo { Idx = 4, Id = 122, LevelId = 12201, IsLocked = true };
                        proSubShipInfo proFaShipInfo4 = new proSubShipInfo();
                        proFaShipInfo4.Idx = faShipInfo4.Idx;
                        proFaShipInfo4.Id = faShipInfo4.Id;
                        proFaShipInfo4.LevelId = faShipInfo4.LevelId;
                        proFaShipInfo4.IsLocked = faShipInfo4.IsLocked;

                        byte[] bFaShipInfo4 = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo4);
                        string strFaShipInfo4 = ProtoManager.Instance.BytesToString(bFaShipInfo4);
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo4);
                    }
                    if (j == 4)
                    {
                        SubShipInfo faShipInfo4 = new SubShipInfo { Idx = 5, Id = 161, LevelId = 16101, IsLocked = true };
                        proSubShipInfo proFaShipInfo4 = new proSubShipInfo();
                        proFaShipInfo4.Idx = faShipInfo4.Idx;
                        proFaShipInfo4.Id = faShipInfo4.Id;
                        proFaShipInfo4.LevelId = faShipInfo4.LevelId;
                        proFaShipInfo4.IsLocked = faShipInfo4.IsLocked;

                        byte[] bFaShipInfo4 = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo4);
                        string strFaShipInfo4 = ProtoManager.Instance.BytesToString(bFaShipInfo4);
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo4);
                    }
                    if (j == 5)
                    {
                        SubShipInfo faShipInfo4 = new SubShipInfo { Idx = 6, Id = 181, LevelId = 18101, IsLocked = true };
                        proSubShipInfo proFaShipInfo4 = new proSubShipInfo();
                        proFaShipInfo4.Idx = faShipInfo4.Idx;
                        proFaShipInfo4.Id = faShipInfo4.Id;
                        proFaShipInfo4.LevelId = faShipInfo4.LevelId;
                        proFaShipInfo4.IsLocked = faShipInfo4.IsLocked;

                        byte[] bFaShipInfo4 = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo4);
                        string strFaShipInfo4 = ProtoManager.Instance.BytesToString(bFaShipInfo4);
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo4);
                    }
                    if (j == 6)
                    {
                        SubShipInfo faShipInfo4 = new SubShipInfo { Idx = 7, Id = 182, LevelId = 18201, IsLocked = true };
                        proSubShipInfo proFaShipInfo4 = new proSubShipInfo();
                        proFaShipInfo4.Idx = faShipInfo4.Idx;
                        proFaShipInfo4.Id = faShipInfo4.Id;
                        proFaShipInfo4.LevelId = faShipInfo4.LevelId;
                        proFaShipInfo4.IsLocked = faShipInfo4.IsLocked;

                        byte[] bFaShipInfo4 = ProtoManager.Instance.ToBytes<proSubShipInfo>(proFaShipInfo4);
                        string strFaShipInfo4 = ProtoManager.Instance.BytesToString(bFaShipInfo4);
                        PlayerPrefs.SetString("SubShipInfo" + j, strFaShipInfo4);
                    }
                }
            }
            else if (m_lstKey[i] == "MainShip")
            {
                // j runs from 0 to 5, writing MainShipInfo0 through MainShipInfo5, and as with sub
                // ships Idx is j + 1. Unlike the sub-ship loop, these tests are chained with else
                // if, so checking stops at the first match.
                for (int j = 0; j < 6; j++)
                {
                    if (j == 0)
                    {
                        // This first main ship, Id 1001, is the only one stored unlocked (IsLocked
                        // false); every other entry starts locked. Weapon, Ability and Bomb all
                        // share one id, which in every entry is the ship Id × 100 + 1 (1001 →
                        // 100101).
                        MainShipInfo mainShipInfo = new MainShipInfo
                        {
                            Idx = 1,
                            Id = 1001,
                            IsLocked = false,
                            Weapon = new WeaponInfo { Id = 100101 },
                            Ability = new AbilityInfo { Id = 100101 },
                            Bomb = new BombInfo { Id = 100101 }
                        };
                        // proShipInfo is flat. Of the nested WeaponInfo, AbilityInfo and BombInfo
                        // objects, only their Id values are carried over, as fields 4, 5 and 6.
                        proShipInfo proMainShipInfo = new proShipInfo();
                        proMainShipInfo.Idx = mainShipInfo.Idx;
                        proMainShipInfo.Id = mainShipInfo.Id;
                        proMainShipInfo.IsLocked = mainShipInfo.IsLocked;
                        // Weapon, Ability and Bomb are each created with new in the initializer
                        // above, so these dereferences do not meet null here.
                        proMainShipInfo.WeaponId = mainShipInfo.Weapon.Id;
                        proMainShipInfo.AbilityId = mainShipInfo.Ability.Id;
                        proMainShipInfo.BombId = mainShipInfo.Bomb.Id;

                        // Serialization and text encoding follow the same ToBytes then
                        // BytesToString path as the achievement and sub-ship records.
                        byte[] bMainShipInfo = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo);
                        string strMainShipInfo = ProtoManager.Instance.BytesToString(bMainShipInfo);
                        // The key is "MainShipInfo" plus j, so this entry with Idx 1 lands under
                        // MainShipInfo0.
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo);
                    }
                    else if (j == 1)
                    {
                        // When j = 1 the entry is Id 1002 with equipment id 100201, locked, stored
                        // under MainShipInfo1.
                        MainShipInfo mainShipInfo2 = new MainShipInfo
                        {
                            Idx = 2,
                            Id = 1002,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 100201 },
                            Ability = new AbilityInfo { Id = 100201 },
                            Bomb = new BombInfo { Id = 100201 }
                        };
                        proShipInfo proMainShipInfo2 = new proShipInfo();
                        proMainShipInfo2.Idx = mainShipInfo2.Idx;
                        proMainShipInfo2.Id = mainShipInfo2.Id;
                        proMainShipInfo2.IsLocked = mainShipInfo2.IsLocked;
                        proMainShipInfo2.WeaponId = mainShipInfo2.Weapon.Id;
                        proMainShipInfo2.AbilityId = mainShipInfo2.Ability.Id;
                        proMainShipInfo2.BombId = mainShipInfo2.Bomb.Id;

                        byte[] bMainShipInfo2 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo2);
                        string strMainShipInfo2 = ProtoManager.Instance.BytesToString(bMainShipInfo2);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo2);
                    }
                    else if (j == 2)
                    {
                        // When j = 2 the entry is Id 1011 with equipment id 101101, locked, stored
                        // under MainShipInfo2.
                        MainShipInfo mainShipInfo3 = new MainShipInfo
                        {
                            Idx = 3,
                            Id = 1011,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 101101 },
                            Ability = new AbilityInfo { Id = 101101 },
                            Bomb = new BombInfo { Id = 101101 }
                        };
                        proShipInfo proMainShipInfo3 = new proShipInfo();
                        proMainShipInfo3.Idx = mainShipInfo3.Idx;
                        proMainShipInfo3.Id = mainShipInfo3.Id;
                        proMainShipInfo3.IsLocked = mainShipInfo3.IsLocked;
                        proMainShipInfo3.WeaponId = mainShipInfo3.Weapon.Id;
                        proMainShipInfo3.AbilityId = mainShipInfo3.Ability.Id;
                        proMainShipInfo3.BombId = mainShipInfo3.Bomb.Id;

                        byte[] bMainShipInfo3 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo3);
                        string strMainShipInfo3 = ProtoManager.Instance.BytesToString(bMainShipInfo3);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo3);
                    }
                    else if (j == 3)
                    {
                        // When j = 3 the entry is Id 1101 with equipment id 110101, locked, stored
                        // under MainShipInfo3.
                        MainShipInfo mainShipInfo4 = new MainShipInfo
                        {
                            Idx = 4,
                            Id = 1101,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 110101 },
                            Ability = new AbilityInfo { Id = 110101 },
                            Bomb = new BombInfo { Id = 110101 }
                        };
                        proShipInfo proMainShipInfo4 = new proShipInfo();
                        proMainShipInfo4.Idx = mainShipInfo4.Idx;
                        proMainShipInfo4.Id = mainShipInfo4.Id;
                        proMainShipInfo4.IsLocked = mainShipInfo4.IsLocked;
                        proMainShipInfo4.WeaponId = mainShipInfo4.Weapon.Id;
                        proMainShipInfo4.AbilityId = mainShipInfo4.Ability.Id;
                        proMainShipInfo4.BombId = mainShipInfo4.Bomb.Id;

                        byte[] bMainShipInfo4 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo4);
                        string strMainShipInfo4 = ProtoManager.Instance.BytesToString(bMainShipInfo4);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo4);
                    }
                    else if (j == 4)
                    {
                        // When j = 4 the entry is Id 1102 with equipment id 110201, locked, stored
                        // under MainShipInfo4.
                        MainShipInfo mainShipInfo5 = new MainShipInfo
                        {
                            Idx = 5,
                            Id = 1102,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 110201 },
                            Ability = new AbilityInfo { Id = 110201 },
                            Bomb = new BombInfo { Id = 110201 }
                        };
                        proShipInfo proMainShipInfo5 = new proShipInfo();
                        proMainShipInfo5.Idx = mainShipInfo5.Idx;
                        proMainShipInfo5.Id = mainShipInfo5.Id;
                        proMainShipInfo5.IsLocked = mainShipInfo5.IsLocked;
                        proMainShipInfo5.WeaponId = mainShipInfo5.Weapon.Id;
                        proMainShipInfo5.AbilityId = mainShipInfo5.Ability.Id;
                        proMainShipInfo5.BombId = mainShipInfo5.Bomb.Id;

                        byte[] bMainShipInfo5 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo5);
                        string strMainShipInfo5 = ProtoManager.Instance.BytesToString(bMainShipInfo5);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo5);
                    }
                    else if (j == 5)
                    {
                        // j = 5 is the last value this loop reaches. It gives Id 1111 with
                        // equipment id 111101, locked, stored under MainShipInfo5.
                        MainShipInfo mainShipInfo6 = new MainShipInfo
                        {
                            Idx = 6,
                            Id = 1111,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 111101 },
                            Ability = new AbilityInfo { Id = 111101 },
                            Bomb = new BombInfo { Id = 111101 }
                        };
                        proShipInfo proMainShipInfo6 = new proShipInfo();
                        proMainShipInfo6.Idx = mainShipInfo6.Idx;
                        proMainShipInfo6.Id = mainShipInfo6.Id;
                        proMainShipInfo6.IsLocked = mainShipInfo6.IsLocked;
                        proMainShipInfo6.WeaponId = mainShipInfo6.Weapon.Id;
                        proMainShipInfo6.AbilityId = mainShipInfo6.Ability.Id;
                        proMainShipInfo6.BombId = mainShipInfo6.Bomb.Id;

                        byte[] bMainShipInfo6 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo6);
                        string strMainShipInfo6 = ProtoManager.Instance.BytesToString(bMainShipInfo6);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo6);
                    }
                    else if (j == 6)
                    {
                        MainShipInfo mainShipInfo7 = new MainShipInfo
                        {
                            Idx = 7,
                            Id = 1301,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 130101 },
                            Ability = new AbilityInfo { Id = 130101 },
                            Bomb = new BombInfo { Id = 130101 }
                        };
                        proShipInfo proMainShipInfo7 = new proShipInfo();
                        proMainShipInfo7.Idx = mainShipInfo7.Idx;
                        proMainShipInfo7.Id = mainShipInfo7.Id;
                        proMainShipInfo7.IsLocked = mainShipInfo7.IsLocked;
                        proMainShipInfo7.WeaponId = mainShipInfo7.Weapon.Id;
                        proMainShipInfo7.AbilityId = mainShipInfo7.Ability.Id;
                        proMainShipInfo7.BombId = mainShipInfo7.Bomb.Id;

                        byte[] bMainShipInfo7 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo7);
                        string strMainShipInfo7 = ProtoManager.Instance.BytesToString(bMainShipInfo7);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo7);
                    }
                    else if (j == 7)
                    {
                        MainShipInfo mainShipInfo8 = new MainShipInfo
                        {
                            Idx = 8,
                            Id = 1302,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 130201 },
                            Ability = new AbilityInfo { Id = 130201 },
                            Bomb = new BombInfo { Id = 130201 }
                        };
                        proShipInfo proMainShipInfo8 = new proShipInfo();
                        proMainShipInfo8.Idx = mainShipInfo8.Idx;
                        proMainShipInfo8.Id = mainShipInfo8.Id;
                        proMainShipInfo8.IsLocked = mainShipInfo8.IsLocked;
                        proMainShipInfo8.WeaponId = mainShipInfo8.Weapon.Id;
                        proMainShipInfo8.AbilityId = mainShipInfo8.Ability.Id;
                        proMainShipInfo8.BombId = mainShipInfo8.Bomb.Id;

                        byte[] bMainShipInfo8 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo8);
                        string strMainShipInfo8 = ProtoManager.Instance.BytesToString(bMainShipInfo8);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo8);
                    }
                    else if (j == 8)
                    {
                        MainShipInfo mainShipInfo9 = new MainShipInfo
                        {
                            Idx = 9,
                            Id = 1311,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 131101 },
                            Ability = new AbilityInfo { Id = 131101 },
                            Bomb = new BombInfo { Id = 131101 }
                        };
                        proShipInfo proMainShipInfo9 = new proShipInfo();
                        proMainShipInfo9.Idx = mainShipInfo9.Idx;
                        proMainShipInfo9.Id = mainShipInfo9.Id;
                        proMainShipInfo9.IsLocked = mainShipInfo9.IsLocked;
                        proMainShipInfo9.WeaponId = mainShipInfo9.Weapon.Id;
                        proMainShipInfo9.AbilityId = mainShipInfo9.Ability.Id;
                        proMainShipInfo9.BombId = mainShipInfo9.Bomb.Id;

                        byte[] bMainShipInfo9 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo9);
                        string strMainShipInfo9 = ProtoManager.Instance.BytesToString(bMainShipInfo9);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo9);
                    }
                    else if (j == 9)
                    {
                        MainShipInfo mainShipInfo10 = new MainShipInfo
                        {
                            Idx = 10,
                            Id = 1401,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 140101 },
                            Ability = new AbilityInfo { Id = 140101 },
                            Bomb = new BombInfo { Id = 140101 }
                        };
                        proShipInfo proMainShipInfo10 = new proShipInfo();
                        proMainShipInfo10.Idx = mainShipInfo10.Idx;
                        proMainShipInfo10.Id = mainShipInfo10.Id;
                        proMainShipInfo10.IsLocked = mainShipInfo10.IsLocked;
                        proMainShipInfo10.WeaponId = mainShipInfo10.Weapon.Id;
                        proMainShipInfo10.AbilityId = mainShipInfo10.Ability.Id;
                        proMainShipInfo10.BombId = mainShipInfo10.Bomb.Id;

                        byte[] bMainShipInfo10 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo10);
                        string strMainShipInfo10 = ProtoManager.Instance.BytesToString(bMainShipInfo10);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo10);
                    }
                    else if (j == 10)
                    {
                        MainShipInfo mainShipInfo11 = new MainShipInfo
                        {
                            Idx = 11,
                            Id = 1402,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 140201 },
                            Ability = new AbilityInfo { Id = 140201 },
                            Bomb = new BombInfo { Id = 140201 }
                        };
                        proShipInfo proMainShipInfo11 = new proShipInfo();
                        proMainShipInfo11.Idx = mainShipInfo11.Idx;
                        proMainShipInfo11.Id = mainShipInfo11.Id;
                        proMainShipInfo11.IsLocked = mainShipInfo11.IsLocked;
                        proMainShipInfo11.WeaponId = mainShipInfo11.Weapon.Id;
                        proMainShipInfo11.AbilityId = mainShipInfo11.Ability.Id;
                        proMainShipInfo11.BombId = mainShipInfo11.Bomb.Id;

                        byte[] bMainShipInfo11 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo11);
                        string strMainShipInfo11 = ProtoManager.Instance.BytesToString(bMainShipInfo11);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo11);
                    }
                    else if (j == 11)
                    {
                        MainShipInfo mainShipInfo12 = new MainShipInfo
                        {
                            Idx = 12,
                            Id = 1501,
                            IsLocked = true,
                            Weapon = new WeaponInfo { Id = 150101 },
                            Ability = new AbilityInfo { Id = 150101 },
                            Bomb = new BombInfo { Id = 150101 }
                        };
                        proShipInfo proMainShipInfo12 = new proShipInfo();
                        proMainShipInfo12.Idx = mainShipInfo12.Idx;
                        proMainShipInfo12.Id = mainShipInfo12.Id;
                        proMainShipInfo12.IsLocked = mainShipInfo12.IsLocked;
                        proMainShipInfo12.WeaponId = mainShipInfo12.Weapon.Id;
                        proMainShipInfo12.AbilityId = mainShipInfo12.Ability.Id;
                        proMainShipInfo12.BombId = mainShipInfo12.Bomb.Id;

                        byte[] bMainShipInfo12 = ProtoManager.Instance.ToBytes<proShipInfo>(proMainShipInfo12);
                        string strMainShipInfo12 = ProtoManager.Instance.BytesToString(bMainShipInfo12);
                        PlayerPrefs.SetString("MainShipInfo" + j, strMainShipInfo12);
                    }
                }
            }
            else
            {
                // Any other key is stored verbatim with the value list's entry at the same index.
                // m_lstValue must have at least as many entries as m_lstKey, or this indexing
                // throws ArgumentOutOfRangeException once i passes its end.
                PlayerPrefs.SetString(m_lstKey[i], m_lstValue[i]);
            }
        }
    }

    #endregion
}
