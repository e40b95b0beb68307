/*
 * Static helper that picks the next road layout, prepares its item list, and spawns and despawns
 * road objects through the RoadData spawn pool. GetNextRoadData tries, in order: a pending boss
 * road, the queued guide roads of a new game, a silver-box road at set distances, and finally a
 * random road by distance. Reset must run before a run to clear the queue, the counters and the
 * guide list. GenerateItem and DespawnRoadPoolItem keep the RoadPoolItem parent-child tree in step
 * with the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoadPackage
{
	/// <summary>
	/// Prefab path put in place of the module of any road flagged m_bHideRoad.
	/// </summary>
	public const string EMPTY_ROAD = "Prefabs/RoadRoot/Road/Empty_Road";	//隐藏路段的路段名字

	//---------------------------------------------------------------

	static private Queue<Road> mRoadQueue = new Queue<Road>();
	static private Dictionary<string, int> m_DicSkinName2Length = new Dictionary<string, int>();
	/// <summary>
	/// Compared against m_dSpawnAtLeastDistance in FilterDistance. Reset sets it back to zero.
	/// </summary>
	static private float m_dAddiveRoadLength = 0;		//skin segment updating counter
    static private Road_Skin_Type mNextSkinType;
    static private List<RoadData> mGuideSkinRoadDatas = new List<RoadData>();

	//---------------------------------------------------------------

	public static float DISTANCE_2_END_BOSS = 1000;

    /// <summary>
    /// Index passed to GetSilverBoxGenerateDistance. Each silver-box road returned advances it by
    /// one, and Reset sets it back to 0.
    /// </summary>
    static uint iGenerateSilverBoxIndex = 0;	//生成宝箱时的计数器

    /// <summary>
    /// Resets this instance.
    /// </summary>
    public static void Reset()
	{
		mRoadQueue.Clear();
		m_dAddiveRoadLength = 0;
        iGenerateSilverBoxIndex = 0;
        // A new player's run begins on the guide road.
        mGuideSkinRoadDatas.Clear();
        // The guide list is cleared first, so a game that is not new gets no guide roads. For a
        // new game, the guide roads are queued in the order the preloader returns them and taken
        // one per call from the front.
        if (NewGuideSaveData.IsNewGame)
        {
            mGuideSkinRoadDatas.AddRange(RoadPreLoader.Instance.GetRoadDatasByType(Road_Base_Type.GuideRoad));
        }
    }

    /// <summary>
    /// 获得下一个路段
    /// </summary>
    /// <returns>The next road.</returns>
    /// <param name="dCurrentZ">Current z.</param>
    /// <param name="list">List.</param>
    public static RoadDataStruct GetNextRoadData(float dCurrentZ, List<string> list)
    {
		//当前这段路段是BOSS挑战的最后一段路段
		string sBossRoadData = BossRoadController.GetNextRoadDataName();
		// A boss road takes precedence over everything, guide roads included. It is returned
		// without the hide, mutex and mirror processing.
		if (!string.IsNullOrEmpty(sBossRoadData)) {
			return new RoadDataStruct(RoadPreLoader.Instance.GetRoadDataByName(sBossRoadData));
		}

		if (mGuideSkinRoadDatas.Count > 0)
		{
			RoadData kGuideRoadData = mGuideSkinRoadDatas[0];
			mGuideSkinRoadDatas.RemoveAt(0);
			return GetRoadDataStructByRoadData(kGuideRoadData);
		}

        // Z falls as the run goes on, so this test fires once the current z reaches the next
        // threshold. For example, with index 0, any z at or below -500 yields one silver-box road
        // and moves the threshold to -1275. Only one box is returned per call, so a large jump in
        // z is caught up over several calls.
        if (dCurrentZ <= GetSilverBoxGenerateDistance(iGenerateSilverBoxIndex))
        {
            iGenerateSilverBoxIndex++;
            // Like the boss road, this skips GetRoadDataStructByRoadData.
            return new RoadDataStruct(RoadPreLoader.Instance.GetRoadDataByName("SilverBoxRoad"));
        }

        // --- 以上情况下都不能得到随机的路段

		float dDistanceZ = Mathf.Abs (dCurrentZ);
        RoadData kRandomRoadData = RoadPreLoader.Instance.GetRandomRoadData(dDistanceZ, list);

        if (kRandomRoadData == null)
        {
            Debug.LogError("找不到路段了： " + dCurrentZ);

            // Retries with an empty list in place of the caller's list.
            kRandomRoadData = RoadPreLoader.Instance.GetRandomRoadData(dDistanceZ, new List<string>());
        }

        return GetRoadDataStructByRoadData(kRandomRoadData);
    }


    /// <summary>
    /// 获取宝箱生成的距离
    /// </summary>
    /// <returns>The silver box generate distance.</returns>
    /// <param name="index">Index.</param>
    static private int GetSilverBoxGenerateDistance(uint index)
    {
        // The first four boxes use fixed thresholds, then one comes every 1800 units. Index 4
        // gives -4000 - 1800 = -5800 and index 5 gives -7600. Index 3 gives -4000 from either
        // branch.
        switch (index)
        {
            case 0:
                return -500;
            case 1:
                return -1275;
            case 2:
                return -2400;
            case 3:
                return -4000;
        }

        return -4000 - (int)(index - 3) * 1800;
    }

	//---------------------------------------------------------------

    /// <summary>
    /// Gets the road data struct by road data.
    /// roadData-->RoadDataStruct
    /// </summary>
    /// <returns>The road data struct by road data.</returns>
    /// <param name="kRandomRoadData">Random road data.</param>
    public static RoadDataStruct GetRoadDataStructByRoadData(RoadData kRandomRoadData)
	{
		RoadDataStruct kRoadDataStruct = new RoadDataStruct (kRandomRoadData);
		//筛选需要 “隐藏路段” 的路段
		//筛选需要 “互斥道具” 的路段
		//镜像翻转时会用到.

		//筛选隐藏路段
		{
            int iRoadCount;
            Road kCurrentRoad;

            for (iRoadCount = 0; iRoadCount < kRoadDataStruct.roads.Count; iRoadCount++)
            {
                kCurrentRoad = kRoadDataStruct.roads[iRoadCount];
				// Only the module path changes here. The items of a hidden road are still filtered
				// and mirrored below.
				if (kCurrentRoad.m_bHideRoad) // 空路段
                {
					kCurrentRoad.module = EMPTY_ROAD;
                }
            }
		}

		// A null mutex list is only logged. The loop below then skips mutex filtering.
		if (kRoadDataStruct.mMutexList == null) {
			Debug.LogError("RoadDataStruct.mMutexList == null : " + kRoadDataStruct.name);
		}
			// 可能有多组互斥道具
		List<int> kNoGenerateItemList = new List<int> ();

		if (kRoadDataStruct.mMutexList != null && kRoadDataStruct.mMutexList.Count > 0) {
			for (int i = 0; i < kRoadDataStruct.mMutexList.Count; ++i) {
				int iMutexValue = kRoadDataStruct.mMutexList[i];

				List<int> kTempList = new List<int>();
				// 找出互斥组中使用到的道具
				for (int j = 1; j < 32; j++) {
					int iMirrorType = Mathf.RoundToInt(Mathf.Pow(2, j-1));

					if ((iMutexValue & iMirrorType) > 0) {
						kTempList.Add(iMirrorType);
					}
				}
				// 在互斥组中随机选择一个非互斥道具
				int iRandomIndex = UnityEngine.Random.Range(0, kTempList.Count);
				for (int j = 0; j < kTempList.Count; ++j) {
					if (j != iRandomIndex) {
						kNoGenerateItemList.Add(kTempList[j]);
					}
				}
			}
		}

		// 记录每条路径对应的镜像值
		Dictionary<int, int> kRecordDict = new Dictionary<int, int> ();

		for (int i = 0; i < kRoadDataStruct.roads.Count; ++i) {
			Road kCurRoad = kRoadDataStruct.roads[i];
			List<Item> kItemList = new List<Item> ();
			for (int j = 0; j < kCurRoad.items.Count; ++j) {
				int iMirrorIndex = kCurRoad.items[j].mMirrorIndex;
				// 这个道具是被筛选掉的，不添加
				if (kNoGenerateItemList.Contains(iMirrorIndex)) {
					continue;
				}

				// 镜面翻转需要保证一个模块中的一个组内的正负状态是一样的，所以要记录正负状态保证下一次拿到结果是一致的
				int iMirrorValue = 1;
				// Index 0 means no group and is never mirrored. Any other index draws -1 or +1
				// once per call and reuses it, so every item that shares an index flips the same
				// way across all roads of this struct.
				if (iMirrorIndex != 0) {
					if (kRecordDict.ContainsKey(iMirrorIndex)) {
						iMirrorValue = kRecordDict[iMirrorIndex];
					} else {
						// Range(0, 2) returns 0 or 1, which maps to -1 or 1.
						iMirrorValue = UnityEngine.Random.Range(0, 2) * 2 - 1;
						kRecordDict.Add(iMirrorIndex, iMirrorValue);
					}
				}

				Vector3 kRandomPos = kCurRoad.items[j].position;
				kRandomPos.x = kRandomPos.x * iMirrorValue; // 是否进行镜像翻转
				kCurRoad.items[j].position = kRandomPos;

				kItemList.Add(kCurRoad.items[j]);
			}
			// Replaces the road's list with the items that survived. The item objects themselves
			// were changed in place above.
			kCurRoad.items = kItemList;
		}


		return kRoadDataStruct;
    }


    /// <summary>
    /// 筛选出满足最小生成距离的路段
    /// </summary>
    /// <returns>The distance.</returns>
    /// <param name="list">List.</param>
    static private List<RoadData> FilterDistance(List<RoadData> list)
    {
        List<RoadData> kTipList = new List<RoadData>();

        for (int i = 0; i < list.Count; i++)
        {
            // Keeps only the roads whose minimum spawn distance the accumulated length has
            // reached.
            if (list[i].m_dSpawnAtLeastDistance <= m_dAddiveRoadLength)
            {
                kTipList.Add(list[i]);
            }
        }

        return kTipList;
    }

	/// <summary>
	/// 生成指定路段
	/// </summary>
	/// <returns>The one road.</returns>
	/// <param name="roadPath">Road path.</param>
	public static TrackpieceDefinedData PackageOneRoad(string roadPath) {
		// Returns null and logs an error when the prefab cannot be spawned or is not a
		// TrackpieceDefinedData.
		TrackpieceDefinedData kTrackpieceDefined = GenerateItem<TrackpieceDefinedData> (roadPath);
		Transform kTransform = kTrackpieceDefined != null ? kTrackpieceDefined.transform : null;
		if(kTransform == null)
		{
			Debug.LogError("找不到路段模型：" + roadPath);
			return null;
		}

		kTransform.gameObject.SetActive(true);
		kTransform.localScale = Vector3.one;

		return kTrackpieceDefined;
	}

	public static T GenerateItem<T>(string prefabPath, TrackPiece kTrackPiece = null, RoadPoolItem kParent = null)
		where T : RoadPoolItem {
		// The filtered path is the one used for the pool lookup and in the error messages.
		prefabPath = RoadPreLoader.Instance.FilterGenerateItemPath (prefabPath);
		PrefabPool kPrefabPool = RoadPreLoader.Instance.GetPrefabPoolByPath (prefabPath);
		SpawnPool kSpawnPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData);
		Transform kTransform = null;
		if (kPrefabPool != null) {
			kTransform = kSpawnPool.Spawn(kPrefabPool.prefab);
			kTransform.transform.localScale = Vector3.one;
			RoadPoolItem kRoadPoolItem = kTransform.GetComponent<RoadPoolItem>();
			if (kRoadPoolItem != null) {
				// The pool is stored so DespawnRoadPoolItem can return the object to the same
				// pool. OnSpawnRoadPoolItem then records kTrackPiece and registers the object with
				// kParent.
				kRoadPoolItem.m_kPrefabPool = kPrefabPool;
				kRoadPoolItem.OnSpawnRoadPoolItem (kTrackPiece, kParent);
				return kRoadPoolItem as T;
			}
			else {
				Debug.LogError("Generate出来的对象都必须继承于RoadPoolItem" + prefabPath);
				return null;
			}
		} else {
			Debug.LogError("不存在预制：" + prefabPath);
			return null;
		}
	}

	/// <summary>
	/// 回收指定的路段
	/// </summary>
	/// <param name="kRoadPoolItem">Road pool item.</param>
	public static void DespawnRoadPoolItem(RoadPoolItem kRoadPoolItem)
	{
		if (kRoadPoolItem != null) {
			// Children are despawned depth first. Each child's OnDespawnRoadPoolItem removes it
			// from this list, and the loop relies on that removal to end while it keeps taking
			// index 0.
			while (kRoadPoolItem.Children.Count > 0) {
				DespawnRoadPoolItem(kRoadPoolItem.Children[0]);
			}
			kRoadPoolItem.OnDespawnRoadPoolItem();
			SpawnPool kSpawnPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData);
			Transform kTransform = kRoadPoolItem.transform;
			kSpawnPool.Despawn(kTransform, kRoadPoolItem.m_kPrefabPool, true, true);
			// After the despawn, the transform is moved back under the pool's own transform.
			kTransform.parent = kSpawnPool.transform;
		}
	}

	/// <summary>
	/// Resets the pool.
	/// </summary>
	public static void ResetPool()
	{
		// 想将所有的 (一种预制) 大于 maxRetainCount的部分移除掉
		// PrefabPool 的 ClearExcessPrefab()可以完成队伍中所有的预制
		// 获取到包含很多PrefabPool的SpawnPool
		SpawnPool kSpawnPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData);
		// Trims each prefab's pool down to its retained count, then forces a full garbage
		// collection, which can stall a frame.
		int iPrefabTypeCount = kSpawnPool._perPrefabPoolOptions.Count;
		for (int i = 0; i < iPrefabTypeCount; ++i) {
			kSpawnPool._perPrefabPoolOptions[i].ClearExcessPrefab();
		}

		System.GC.Collect();
	}
}
