using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the road data (RoadData prefabs under ROAD_DATA_PATH) and keeps a pool for every prefab
/// the road spawns: track pieces and what lies on them, made on first use of each path. Picks the
/// next random road data for the run's distance by the data's probability.
/// </summary>
public class RoadPreLoader : PreLoadBase
{
    const string ROAD_DATA_PATH = "Prefabs/RoadRoot/RoadData";

    const string ASSET_PATH_PREFIX = "Assets/Resources/";
    const string ASSET_PATH_EXTENSION = ".prefab";

    private static RoadPreLoader instance;

    private Dictionary<string, RoadData> m_dicRoadData = new Dictionary<string, RoadData>();
    private Dictionary<string, PrefabPool> m_dicPrefabPool = new Dictionary<string, PrefabPool>();

    public static RoadPreLoader Instance
    {
        get { return instance; }
    }

    public override IEnumerator LoadData()
    {
        instance = this;
        m_dProgress = 0;
        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData);
        kPool.transform.parent = transform;

        RoadData[] arrRoadData = Resources.LoadAll<RoadData>(ROAD_DATA_PATH);
        for (int i = 0; i < arrRoadData.Length; i++)
        {
            m_strProgressingTips = "正在加载路段:" + arrRoadData[i].name;
            AddRoadData(arrRoadData[i]);
            m_dProgress = (float)(i + 1) / arrRoadData.Length;
            yield return null;
        }
        m_dProgress = 1;
    }

    /// <summary>
    /// Keeps the road data by its name and pools the pieces and items its roads name.
    /// </summary>
    public void AddRoadData(RoadData kRoadData)
    {
        m_dicRoadData[kRoadData.name] = kRoadData;
        if (kRoadData.roads == null)
        {
            return;
        }
        for (int i = 0; i < kRoadData.roads.Count; i++)
        {
            Road kRoad = kRoadData.roads[i];
            GetPrefabPoolByPath(FilterGenerateItemPath(kRoad.module));
            for (int j = 0; kRoad.items != null && j < kRoad.items.Count; j++)
            {
                GetPrefabPoolByPath(FilterGenerateItemPath(kRoad.items[j].module));
            }
        }
    }

    public RoadData GetRoadDataByName(string strName)
    {
        RoadData kRoadData = null;
        if (!m_dicRoadData.TryGetValue(strName, out kRoadData))
        {
            Debug.LogError("找不到路段数据：" + strName);
        }
        return kRoadData;
    }

    /// <summary>
    /// The road data of that type, in load order.
    /// </summary>
    public List<RoadData> GetRoadDatasByType(Road_Base_Type kType)
    {
        List<RoadData> kList = new List<RoadData>();
        foreach (RoadData kRoadData in m_dicRoadData.Values)
        {
            if (kRoadData.m_kBaseType == kType)
            {
                kList.Add(kRoadData);
            }
        }
        return kList;
    }

    /// <summary>
    /// A random normal road data that may come at dDistance (between its least and, if set, most
    /// distance) and is not in kExceptList, drawn by its probability; null when none fits.
    /// </summary>
    public RoadData GetRandomRoadData(float dDistance, List<string> kExceptList)
    {
        List<RoadDataRandom> kList = new List<RoadDataRandom>();
        foreach (RoadData kRoadData in m_dicRoadData.Values)
        {
            if (kRoadData.m_kBaseType != Road_Base_Type.NormalRoad || kRoadData.m_dProbability <= 0)
            {
                continue;
            }
            if (kRoadData.m_dSpawnAtLeastDistance > dDistance
                || (kRoadData.m_dSpawnMaxDistance > 0 && kRoadData.m_dSpawnMaxDistance < dDistance))
            {
                continue;
            }
            if (kExceptList != null && kExceptList.Contains(kRoadData.name))
            {
                continue;
            }
            RoadDataRandom kRandom = new RoadDataRandom();
            kRandom.Weight = kRoadData.m_dProbability;
            kRandom.m_kRoadData = kRoadData;
            kList.Add(kRandom);
        }
        if (kList.Count == 0)
        {
            return null;
        }
        return RandomUtil.GetOneRandomItem(kList).m_kRoadData;
    }

    /// <summary>
    /// Road data written in the editor may name a prefab by its asset path
    /// (Assets/Resources/....prefab): the path Resources.Load takes is cut out of it.
    /// </summary>
    public string FilterGenerateItemPath(string strPath)
    {
        if (string.IsNullOrEmpty(strPath))
        {
            return strPath;
        }
        if (strPath.StartsWith(ASSET_PATH_PREFIX))
        {
            strPath = strPath.Substring(ASSET_PATH_PREFIX.Length);
        }
        if (strPath.EndsWith(ASSET_PATH_EXTENSION))
        {
            strPath = strPath.Substring(0, strPath.Length - ASSET_PATH_EXTENSION.Length);
        }
        return strPath;
    }

    /// <summary>
    /// The pool of the prefab at strPath, made (with one copy) on first use; null when there is no
    /// such prefab.
    /// </summary>
    public PrefabPool GetPrefabPoolByPath(string strPath)
    {
        if (string.IsNullOrEmpty(strPath))
        {
            return null;
        }
        PrefabPool kPrefabPool = null;
        if (m_dicPrefabPool.TryGetValue(strPath, out kPrefabPool))
        {
            return kPrefabPool;
        }
        GameObject kPrefab = Resources.Load(strPath) as GameObject;
        if (kPrefab == null)
        {
            return null;
        }
        kPrefabPool = PoolUtil.InsertPool(PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData), kPrefab.transform, 1);
        m_dicPrefabPool.Add(strPath, kPrefabPool);
        return kPrefabPool;
    }
}
