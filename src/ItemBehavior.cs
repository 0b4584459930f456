/*
 * Drives a collectible item: it launches with a random velocity, slows under friction and gravity,
 * homes on the player once close enough, and applies its effect on pickup. Per-frame behaviour is
 * the swappable delegate updateLogic, which Update calls after advancing the item's age; OnSpawned
 * selects simulatePhysics, BounceItem selects bounceItem, and both hand over to MoveToPlayer near
 * the player. TakeItem dispatches on the item's category to a buff, score or recovery handler. It
 * then spawns the pickup effect, invokes OnTakeItem, despawns the item and plays its sound.
 */
using UnityEngine;
using System;

public class ItemBehavior : MonoBehaviour
{
    public float radius = 1;
    public float rotateSpeed = 7;
    /// <summary>
    /// Upper bounds of the random launch velocity: x for the sideways spread, y for the initial
    /// speed along z.
    /// </summary>
    private Vector2 velocity = new Vector2(150, 400);

    public float gravityAcc = 20;
    public int velocityMin = 3;
    /// <summary>
    /// curVelocity.x is the sideways speed, multiplied by direction (+1 or -1) when moving;
    /// curVelocity.y is the speed along world z.
    /// </summary>
    Vector2 curVelocity;
    int direction;

    public GameObject itemTakeFx;

    //magnetic
    GameObject playerShip;
    float magneticSpeed = 1500;

    public GameObject soundClipObj;

    /// <summary>
    /// Seconds since OnSpawned; score items start homing once it passes one second.
    /// </summary>
    float  life;
    public QDataInGameItem IngameItemData {
        get {
            // The data is looked up again on every access. When no entry matches InGameDataId, an
            // error naming the object is logged and null is returned, so callers that read
            // Category or the values directly need a valid id.
            QDataInGameItem item = QGameDataMgr.Get.FindInGameItemData(InGameDataId);

            if (item != null)
                return item;

            Debug.LogError(string.Format("Item({1}) is null:{0}", InGameDataId, gameObject.name));

            return null;
        }
    }
    public int InGameDataId;

    GameObject visualObject;

    Action updateLogic;

    Bounds bound { get { return Global.WorldBound.worldBound; } }

    float magneticRange;

    bool _directDrop = false;

    public bool directDrop {
        get { return _directDrop; }
        // Setting true replaces the velocity with a straight fall of 1000 per second toward
        // negative z and no sideways motion; OnSpawned overwrites curVelocity, so this only holds
        // when set after spawning.
        set
        {
            _directDrop = value;
            if (directDrop) {
                curVelocity.x = 0;
                curVelocity.y = -1000f;
            }
        }
    }

    void Awake()
    {
        // Until OnSpawned runs, the item only waits for the player to come within the magnetic
        // range.
        updateLogic = defaultUpdateLogic;
    }

    void OnSpawned()
    {
        // x is drawn from 0 to 150 and y from 9 to 400; the shift below centres x, so with
        // velocityMin 3 it ends between -78 and 72.
        curVelocity = new Vector2(
            UnityEngine.Random.Range(0, velocity.x),
            UnityEngine.Random.Range(9, velocity.y)
            );

        curVelocity.x -= velocityMin + velocity.x / 2f;
          
        direction = UnityEngine.Random.Range(0, 1f) > 0.5f ? 1 : -1;

        updateLogic = simulatePhysics;

        life = 0;
    }

    void Update()
    {
        life += Time.smoothDeltaTime;

        if(updateLogic != null)
            updateLogic();
    }

    void defaultUpdateLogic()
    {
        //if can eat coin, tracking player

        magneticRange = Global.PlayerInfo.GameInfo.MagneticRange;


        if (playerShip == null)
        {
            playerShip = GameObject.FindGameObjectWithTag("Player");
        }

        if (playerShip)
        {
            Vector2 shipTarget = new Vector2(playerShip.transform.position.x, playerShip.transform.position.z);
            Vector2 ownPos = new Vector2(transform.position.x, transform.position.z);

            // Distance is measured in the x-z plane only, so height differences do not count.
            if ((shipTarget - ownPos).magnitude < magneticRange)
            {
                updateLogic = MoveToPlayer;
            }
        }
    }

