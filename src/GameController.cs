/*
 * Prepares the shared GameInfo for a play session. Awake creates GameInfo if it is absent, resets
 * ship and bomb use for the run, copies the inspector rates into it and hooks two handlers. Start
 * runs after that: it initializes the prefab manager, resets the bullet variables, and sets the
 * magnet range and buffs from active store items. It also mutes the camera's music when BGM is
 * disabled. OnPlayerPlay appends each ship used, which GameInfo counts as continues, and OnDestroy
 * unhooks it.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
    public float defaultMagneticRange = 60.0f;
    public float activeMagneticRange = 150.0f;
    public float defaultBPChargeRate = 0.3f;
    public float subBPChargeRate = 0.3f;

    public int SilverDropRateWhenBomb = 30;
    public int GoldDropRateWhenBossDestroy = 30;

    void Awake()
    {
		Resources.UnloadUnusedAssets();
		Global.FlyDistance = 0.0f;
	
		Debug.Log("Controller Awake");
        if ( Global.PlayerInfo.GameInfo == null)
        {
            Global.PlayerInfo.GameInfo = GameInfoFactory.Create();
        }

        Global.PlayerInfo.GameInfo.UsedMainShip.Clear();
        Global.PlayerInfo.GameInfo.UsedPlayerBomb = 0;
        Global.PlayerInfo.GameInfo.DefaultBPChargeRate = defaultBPChargeRate;
        Global.PlayerInfo.GameInfo.SubBPChargeRate = subBPChargeRate;
        Global.PlayerInfo.GameInfo.SilverDropRateWhenBomb = SilverDropRateWhenBomb;
        Global.PlayerInfo.GameInfo.GoldDropRateWhenBossDestroy = GoldDropRateWhenBossDestroy;
        // Assigned with =, replacing any earlier boss handler. OnPlayerPlay is added with += and
        // removed in OnDestroy.
        Global.PlayerInfo.GameInfo.OnBossDestoryed = OnBossDestroy;
		
        Global.PlayerInfo.GameInfo.OnPlayerPlay += OnPlayerPlay;
    }

    // Use this for initialization
    void Start()
    {
        Global.PrefabMgr.Init();
		
        // The store value is used only when the MagneticRange item is active. It then replaces the
        // default 60 set just below.
        activeMagneticRange = QGameDataMgr.Get.FindStoreItemData(STORE_RETURN_TYPE.StorageItem, STOREITEM_VALUETYPE.MagneticRange).Value;
        Global.Variables<int>()["FastBulletCommander"] = 0;
        Global.Variables<float>()["FastBullet"] = 0;
		
        Global.PlayerInfo.GameInfo.MagneticRange = defaultMagneticRange;

        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Both buffs go to the Player-tagged object found above.
        if (Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.SaveShield))
        {
            BuffInfo.AddBuff(player, BuffInfo.Buff_Type.CrisisManagement);
        }

        if (Global.PlayerInfo.GameInfo.IsActive(STOREITEM_VALUETYPE.MagneticRange))
        {
            BuffInfo.AddBuff(player, BuffInfo.Buff_Type.Magnetic);
            Global.PlayerInfo.GameInfo.MagneticRange = activeMagneticRange;
        }

        if (!SetupDataInfo.Get.IsBgmEnable())
        {
            Camera.main.gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    void OnPlayerPlay()
    {
        // Each call appends the ship type, so ContinueCount in GameInfo grows by one per play.
        Global.PlayerInfo.GameInfo.UsedMainShip.Add(Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType);
        Debug.Log(string.Format("Used ship: {0}",Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.PlaneType));
    }

    void OnDestroy()
    {
        if (null != Global.PlayerInfo.GameInfo)
            Global.PlayerInfo.GameInfo.OnPlayerPlay -= OnPlayerPlay;
    }
    
    void OnBossDestroy(GameObject boss)
    {
        Global.PlayerInfo.TotalBossKill++;
        
        //업적 계산을 위하여 저장한다
        Global.PlayerInfo.GameInfo.m_TotalBossOnce++;

		// Resets the boss blood bar's current value when such a bar exists in the scene.
		if( FindObjectOfType(typeof(BossBloodUI)) != null )
		{
			BossBloodUI bossBlood = ((BossBloodUI)FindObjectOfType(typeof(BossBloodUI)));
			if( bossBlood != null)
			{
				bossBlood.m_CurBlood = 0;					
			}		
		}
    }
}
