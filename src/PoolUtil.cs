using UnityEngine;
public class PoolUtil
{
	/// <summary>
	/// Returns the pool registered under the name of kType, creating and registering it when missing, so
	/// callers never receive null for an unknown name.
	/// </summary>
	public static SpawnPool GetPoolByPoolType(POOL_TYPE kType)
	{
		SpawnPool spawnPoolByPoolCount = null;
		if (!PoolManager.Pools.TryGetValue(kType.ToString(), out spawnPoolByPoolCount))
		{
			spawnPoolByPoolCount = PoolManager.Pools.Create(kType.ToString());
		}
		
		return spawnPoolByPoolCount;	
	}
	
	
	/// <summary>
	/// 插入池生成预制。
	/// 
	/// </summary>
	/// <returns>The pool.</returns>
	/// <param name="pool">池子</param>
	/// <param name="tran">节点.</param>
	/// <param name="preloadAmount">Preload amount. 预生成数量</param>
	public static PrefabPool InsertPool(SpawnPool pool , Transform tran ,int preloadAmount=1){
		PrefabPool prefabPool = new PrefabPool(tran);
		prefabPool.preloadAmount = preloadAmount;
		// Added to the per-prefab options before creation, so the pool keeps this prefab's
		// settings alongside its other prefab pools.
		pool._perPrefabPoolOptions.Add(prefabPool);
		pool.CreatePrefabPool(prefabPool, string.Empty);
		return prefabPool;
	}
	
	
}
