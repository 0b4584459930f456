/*
 * Moves an enemy missile in a straight line toward where the player stood when it was set up, and
 * removes it when it touches the player or leaves the camera's view. Start calls AfterSpawned,
 * which fixes curSpeed and targetDir; Update then only advances along that direction, and both
 * trigger handlers send player contact to DestroyGameObject.
 */
using UnityEngine;
 
public class EnemyMissileBehavior : MonoBehaviour {

    public float missileSpeed;
    public float minSpeed = 150.0f;
    public float maxSpeed = 250.0f;
    public float curSpeed;
    public Vector3 targetPos;
    public Vector3 targetDir;
    public Transform hitPoint;

    public GameObject destructParticle;

    public Vector3 LastPlayerVector;

    void Start()
    {
        AfterSpawned();
    }

    void Update()
    {
        transform.position += targetDir * curSpeed * Time.smoothDeltaTime;

        if (!Global.UtilFunction.ContainsCamera(transform.position, 40f)){
            Global.PrefabMgr.Despawn(gameObject);
        }
    }

    public virtual void AfterSpawned()
    {
        curSpeed = missileSpeed;

        // FastBullet acts as a fraction added on top: a missileSpeed of 200 with FastBullet 0.5
        // gives a curSpeed of 300.
        if (Global.Variables<int>()["FastBulletCommander"] != 0)
             curSpeed += curSpeed * Global.Variables<float>()["FastBullet"];

        GameObject target = GameObject.FindGameObjectWithTag("Player");

        if (target == null) {
            // Without a player the missile flies along negative z, (0,0,-1).
            targetPos = -Vector3.forward;
            targetDir = targetPos.normalized;
        } else {
            targetPos = target.transform.position - gameObject.transform.position;
            targetDir = targetPos.normalized;
          }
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
        if (other.gameObject.CompareTag("Player")) {
            // hitPoint has to be set before DestroyGameObject, which places and orients the
            // particle from it.
            hitPoint = other.gameObject.transform;

            DestroyGameObject();
        }
    }

    private void DestroyGameObject()
    {
        if (destructParticle != null) {
            var particle = Global.PrefabMgr.ParticleSpawn(destructParticle.transform);
            particle.transform.position = hitPoint.position;
            particle.transform.rotation = hitPoint.rotation;
        }

        Global.PrefabMgr.EnemyDespawn(gameObject);
    }
}
