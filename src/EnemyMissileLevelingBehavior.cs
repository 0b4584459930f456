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
        int a = 1;
        if (dir == -1 || dir == 1)
            a = 2;

        Vector3 firstTargetPos = new Vector3();
        Vector3 playerPos = gameObject.transform.position;
        Vector3 targetPlayerPos = target.transform.position;

        float playeroffx = 0;
        float playeroffy = 0;


        if (playerPos.x < targetPlayerPos.x)
        {
            float offx = Mathf.Abs(playerPos.x);
            playeroffx = targetPlayerPos.x - playerPos.x;
        }
        else
        {
            float offx = Mathf.Abs(targetPlayerPos.x);
            playeroffx = playerPos.x - targetPlayerPos.x;
        }


        if (playerPos.z < targetPlayerPos.z)
        {
            float offy = Mathf.Abs(playerPos.z);
            playeroffy = targetPlayerPos.z - playerPos.z;
        }
        else
        {
            float offy = Mathf.Abs(targetPlayerPos.z);
            playeroffy = playerPos.z - targetPlayerPos.z;
        }
        
        if (playeroffy > 300)
        {
            if (dir < 0) {
                firstTargetPos = new Vector3(target.transform.position.x - 200 * a, target.transform.position.y,
                                             target.transform.position.z);
            }
            else {
                firstTargetPos = new Vector3(target.transform.position.x + 200 * a, target.transform.position.y,
                                             target.transform.position.z);
            }
        }
        else
        {
            if (playeroffx < 100)
            {
                if ((playeroffy < 100) && (playeroffx < 100))
                {
                    if (dir < 0)
                        firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z + 75 * a);
                    else
                        firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 75 * a);
                }
                else
                {
                    if (dir < 0)
                        firstTargetPos = new Vector3(target.transform.position.x - 75 * a, target.transform.position.y, target.transform.position.z);
                    else
                        firstTargetPos = new Vector3(target.transform.position.x + 75 * a, target.transform.position.y, target.transform.position.z);
                }

            }
            else
            {
                if (dir < 0)
                    firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z + 75 * a);
                else
                    firstTargetPos = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z - 75 * a);

            }
        }
          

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
