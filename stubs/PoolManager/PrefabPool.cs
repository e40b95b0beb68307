// Stand-in for the pool plug-in's PrefabPool: the copies of one prefab in a SpawnPool, those
// handed out and those waiting (inactive) to be handed out again.
using System.Collections.Generic;
using UnityEngine;

public class PrefabPool
{
    public Transform prefab;

    /// <summary>
    /// How many copies are made when the prefab pool is created.
    /// </summary>
    public int preloadAmount = 1;

    /// <summary>
    /// How many waiting copies ClearExcessPrefab keeps; the rest are destroyed.
    /// </summary>
    public int limitAmount = 100;

    internal SpawnPool spawnPool;
    internal string instanceName;

    private readonly List<Transform> m_arrSpawned = new List<Transform>();
    private readonly List<Transform> m_arrDespawned = new List<Transform>();
    private int m_iTotalCount;

    public PrefabPool(Transform prefab)
    {
        this.prefab = prefab;
    }

    /// <summary>
    /// Destroys the waiting copies beyond limitAmount (the game calls it when it resets a pool).
    /// </summary>
    public void ClearExcessPrefab()
    {
        m_arrDespawned.RemoveAll(t => t == null);
        while (m_arrDespawned.Count > Mathf.Max(limitAmount, 0))
        {
            Transform instance = m_arrDespawned[m_arrDespawned.Count - 1];
            m_arrDespawned.RemoveAt(m_arrDespawned.Count - 1);
            Object.Destroy(instance.gameObject);
        }
    }

    internal void PreloadInstances()
    {
        while (m_iTotalCount < preloadAmount)
        {
            Transform instance = NewInstance();
            instance.gameObject.SetActive(false);
            instance.parent = spawnPool.transform;
            m_arrDespawned.Add(instance);
        }
    }

    internal Transform SpawnInstance()
    {
        Transform instance = null;
        while (instance == null && m_arrDespawned.Count > 0)
        {
            // A waiting copy may have been destroyed with its parent; it is dropped.
            instance = m_arrDespawned[0];
            m_arrDespawned.RemoveAt(0);
        }
        if (instance == null)
        {
            instance = NewInstance();
        }
        m_arrSpawned.Add(instance);
        return instance;
    }

    internal bool DespawnInstance(Transform instance)
    {
        if (!m_arrSpawned.Remove(instance))
        {
            return false;
        }
        m_arrDespawned.Add(instance);
        return true;
    }

    private Transform NewInstance()
    {
        Transform instance = Object.Instantiate(prefab);
        m_iTotalCount++;
        instance.name = instanceName + m_iTotalCount.ToString("000");
        return instance;
    }
}
