// Stand-in for the pool plug-in's PoolManager: the table of spawn pools by name.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

/// <summary>
/// The spawn pools by name. Create makes a pool on a new game object named after it.
/// </summary>
public class SpawnPoolsDict
{
    private readonly Dictionary<string, SpawnPool> m_dicPools = new Dictionary<string, SpawnPool>();

    public bool TryGetValue(string poolName, out SpawnPool spawnPool)
    {
        return m_dicPools.TryGetValue(poolName, out spawnPool);
    }

    public SpawnPool Create(string poolName)
    {
        GameObject owner = new GameObject(poolName + "Pool");
        SpawnPool spawnPool = owner.AddComponent<SpawnPool>();
        spawnPool.poolName = poolName;
        m_dicPools[poolName] = spawnPool;
        return spawnPool;
    }

    internal void Remove(SpawnPool spawnPool)
    {
        SpawnPool registered;
        if (spawnPool.poolName != null && m_dicPools.TryGetValue(spawnPool.poolName, out registered) && registered == spawnPool)
        {
            m_dicPools.Remove(spawnPool.poolName);
        }
    }
}
