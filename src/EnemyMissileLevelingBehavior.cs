/*
 * Enemy missile whose straight-line heading can be aimed at a point offset beside, ahead of or
 * behind the player instead of at the player. Its Start does nothing, so the heading comes only
 * from AfterSpawned(dir); Update then moves along targetDir and despawns the missile off-camera.
 * On player contact it passes its own DamageInfo to the player's DamageInfo.OnDamage, then spawns
 * the hit particle and despawns.
 */
using UnityEngine;

public class EnemyMissileLevelingBehavior : EnemyMissileBehavior
{
    void Start() {}

    new void Update()
    {
        transform.position += targetDir * curSpeed * Time.smoothDeltaTime;

        if (!Global.UtilFunction.ContainsCamera(transform.position, 40f))
        {
            Global.PrefabMgr.Despawn(gameObject);
        }
    }

    /// <summary>
    /// A dir of 0 keeps the plain aim at the player; any other value replaces the heading through
    /// TargetSetDistance, but only when a player exists.
    /// </summary>
    public void AfterSpawned(float dir)
    {
        curSpeed = missileSpeed;

        if (Global.Variables<int>()["FastBulletCommander"] != 0)
            curSpeed += curSpeed * Global.Variables<float>()["FastBullet"];

        GameObject target = GameObject.FindGameObjectWithTag("Player");

        if (target == null)
        {
            targetPos = -Vector3.forward;
            targetDir = targetPos.normalized;
        }
        else
        {
            targetPos = target.transform.position - gameObject.transform.position;
            targetDir = targetPos.normalized;
        }

        if(dir != 0 && target != null)
            TargetSetDistance(dir, target);

    }

    void TargetSetDistance(float dir, GameObject target)
    {
        // Offsets double only when dir is exactly -1 or 1; a value such as -0.5 or 2 keeps the
        // scale at 1.
        int offsetScale = 1;
        if (dir == -1 || dir == 1)
            offsetScale = 2;

        Vector3 firstTargetPos = new Vector3();
        Vector3 missilePos = gameObject.transform.position;
        Vector3 targetPlayerPos = target.transform.position;

        float playeroffx = 0;
        float playeroffy = 0;


        // playeroffx and playeroffy hold the absolute x and z distances between missile and
        // player; height is ignored.
        if (missilePos.x < targetPlayerPos.x)
        {
            playeroffx = targetPlayerPos.x - missilePos.x;
        }
        else
        {
            playeroffx = missilePos.x - targetPlayerPos.x;
        }


        if (missilePos.z < targetPlayerPos.z)
        {
            playeroffy = targetPlayerPos.z - missilePos.z;
        }
        else
        {
            playeroffy = missilePos.z - targetPlayerPos.z;
        }
        
        // More than 300 away in z, the aim point moves sideways by 200 times the scale, left for
        // negative dir and right otherwise. Example: missile at (0,0,500), player at the origin,
        // dir -1 gives scale 2 and aim point (-400,0,0).
        if (playeroffy > 300)
        {
            if (dir < 0) {
                firstTargetPos = new Vector3(target.transform.position.x - 200 * offsetScale, target.transform.position.y,
                                             target.transform.position.z);
            }
            else {
                firstTargetPos = new Vector3(target.transform.position.x + 200 * offsetScale, target.transform.position.y,
                                             target.transform.position.z);
            }
        }
        else
        {
            // Within 300 in z, a player closer than 100 on both axes, or 100 or more away in x,
            // gets an aim point shifted 75 times the scale along z (plus for negative dir, minus
            // otherwise); close in x but not in z gets a sideways shift of the same size.
            if (playeroffx < 100)
            {
                if ((playeroffy < 100) && (playeroffx < 100))
                {
                    if (dir < 0)
                        firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z + 75 * offsetScale);
                    else
                        firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 75 * offsetScale);
                }
                else
                {
                    if (dir < 0)
                        firstTargetPos = new Vector3(target.transform.position.x - 75 * offsetScale, target.transform.position.y, target.transform.position.z);
                    else
                        firstTargetPos = new Vector3(target.transform.position.x + 75 * offsetScale, target.transform.position.y, target.transform.position.z);
                }

            }
            else
            {
                if (dir < 0)
                    firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z + 75 * offsetScale);
                else
                    firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 75 * offsetScale);

            }
        }
          

        // The heading runs from the missile's current position to the offset point; in the example
        // above it is (-400,0,-500) normalized.
        targetPos = firstTargetPos - gameObject.transform.position;
        targetDir = targetPos.normalized;
    }

    void OnTriggerEnter(Collider other)
    {
        ProcessDamage(other);
    }

    void OnTriggerStay(Collider other)
    {
        ProcessDamage(other);
    }

    private void ProcessDamage(Collider other)
    {
        DamageInfo damageScript = other.GetComponent<DamageInfo>();

        if (other.gameObject.CompareTag("Player"))
        {
            hitPoint = other.gameObject.transform;
            
            // The missile's own DamageInfo describes the hit dealt to the player.
            DamageInfo damageInfo = GetComponent<DamageInfo>();
            damageScript.OnDamage(damageInfo);
            

            DestroyGameObject();
        }
    }

    private void DestroyGameObject()
    {
        if (destructParticle != null)
        {
            var particle = Global.PrefabMgr.ParticleSpawn(destructParticle.transform);
            particle.transform.position = hitPoint.position;
            particle.transform.rotation = hitPoint.rotation;
        }

        Global.PrefabMgr.Despawn(gameObject);
    }
}