    void simulatePhysics()
    { 
        if (playerShip == null)
        {
            playerShip = GameObject.FindGameObjectWithTag("Player");
        }

        magneticRange = Global.PlayerInfo.GameInfo.MagneticRange;


        // Velocity y maps onto world z, and the item's height stays the same.
        Vector3 tForce = new Vector3(curVelocity.x * direction, 0, curVelocity.y);
        
        Vector3 curPos = gameObject.transform.position;
        gameObject.transform.position = curPos + tForce * Time.smoothDeltaTime ;
        
        // Friction removes a share of the velocity each frame: with Friction 2 and a 0.02 s frame,
        // 4 percent is lost.
        curVelocity = curVelocity + -curVelocity * Global.Friction * Time.smoothDeltaTime;

        // Gravity, scaled by gravityAcc, acts only on the z speed, never on the sideways one.
        curVelocity.y = curVelocity.y + Global.Gravity * Time.smoothDeltaTime * gravityAcc;

        Vector3 pos = gameObject.transform.position;
        // Items are kept 40 units inside the left and right world bounds, and reaching either
        // limit reflects the sideways speed.
        if (pos.x < bound.min.x + 40)
        {
            pos.x = bound.min.x + 40;
            curVelocity.x = -curVelocity.x;
        }
        else if (pos.x > bound.max.x - 40)
        {
            pos.x = bound.max.x - 40;
            curVelocity.x = -curVelocity.x;
        }

        gameObject.transform.position = pos;


        // Core items spin while drifting; score items switch to homing after one second of life,
        // whatever their distance from the player.
        switch (IngameItemData.Category)
        {
            case INGAME_ITEM_CATEGORY.Core:
                gameObject.transform.RotateAroundLocal(Vector3.forward, rotateSpeed * Time.smoothDeltaTime);
                break;
            case INGAME_ITEM_CATEGORY.ScoreItem:
                if (life > 1f)
                {
                    updateLogic = MoveToPlayer;
                }
                break;
        }

        // Falling below the camera's lower z limit despawns the item before any pickup check.
        if (pos.z < Global.UtilFunction.CameraMinZ)
        {
            DespawnItem();
            return;
        }

        if (playerShip != null)
        {
            if (!Global.PlayerInfo.GameInfo.CanTakeItems)
                return;

            Vector2 shipTarget = new Vector2(playerShip.transform.position.x , playerShip.transform.position.z);
            Vector2 ownPos = new Vector2(transform.position.x , transform.position.z);

            if ((shipTarget - ownPos).magnitude < magneticRange)
            {
                updateLogic = MoveToPlayer;
            }            
        }
    }

    void MoveToPlayer()
    {
        // With no player found, the item falls back to simulatePhysics, which searches again on
        // later frames.
        if(playerShip == null)
        {
            playerShip = GameObject.FindGameObjectWithTag("Player");
            if(playerShip == null)
            {
                updateLogic = simulatePhysics;
                return;
            }
        }

        Vector3 targetVector = playerShip.transform.position - transform.position;

        float magnitude = targetVector.magnitude;

        targetVector.Normalize();

        // The step is capped at the remaining distance so the item never overshoots: at 1500 per
        // second and a 0.02 s frame it moves 30 units, or less when closer.
        float moveLength = Mathf.Min(magneticSpeed * Time.smoothDeltaTime, magnitude);
        gameObject.transform.position += moveLength * targetVector;

        // This uses the 3D distance from before this frame's step, so an item that reaches the
        // player during this frame is taken on the next one.
        if (magnitude < 10f)
        {
            TakeItem(playerShip);
        }
    }

