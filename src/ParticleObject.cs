/*
 * Put by QPrefabMgr.ParticleSpawn on every spawned particle: the particle goes back to the prefab
 * manager lifeTime seconds after it was spawned.
 */
using UnityEngine;

public class ParticleObject : MonoBehaviour
{
    public float lifeTime = 3f;
    private float leftTime;

    void OnEnable()
    {
        leftTime = lifeTime;
    }

    void Update()
    {
        leftTime -= Time.deltaTime;
        if (leftTime <= 0)
        {
            Global.PrefabMgr.Despawn(gameObject);
        }
    }
}
