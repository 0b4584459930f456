/*
 * Per-run game state shared through Global.PlayerInfo.GameInfo: score, kills and combo, active
 * store and loot items, current ships, bomb and continue counts, and callbacks that other
 * components raise. Several setters have side effects. IsStreamMode switches enemy fire, the
 * stream spawner and the player's colliders. ShootingDown advances the combo. The ship index
 * setters look the ship up in the inventory. The constructor gives every defined enum value of
 * both item dictionaries a key so IsActive lookups find it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameInfo
{
	private bool _streamMode;
	
    public string StartCode { get; set; }

    public bool IsStreamMode
    {
        get 
		{ 
			return _streamMode;
		}
        set 
		{
			_streamMode = value;
			
			// Enemy fire and the stream spawner are updated before any player lookup, so both
			// change even with no player in the scene.
			EnemyShotBullet			= !_streamMode;			
			
			SpawnStreamEnemyMgr.Get.ReadyStreamMode();
			
			GameObject player = GameObject.FindWithTag("Player");
			if(null == player)
				return;
			
			PlayerBehavior playerBehav = player.GetComponent<PlayerBehavior>();
			if(null == playerBehav)
				return;
			
			BoxCollider boxColider = player.GetComponent<BoxCollider>();
			if (boxColider != null)
			{
                // Entering stream mode disables the player's BoxCollider and activates the
                // separate stream-mode collider object; leaving it does the reverse.
                boxColider.enabled = !_streamMode;
	        }
			
			GameObject streamModeColiderObj = playerBehav.GetStreamModeColiderObject();
	        if (null == streamModeColiderObj)
	            return;
			
			streamModeColiderObj.SetActiveRecursively(_streamMode);
		}
    }

	private long currentScore;
    public long CurrentScore
    {
        get { return currentScore; }
        set { currentScore = value; }
    }

    public int TakeCore { get; set; }

    private int shootingDown;
    public int ShootingDown
    {
        get 
        { 
            return shootingDown; 
        }
        set
        {
            shootingDown = value;
            // Setting zero resets the count without touching Combo. Any other value, even a lower
            // one, adds one to Combo.
            if (shootingDown == 0)
                return;

            Combo++;
            MaxCombo = Mathf.Max(MaxCombo, Combo);
        }
    }
    
    public int Combo { get; set; }
    public int MaxCombo { get; set; }

	private Dictionary<STOREITEM_VALUETYPE, bool> activeStoreItems = new Dictionary<STOREITEM_VALUETYPE,bool>();
	private Dictionary<LootItemType, bool> activeInGameItems = new Dictionary<LootItemType, bool>();
    public float DefaultBPChargeRate;
    public float SubBPChargeRate;

    public long CalculateTotalScore()
    {
        // Adds 100 points per max combo, then the ScoreBonus percentage if that item is active.
        // For example, score 5000 and MaxCombo 20 gives 7000, and a 10 percent bonus makes it
        // 7700.
        long scoreTotalCalc = currentScore + MaxCombo * 100;

        long newScore = scoreTotalCalc;
        if (IsActive(STOREITEM_VALUETYPE.ScoreBonus))
        {
            // The long cast truncates the bonus toward zero.
            newScore += (long)(scoreTotalCalc * QGameDataMgr.Get.FindStoreItemData(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.ScoreBonus).Value * 0.01f);
        }

        return newScore;
    }

    private float m_GameTime = 0.0f;
    public float GameTime
    {
        get
        {
            return m_GameTime;
        }
        set
        {
            m_GameTime = value;
        }
    }

    public bool IsActive(STOREITEM_VALUETYPE valueType)
    {
        // Relies on the constructor having added every defined enum value as a key.
        return activeStoreItems[valueType];
    }

    public void ActiveItem(STOREITEM_VALUETYPE valueType, bool active)
    {
        activeStoreItems[valueType] = active;
    }
	
	public bool IsActive(LootItemType itemType)
    {
        return activeInGameItems[itemType];
    }

    public void ActiveItem(LootItemType lootItemType, bool active)
    {
        activeInGameItems[lootItemType] = active;
    }

    public GameInfo()
    {
        TakeCore = 0;
        CurrentScore = 0;
        ShootingDown = 0;
        Combo = 0;
        MaxCombo = 0;
        GameTime = 0.0f;
        // Runs the index setter, which looks up inventory ship 0 through Global.PlayerInfo during
        // construction.
        CurrentMainShipIdx = 0;
        UseBossStunner = 0;
        CanTakeItems = true;
        CanUseBomb = true;
        m_TotalBossOnce = 0;
		
        // Every store and loot item starts inactive.
        foreach (STOREITEM_VALUETYPE valueType in Enum.GetValues(typeof(STOREITEM_VALUETYPE)))
        {
            activeStoreItems[valueType] = false;
        }

        foreach (LootItemType itemType in Enum.GetValues(typeof(LootItemType)))
        {
            activeInGameItems[itemType] = false;
        }
    }

    public System.Action<GameObject> OnEnemyDestroyed;

    public System.Action<GameObject> OnBossDestoryed;

    private int currentMainShipIdx;
    public int CurrentMainShipIdx
    {
        get 
        { 
            return currentMainShipIdx; 
        }
        set
        {
            currentMainShipIdx = value;
    
            // CurrentMainShip becomes a new MainShipInfo built from the inventory entry, or null
            // if the index isn't found.
            MainShipInfo playerShip = Global.PlayerInfo.Inventory.FindMainShip(currentMainShipIdx);
            if (playerShip != null)
            {
                CurrentMainShip = new MainShipInfo(playerShip);
            }
            else
            {
                CurrentMainShip = null;
            }
        }
    }

    public MainShipInfo CurrentMainShip { get; set; }

    public int NextWeaponId
    {
        get { return CurrentMainShip.Weapon.Detail.NextUpgrade; }
    }

    public int PrevWeaponId
    {
        get
        {
            // Looks up upgrade data one parts level below the current weapon and returns 0 when
            // none exists.
            QDataUpGradeWeapon curWeaponData = QGameDataMgr.Get.FindUpgradeWeaponData(CurrentMainShip.Detail.PlaneID, CurrentMainShip.Weapon.Detail.PartsLevel - 1);
            if (curWeaponData != null)
                return curWeaponData.PartsID;

            return 0;
        }
    }


    public SubShipInfo CurrentSubShip { get; private set; }

    private int currentSubShipIdx;
    public int CurrentSubShipIdx
    {
        get
        {
            return currentSubShipIdx;
        }
        set
        {
            currentSubShipIdx = value;
            CurrentSubShip = Global.PlayerInfo.Inventory.FindSubShip(currentSubShipIdx);
        }
    }

    private float _MagneticRange;
    public float MagneticRange
    {
        get 
        { 
            return _MagneticRange;
        }
        set
        {
            _MagneticRange = value;
        }
    }

    public int GoldDropRateWhenBossDestroy;
    public int SilverDropRateWhenBomb;
    public int UseBossStunner;

    private List<MAIN_PLANE_TYPE> usedMainShip = new List<MAIN_PLANE_TYPE>();
    public List<MAIN_PLANE_TYPE> UsedMainShip
    {
        get { return usedMainShip; }
        set { usedMainShip = value; }
    }


    public System.Action OnTakeItem;
    public System.Action OnUseBomb;
    public System.Action OnBeginRiskShot;
    public System.Action OnPlayerDied;
    public System.Action OnPlayerPlay;
    public System.Action OnBossAppeared;
    public System.Action OnBombFullCharge;
    public System.Action OnBombEmpty;
    public System.Action OnBombDisable;
    public System.Action OnEndBossStun;
    public System.Action OnEndHyperBooster;
    public System.Action<bool> OnPause;
    public bool CanTakeItems { get;  set; }
    public bool CanUseBomb { get; set; }
    public long HighScore = -1;
	public bool EnemyShotBullet 	= true;	// 적의 총알 발사 유무.
	
	public int m_TotalBossOnce = 0;	// 일시적인 한판의 보스 킬수를 쌓아놓음.
	
    public int ContinueMax
    {
        get { return 7; }
    }

    public int ContinueChance
    {
        // Continues left are the smaller of owned main ships and 7, minus ships already used; 4
        // owned ships with 1 used gives 3.
        get { return Mathf.Min(Global.PlayerInfo.Inventory.MainShipList.Count, ContinueMax) - ContinueCount; }
    }

    public int ContinueCount
    {
        // Reads UsedMainShip on the global GameInfo, which GameController's OnPlayerPlay fills.
        get { return Global.PlayerInfo.GameInfo.UsedMainShip.Count; }
    }

    public int UsedPlayerBomb { get; set; }
    public int BombChance
    {
        get 
        {
            // Bombs left are the ItemBomb count stored as a string in PlayerPrefs minus bombs used
            // this run; "5" with 2 used gives 3.
            int bombChance = int.Parse(PlayerPrefs.GetString("ItemBomb"));

            return bombChance - UsedPlayerBomb;
        }
    }

    public bool UseBooster { get; set; }
}
