// Stand-in for the pool plug-in's SpawnPool: a component holding one PrefabPool per prefab, that
// hands out pooled copies (Spawn) and takes them back (Despawn). The copies wait inactive under
// the pool's own transform. The two flags of Spawn and Despawn are those the game's copy of the
// plug-in added: whether the copy is switched on (off) and whether it is put under the pool;
// every caller passes true or leaves them out.
using System.Collections.Generic;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
    public string poolName;

    /// <summary>
    /// The prefab pools the game keeps for this pool (it adds each one before CreatePrefabPool,
    /// and trims them all through this list).
    /// </summary>
    public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

    private readonly List<PrefabPool> m_arrPrefabPools = new List<PrefabPool>();

    /// <summary>
    /// Makes prefabPool one of this pool's and preloads its copies. instanceName names the copies
    /// (empty: after the prefab).
    /// </summary>
    public void CreatePrefabPool(PrefabPool prefabPool, string instanceName = "")
    {
        if (GetPrefabPool(prefabPool.prefab) != null)
        {
            Debug.LogWarning("SpawnPool " + poolName + ": prefab " + prefabPool.prefab.name + " already has a pool");
            return;
        }
        prefabPool.spawnPool = this;
        prefabPool.instanceName = string.IsNullOrEmpty(instanceName) ? prefabPool.prefab.name : instanceName;
        m_arrPrefabPools.Add(prefabPool);
        prefabPool.PreloadInstances();
    }

    public Transform Spawn(Transform prefab)
    {
        return Spawn(prefab, Vector3.zero, Quaternion.identity, true, true);
    }

    public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, bool bActive = true, bool bUnderPool = true)
    {
        PrefabPool prefabPool = GetPrefabPool(prefab);
        if (prefabPool == null)
        {
            prefabPool = new PrefabPool(prefab);
            CreatePrefabPool(prefabPool);
        }
        Transform instance = prefabPool.SpawnInstance();
        if (bUnderPool)
        {
            instance.parent = transform;
        }
        instance.position = pos;
        instance.rotation = rot;
        if (bActive)
        {
            instance.gameObject.SetActive(true);
        }
        return instance;
    }

    public void Despawn(Transform instance, PrefabPool prefabPool, bool bDeactive = true, bool bUnderPool = true)
    {
        // As PoolManager does, the instance goes back to the prefab pool that spawned it.
        if (!prefabPool.DespawnInstance(instance) && !m_arrPrefabPools.Exists(p => p != prefabPool && p.DespawnInstance(instance)))
        {
            Debug.LogError("SpawnPool " + poolName + ": " + instance.name + " was not spawned from prefab pool " + prefabPool.instanceName);
            return;
        }
        if (bDeactive)
        {
            instance.gameObject.SetActive(false);
        }
        if (bUnderPool)
        {
            instance.parent = transform;
        }
    }

    private PrefabPool GetPrefabPool(Transform prefab)
    {
        for (int i = 0; i < m_arrPrefabPools.Count; i++)
        {
            if (m_arrPrefabPools[i].prefab == prefab)
            {
                return m_arrPrefabPools[i];
            }
        }
        return null;
    }

    void OnDestroy()
    {
        PoolManager.Pools.Remove(this);
    }
}
