/*
 * Creates and removes game objects either through the PoolManager pool named "Prefabs" or by plain
 * Instantiate and Destroy, with useObjectPool choosing the path. The constructor calls Init, so
 * that pool must exist before the manager is first built. Non-pooled copies get an OnSpawned
 * message when created and an OnDespawned message before they are destroyed, so components see the
 * same messages as pooled ones. ParticleSpawn always uses the pool and makes sure a ParticleObject
 * component is present. Every spawn path ends by activating the object it returns.
 */
using UnityEngine;

public class QPrefabMgr
{
    private SpawnPool prefabPool;
    /// <summary>
    /// Readonly and not assigned in the constructor, so it keeps its default false and the
    /// Instantiate and Destroy branches are the ones taken.
    /// </summary>
    private readonly bool useObjectPool;

    public QPrefabMgr()
    {
        Init();
    }

    private Preloader _preloader;
    public Preloader Preloader
    {
        get { return _preloader; }
        set { _preloader = value; }
    }
    public Preloader preloader
    {
        get { return Preloader; }
        set { Preloader = value; }
    }

    public void Init()
    {
        prefabPool = PoolManager.Pools["Prefabs"];
    }

    public GameObject EnemySpawn(Transform t)
    {
        return Spawn(t);
    }

    public GameObject Spawn(Transform t)
    {
        Transform new_transform;

        try
        {
            if (useObjectPool)
            {
                new_transform = prefabPool.Spawn(t);
            }
            else
            {
                new_transform = ((GameObject)GameObject.Instantiate(t.gameObject)).transform;
                new_transform.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
            }
        }
        catch (MissingReferenceException e)
        {
            // If copying the source throws MissingReferenceException, the pool spawns the object
            // instead, so the caller still gets an instance.
            new_transform = prefabPool.Spawn(t);
        }

        GameObject go = new_transform.gameObject;
        go.active = true;
        return go;
    }

    public GameObject Spawn(GameObject go, Vector3 pos, Quaternion rot)
    {
        Transform new_transform;
        try
        {
            if (useObjectPool)
            {
                new_transform = prefabPool.Spawn(go.transform, pos, rot);
            }
            else
            {
                new_transform = ((GameObject)GameObject.Instantiate(go)).transform;
                new_transform.position = pos;
                new_transform.rotation = rot;
                new_transform.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
            }
        }
        catch (MissingReferenceException e)
        {
            // This fallback spawns at the pool's default placement, so the requested position and
            // rotation are applied after it.
            new_transform = prefabPool.Spawn(go.transform);
            new_transform.position = pos;
            new_transform.rotation = rot;
        }

        GameObject spawned_gameObject = new_transform.gameObject;
        spawned_gameObject.active = true;
        return spawned_gameObject;
    }

    public GameObject ParticleSpawn(Transform t)
    {
        var go = prefabPool.Spawn(t).gameObject;
        if (go == null)
            return null;
        go.active = true;

        var particle = go.GetComponent<ParticleObject>();
        if (particle == null)
        {
            go.AddComponent<ParticleObject>();
        }

        return go;
    }

    public GameObject ParticleSpawn(Transform t, Vector3 pos, Quaternion rot)
    {
        var go = ParticleSpawn(t);
        if (go)
        {
            go.transform.position = pos;
            go.transform.rotation = rot;
        }
        return go;
    }

    public void EnemyDespawn(GameObject target)
    {
        Despawn(target);
    }

    public void Despawn(GameObject target)
    {
        if (target == null)
        {
            return;
        }

        // Only pool-spawned objects are rewound and returned to the pool; stopping and rewinding
        // the Animation makes a reused instance start its clip from the beginning.
        if (prefabPool.IsSpawned(target.transform))
        {
            var anim = target.GetComponent<Animation>();
            if (anim)
            {
                anim.Stop();
                anim.Rewind();
            }

            target.active = false;
            prefabPool.Despawn(target.transform);
        }
        else
        {
            // Objects the pool does not own are destroyed only while pooling is off; with pooling
            // on they are left in place.
            if (useObjectPool == false)
            {
                target.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
                GameObject.Destroy(target);
            }
        }
    }
}
