// Plain stand-in for the PoolManager object pool: the pool "Prefabs" spawns copies of prefabs and reuses despawned ones.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	/// <summary>
	/// Only this one fixed pool exists; the real PoolManager fills Pools from the SpawnPool
	/// components in the scene.
	/// </summary>
	public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool> { { "Prefabs", new SpawnPool() } };
}

public class SpawnPool
{
	readonly List<Transform> spawned = new List<Transform>();
	readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

	public Transform Spawn(Transform prefab) { return Spawn(prefab, prefab.position, prefab.rotation); }

	public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
	{
		Transform inst = null;
		foreach (KeyValuePair<Transform, Transform> p in prefabOf)
			if (p.Value == prefab && p.Key != null && !spawned.Contains(p.Key)) { inst = p.Key; break; }
		if (inst == null)
		{
			inst = ((GameObject)Object.Instantiate(prefab.gameObject)).transform;
			prefabOf[inst] = prefab;
		}
		inst.position = pos;
		inst.rotation = rot;
		spawned.Add(inst);
		inst.gameObject.SetActive(true);
		inst.gameObject.BroadcastMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
		return inst;
	}

	public bool IsSpawned(Transform inst) { return inst != null && spawned.Contains(inst); }

	public void Despawn(Transform inst)
	{
		if (!spawned.Remove(inst)) return;
		inst.gameObject.BroadcastMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
		inst.gameObject.SetActive(false);
	}
}