    void bounceItem()
    {
        if (playerShip == null)
        {
            playerShip = GameObject.FindGameObjectWithTag("Player");
        }

        magneticRange = Global.PlayerInfo.GameInfo.MagneticRange;


        // Only the direction of curVelocity matters here: the item moves at a fixed 300 units per
        // second, with no friction or gravity.
        Vector3 tForce = new Vector3(curVelocity.x * direction, 0, curVelocity.y);

        tForce.Normalize();

        Vector3 curPos = gameObject.transform.position;

        gameObject.transform.position = curPos + tForce * 300 * Time.smoothDeltaTime;
        

        Vector3 pos = gameObject.transform.position;
        if (pos.x < bound.min.x + 40)
        {
            pos.x = bound.min.x + 40;
            curVelocity.x = -curVelocity.x;
        }
        else if (pos.x > bound.max.x - 40)
        {
            pos.x = bound.max.x - 40;
            curVelocity.x = -curVelocity.x;
        }

        // Unlike simulatePhysics, z is also clamped 40 units inside the world bounds, so the item
        // bounces off all four edges.
        if (pos.z < bound.min.z + 40)
        {
            pos.z = bound.min.z + 40;
            curVelocity.y = -curVelocity.y;
        }
        else if (pos.z > bound.max.z - 40)
        {
            pos.z = bound.max.z - 40;
            curVelocity.y = -curVelocity.y;
        }

        gameObject.transform.position = pos;

        switch (IngameItemData.Category)
        {
            case INGAME_ITEM_CATEGORY.Core:
                gameObject.transform.RotateAroundLocal(Vector3.forward, rotateSpeed * Time.smoothDeltaTime);
                break;
            case INGAME_ITEM_CATEGORY.ScoreItem:
                if (life > 1f)
                {
                    updateLogic = MoveToPlayer;
                }
                break;
        }

        if (pos.z < Global.UtilFunction.CameraMinZ)
        {
            DespawnItem();
            return;
        }

        if (playerShip != null)
        {
            if (!Global.PlayerInfo.GameInfo.CanTakeItems)
                return;

            Vector2 shipTarget = new Vector2(playerShip.transform.position.x , playerShip.transform.position.z);
            Vector2 ownPos = new Vector2(transform.position.x , transform.position.z);

            if ((shipTarget - ownPos).magnitude < magneticRange)
            {
                updateLogic = MoveToPlayer;
            }            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            TakeItem(other.gameObject);
        }
    }
    
    void TakeItem(GameObject player)
    {
        // An unknown category throws before the effect, the OnTakeItem callback and the despawn
        // run, so the item stays in play.
        switch (IngameItemData.Category)
        {
            case INGAME_ITEM_CATEGORY.Core:
                TakeCore(player);
                break;
            case INGAME_ITEM_CATEGORY.SuperShot:
                AttachSupershotBuff(player);
                break;
            case INGAME_ITEM_CATEGORY.DoubleCore:
                AttachDoubleCoreBuff(player);
                break;
            case INGAME_ITEM_CATEGORY.DoubleScore:
                AttachDoubleScoreBuff(player);
                break;
            case INGAME_ITEM_CATEGORY.Shield:
                AttachShieldBuff(player);
                break;
            case INGAME_ITEM_CATEGORY.BPCharger:
                ChargeBp(player);
                break;
            case INGAME_ITEM_CATEGORY.CallBombard:
                CallBombard(player);
                break;
            case INGAME_ITEM_CATEGORY.LifeUp:
                RecoveryHp(player);
                break;
            case INGAME_ITEM_CATEGORY.PowerUp:
                PowerUp(player);
                break;
            case INGAME_ITEM_CATEGORY.ScoreItem:
                ScoreUp();
                break;
            default:
                throw new Exception(string.Format("Not implement: New Item({0})", IngameItemData.Category));
        }

        //Take Effect
        GameObject takeFx = Global.PrefabMgr.ParticleSpawn(this.itemTakeFx.transform);
        takeFx.transform.position = transform.position;
        takeFx.transform.rotation = Quaternion.identity;

        if (Global.PlayerInfo.GameInfo.OnTakeItem != null)
        {
            Global.PlayerInfo.GameInfo.OnTakeItem();
        }

        DespawnItem();

        QSoundMgr.Get.Play(soundClipObj , false);
    }

