/*
 * Reacts to hits on one boss part and to its destruction, through the OnDamaged and OnHitDestroy
 * messages. Each hit may spawn a hit particle near the attacker, limited by a short cooldown. Each
 * hit also writes the hit time into the renderer's shader, sends ApplyDamage back to the same
 * object with a rescaled copy of player damage, and charges the player's bomb gauge. On
 * destruction the part spawns a burst, attaches a damaged effect, notifies its parents by name and
 * deactivates itself. ChangeDestroyEffect can later swap that attached effect for smokeEffect in
 * the same place.
 */
using UnityEngine;

[AddComponentMenu("Game/Damage/BossPartDamageHandler")]
public class BossPartDamageHandler : MonoBehaviour
{
    /// <summary>
    /// Optional child named Attach. When it exists, the damaged effect is parented here instead of
    /// to the first skinned bone.
    /// </summary>
    private Transform attachPos;
	/// <summary>
	/// Optional child named Effect, used as the spawn point of the destruction burst.
	/// </summary>
	private Transform effectPos;
    /// <summary>
    /// Kept so ChangeDestroyEffect can despawn it. It stays null when no BossPartsDamaged prefab
    /// was preloaded.
    /// </summary>
    private GameObject attachEffect;
    public GameObject smokeEffect;
	
	/// <summary>
	/// Seconds left before another hit particle may spawn. Update counts it down to zero and
	/// OnDamaged resets it to 0.1.
	/// </summary>
	private float latestHitTime = 0f;
	private GameObject parent;
	public bool dropItem;
	
	void Start()
	{
	   // FindChild returns null when no such child exists, and both users of these fields fall
	   // back in that case.
	   attachPos = transform.FindChild("Attach");
       effectPos = transform.FindChild("Effect");
	}

    void Update()
    {
        // Clamped at zero so the <= 0 test in OnDamaged opens once the cooldown runs out; a 0.1
        // cooldown drains in about six frames at 60 fps.
        latestHitTime = Mathf.Max(0.0f, latestHitTime - Time.smoothDeltaTime);
    }

	private GameObject HitParticlePrefab 
	{
		get { return Global.PrefabMgr.preloader.BossHitParticle; }
	}

	void OnDamaged(DamageInfo.DamageResult damageResult)
	{
		// Only the particle is throttled. With the 0.1 s cooldown, hits 0.03 s apart spawn a
		// particle only for the first, yet every later step still runs for each hit.
		if (null != HitParticlePrefab && latestHitTime <= 0.0f)
        {
			const float interval = 0.1f;
			latestHitTime = interval;		//custom value
			
            Vector3 attackerPos = damageResult.attacker.transform.position;
            GameObject particle = Global.PrefabMgr.ParticleSpawn(HitParticlePrefab.transform);
            // Uses the attacker's x and z rather than the part's, at a fixed height of 5.
            particle.transform.position = new Vector3(attackerPos.x, 5.0f, attackerPos.z);
        }
		
		if (null != renderer)
		{
			// Writes the level time of this hit into the _DamagedTime shader property. Reading
			// renderer.material gives this object its own material instance.
			renderer.material.SetFloat("_DamagedTime", Time.timeSinceLevelLoad);
		}
		
		// Only hits from a Player-tagged attacker are forwarded. The forwarded damage treats
		// BossAddDamage as a percentage, e.g. 200 × 15 × 0.01 sends 30 to ApplyDamage.
		if (damageResult.attacker.tag == "Player")
		{
			DamageInfo.DamageResult dmgResult = new DamageInfo.DamageResult
			{
				attacker = damageResult.attacker,
				damage = damageResult.damage * Global.PlayerInfo.GameInfo.CurrentMainShip.Detail.BossAddDamage * 0.01f
			};
			gameObject.SendMessage("ApplyDamage", dmgResult);
		}

        // Bomb points rise by the hit's bpChargeRate on every hit from any attacker, as long as a
        // Player-tagged object exists.
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
        if (playerObj != null)
        {
            PlayerBombInfo playerBombInfo = playerObj.GetComponent<PlayerBombInfo>();
            playerBombInfo.IncreaseBp(damageResult.bpChargeRate);
        }
    }

    void OnHitDestroy(GameObject attacker)
    {
        // Stops a second run once the part has been deactivated at the end of this method.
        if (gameObject.active == false)
            return;

        Debug.Log("OnHitDestroy Part");
        Transform tr = gameObject.GetComponent<Transform>();
		
        GameObject particle = Global.PrefabMgr.preloader.EnemyDestructParticle;
        if (null != particle)
        {
            GameObject go = Global.PrefabMgr.ParticleSpawn(particle.transform);
			// Falls back to the part's own transform when there is no Effect child.
			if(null == effectPos) 
			{
	            go.transform.position = tr.position;
	            go.transform.rotation = tr.rotation;	
			}
			else
			{
				go.transform.position = effectPos.position;
				go.transform.rotation = effectPos.rotation;	
			}
        }
		
		// Attach destroy effect to gameObject
		GameObject attachEffectPrefab = Global.PrefabMgr.preloader.BossPartsDamaged;	
		if(null != attachEffectPrefab)
		{
			// First spawned under the part at its position. It is then moved to Attach, or else to
			// the first bone of a SkinnedMeshRenderer. With neither, it stays under the part with
			// identity rotation.
			attachEffect = Global.PrefabMgr.Spawn(attachEffectPrefab.transform);
			attachEffect.transform.parent = gameObject.transform;
			attachEffect.transform.position = tr.position;
			attachEffect.transform.rotation = Quaternion.identity;	
			if(null != attachPos)
			{
				attachEffect.transform.parent = attachPos;
				attachEffect.transform.position = attachPos.position;
				attachEffect.transform.rotation = attachPos.rotation;
			}
			else
			{
				SkinnedMeshRenderer rendererr = GetComponent<SkinnedMeshRenderer>();
				if(rendererr)
				{
					Transform boneTransform = rendererr.bones[0];
					attachEffect.transform.parent = boneTransform;
					attachEffect.transform.position = boneTransform.position;
				}	
			}
		}

        // Rewards are broadcast at the part's position only when dropItem is set and a destruction
        // particle prefab exists.
        if (dropItem == true)
        {
            if (null != particle)
            {
                gameObject.BroadcastMessage("MakeRewards", tr.position, SendMessageOptions.DontRequireReceiver);
            }
        }
		
		QSoundMgr.Get.Play("Sound/Sound/BossPartsHit_Obj");
		
		//이 파츠가 파괴된 것을 상위 오브젝트에 알린다.
		gameObject.SendMessageUpwards("OnPartDestroyed", gameObject.name, SendMessageOptions.DontRequireReceiver);
        // Deactivation comes last so the broadcast and the upward message run first, and so a
        // repeat call hits the guard at the top.
        gameObject.active = false;
    }

    public void ChangeDestroyEffect()
    {
        // Does nothing until OnHitDestroy has spawned the attached effect.
        if (null == attachEffect)
            return;

        // Parent, position and rotation are captured before despawning so the smoke takes the
        // effect's exact place.
        Transform parentTr = attachEffect.transform.parent;
        Vector3 pos = attachEffect.transform.position;
        Quaternion rot = attachEffect.transform.rotation;
        Global.PrefabMgr.EnemyDespawn(attachEffect);

        if (null != smokeEffect)
        {
            GameObject go = Global.PrefabMgr.ParticleSpawn(smokeEffect.transform);
            if (null != go)
            {
                go.transform.parent = parentTr;
                go.transform.position = pos;
                go.transform.rotation = rot;
            }
        }
    }
}
