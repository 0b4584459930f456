/*
 * Handles hit and death messages for a regular enemy whose effects depend on hitParticleType.
 * OnDamaged spawns a throttled hit particle and sound at the hit point, flashes every target
 * renderer through _DamagedTime and charges the player's bomb gauge. OnHitDestroy runs
 * DestroyShip, which picks a destruction particle by type, triggers rewards and plays one of two
 * sounds. Outside stream mode DestroyShip also records the kill for the sweep and quick-shot
 * checks. It then raises OnEnemyDestroyed, despawns the object and increments ShootingDown, which
 * drives the combo.
 */
using UnityEngine;
[AddComponentMenu("Game/Damage/EnemyDamageHandler")]
public class EnemyDamageHandler : MonoBehaviour
{
	// 데미지를 입었을때 영향을 받는 메쉬들.
    public Renderer[] targetRenderers;
	/// <summary>
	/// Hit particle cooldown in seconds, drained in Update and set to 0.05 whenever a particle
	/// spawns.
	/// </summary>
	private float latestHitTime;
	
	public enum Hit_Particle_Type
	{
		Rider,
		RocketRider,
		Mine,
		Rocket,
		Crack
	}
	
	public Hit_Particle_Type hitParticleType = Hit_Particle_Type.Rider;
	
	/// <summary>
	/// Rider and Rocket have their own prefabs. RocketRider, Mine and Crack all fall through to the
	/// rocket-rider particle.
	/// </summary>
	private GameObject HitParticlePrefab 
	{
		get 
		{ 
			if( hitParticleType == Hit_Particle_Type.Rider )
			{
               return Global.PrefabMgr.preloader.RiderHitParticle; 
			}
			else
			{
				if( hitParticleType == Hit_Particle_Type.Rocket )
				{
					return Global.PrefabMgr.preloader.RocketMissileParticle;
				}
				else
				{
					return Global.PrefabMgr.preloader.RocketRiderHitParticle;					
				}
			}
		}
	}

    // Use this for initialization
	void Start() 
	{
		// An empty inspector array means every Renderer on this object and its children flashes on
		// hit.
		if(targetRenderers.Length == 0)
		{
			targetRenderers = GetComponentsInChildren<Renderer>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		latestHitTime = Mathf.Max(0.0f, latestHitTime - Time.smoothDeltaTime);
	}

    /// <summary>
    /// 피해를 입은 경우에 대하여 처리한다.
    /// </summary>
    void OnDamaged(DamageInfo.DamageResult damageResult)
    {
        // The 0.05 s cooldown allows at most about 20 hit particles and sounds per second for this
        // enemy, while the flash and bomb charge still run on every hit.
        if (null != HitParticlePrefab && latestHitTime <= 0.0f)
        {
			const float interval = 0.05f;
			latestHitTime = interval;		//custom value
						
            Vector3 pos = damageResult.hitPosition;

            GameObject particle = Global.PrefabMgr.ParticleSpawn(HitParticlePrefab.transform);
			// Placed at the hit point's x and z, at a fixed height of 5.
			particle.transform.position = new Vector3(pos.x, 5.0f, pos.z);
            QSoundMgr.Get.Play("Sound/Sound/BossHit_Obj");
        }
		
		//라이더 같은 경우에 타격을 입었다는 것을 표시하기 위하여 색이 잠깐 변하도록 설정함. 개별 오브젝트 하나씩에 적용된다.
		if(0 < targetRenderers.Length)
		{
			foreach (Renderer renderer in targetRenderers) 
			{
				renderer.material.SetFloat("_DamagedTime", Time.timeSinceLevelLoad);
			}
		}

        // Bomb charge uses the hit's bpChargeRate whoever the attacker is.
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");

        if (playerObj != null)
        {
            PlayerBombInfo playerBombInfo = playerObj.GetComponent<PlayerBombInfo>();
            playerBombInfo.IncreaseBp(damageResult.bpChargeRate);
        }
    }

    void OnHitDestroy()
    {
        DestroyShip();
    }
	
	//적을 파괴한다.
	protected void DestroyShip()
    {
		if (gameObject == null)
            return;

        Transform tr = gameObject.GetComponent<Transform>();
		GameObject particle = Global.PrefabMgr.preloader.EnemyDestructParticle;
		
		// Mine and Crack use their own destruction prefab, and the other types keep the generic
		// one.
		if(hitParticleType == Hit_Particle_Type.Mine)
		{
			particle = Global.PrefabMgr.preloader.MineDestructionEffect;
		}
		else if( hitParticleType == Hit_Particle_Type.Crack )
		{
			particle = Global.PrefabMgr.preloader.CrackBulletDestroyParticle;
		}
		
        if (particle != null)
        {
            GameObject go = Global.PrefabMgr.ParticleSpawn(particle.transform);
            go.transform.position = tr.position;
            go.transform.rotation = tr.rotation;
			
        }
        
        // Rewards depend only on some destruction prefab having been found.
        if (null != particle)
        {
            gameObject.BroadcastMessage("MakeRewards", tr.position, SendMessageOptions.DontRequireReceiver);
        }
		
		// The integer Random.Range excludes its upper bound, so 0 and 1 each pick one of the two
		// sounds about half the time.
		if(Random.Range(0, 2) == 0)	QSoundMgr.Get.Play("Sound/Sound/SlaveDamage_Obj");
		else	QSoundMgr.Get.Play("Sound/Sound/SlaveDamage2_Obj");

        EnemyBaseBehavior enemyComp = gameObject.GetComponent<EnemyBaseBehavior>();
        // Kills are recorded only outside stream mode and only for objects with EnemyBaseBehavior.
        // Such objects must then also carry EnemyInfo for the score lookup.
        if (enemyComp != null && 
            Global.PlayerInfo.GameInfo.IsStreamMode == false)
        {
            //적 격추 스위프 탈곡기에 격추한 적의 정보를 추가한다.
            int enemyScore = gameObject.GetComponent<EnemyInfo>().EnemyAbility.Score;
            int enemyId = enemyComp.GetEnemySpawnID();
            int enemyMaxCount = enemyComp.GetEnemyMaxCount();
            
            SpawnEnemyMgr.Get.SweepMgr.AddEnemySweepItem(enemyId, enemyMaxCount, enemyComp.transform.position, enemyScore);
            
            //업적을 위하여 QuickShot Time을 얻는다.
            float quickShotTime = enemyComp.GetQuickShotTime();
            float appearTime = enemyComp.GetAppearTime();
            // A quick-shot time of zero skips the check.
            if(quickShotTime != 0)
            {
                SpawnEnemyMgr.Get.CheckQuickShot(quickShotTime , appearTime);
            }
        }

        if (Global.PlayerInfo.GameInfo.OnEnemyDestroyed != null)
        {
            Global.PlayerInfo.GameInfo.OnEnemyDestroyed(gameObject);
        }
		
		// After the despawn, ShootingDown is incremented; its setter raises Combo and MaxCombo for
		// every nonzero value.
		Global.PrefabMgr.Despawn(gameObject);
		Global.PlayerInfo.GameInfo.ShootingDown++;
    }
}