    void AttachSupershotBuff(GameObject target)
    {   
        // BuffTime and the ship's SuperShotTime are added and then scaled by 0.001: 5000 and 2000
        // give a duration of 7.
        float time = (IngameItemData.BuffTime + Global.PlayerInfo.GameInfo.CurrentMainShip.Ability.Detail.SuperShotTime) * 0.001f;

        BuffInfo bi = BuffInfo.AddBuff(target, BuffInfo.Buff_Type.SuperShot);
        // If the returned buff already has a longer duration, that duration is kept.
        bi.duration = Mathf.Max(bi.duration, time);

        Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.SuperShotTextEffect.transform, 
            gameObject.transform.position,
            Quaternion.identity);
    }

    void PowerUp(GameObject target)
    {   
        // BroadcastMessage reaches OnPowerUp handlers on the target and on all its children.
        target.BroadcastMessage("OnPowerUp");

        Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.PowerUpTextEffect.transform,
                        gameObject.transform.position,
                        Quaternion.identity);

        var playerControl = GameObject.Find("PlayerControlMgr").GetComponent<PlayerControlMgr>();

        playerControl.ChangeMainShip(true);
    }

    void ChargeBp(GameObject target)
    {
        PlayerBombInfo bombInfo = target.GetComponent<PlayerBombInfo>();

        // Multiplying before dividing keeps integer precision: a maximum of 90 and PercentValue 25
        // give 2250 / 100 = 22, with the fraction dropped.
        int increaseBp = bombInfo.maxBombPoint * IngameItemData.PercentValue / 100;

        bombInfo.Increase(increaseBp);

        Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.BombChargeTextEffect.transform,
                        gameObject.transform.position,
                        Quaternion.identity);
        
        MakeItemText("ChargeBp");
    }

    void CallBombard(GameObject target)
    {
        target.SendMessage("OnAirBombing");

        if (Global.PrefabMgr.Preloader.CallBombardTextEffect)
            Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.Preloader.CallBombardTextEffect.transform,
                gameObject.transform.position,
                Quaternion.identity);
        
        MakeItemText("CallBombard");
    }
    
    void RecoveryHp(GameObject target)
    {
        DamageInfo shipDamage = target.GetComponent<DamageInfo>();

        // Hp is added only when the target has a DamageInfo; the text effect spawns either way.
        if(shipDamage)
            shipDamage.CurrentHp += IngameItemData.IntValue;

        Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.HPRecoveryTextEffect.transform,
                        gameObject.transform.position,
                        Quaternion.identity);
    }

    void ScoreUp()
    {
        Global.PlayerInfo.GameInfo.CurrentScore += IngameItemData.IntValue;
    }
    
    void AttachDoubleCoreBuff(GameObject target)
    {
        BuffInfo bi = BuffInfo.AddBuff(target, BuffInfo.Buff_Type.DoubleCore);

        bi.duration = Mathf.Max(bi.duration, IngameItemData.BuffTime * 0.001f);
        // PercentValue is in percent, so 100 becomes a factor of 1.0, and the max keeps a larger
        // existing factor.
        bi.percentage = Math.Max(bi.percentage, IngameItemData.PercentValue * 0.01f);

        Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.DoubleCoreTextEffect.transform, 
            gameObject.transform.position,
            Quaternion.identity);
        MakeItemText("Double Core");
    }

    void AttachDoubleScoreBuff(GameObject target)
    {
        BuffInfo bi = BuffInfo.AddBuff(target, BuffInfo.Buff_Type.DoubleScore);

        bi.duration = Mathf.Max(bi.duration, IngameItemData.BuffTime * 0.001f);
        bi.percentage = Math.Max(bi.percentage, IngameItemData.PercentValue * 0.01f);
        
        Debug.Log(string.Format("Attach DoubleScore:{0}", bi.duration));

        if (Global.PrefabMgr.preloader.DoubleScoreTextEffect)
            Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.preloader.DoubleScoreTextEffect.transform, 
                gameObject.transform.position,
                Quaternion.identity);
        
        MakeItemText("Double Score");
    }

    void AttachShieldBuff(GameObject target)
    {
        BuffInfo bi = BuffInfo.AddBuff(target, BuffInfo.Buff_Type.ItemShield);

        bi.duration = Mathf.Max(bi.duration, IngameItemData.BuffTime * 0.001f);

        if (Global.PrefabMgr.Preloader.ShieldTextEffect)
            Global.PrefabMgr.ParticleSpawn(Global.PrefabMgr.Preloader.ShieldTextEffect.transform,
                gameObject.transform.position,
                Quaternion.identity);
        
        MakeItemText("shield");
    }

    void TakeCore(GameObject target)
    {
        if (IngameItemData == null)
            return;

        int addScore = IngameItemData.IntValue;

        // With the DoubleCore buff, an IntValue of 5 adds 10 cores.
        if (BuffInfo.HasBuff(target, BuffInfo.Buff_Type.DoubleCore))
            addScore *= 2;

        Global.PlayerInfo.GameInfo.TakeCore += addScore;
        
        MakeItemText(addScore + " core");
    }

    void DespawnItem()
    {   
        Global.PrefabMgr.EnemyDespawn(gameObject);
    }

    void MakeItemText(string text)
    {
    }
    
    void BounceItem()
    {
        // Switches the per-frame logic to bounceItem, which keeps the item inside all four world
        // edges until it homes on the player or is despawned.
        updateLogic = bounceItem;
    }
}
