using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The preloaders, the road and the skills keep their copies in pools made through PoolUtil:
    /// preloaded copies wait inactive, Spawn hands them out, Despawn takes them back, and
    /// ClearExcessPrefab trims the waiting ones.
    /// </summary>
    public class PoolTests
    {
        [Fact]
        public void PoolUtilPreloadsSpawnsReusesAndTrims()
        {
            SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData);
            Assert.Same(pool, PoolUtil.GetPoolByPoolType(POOL_TYPE.RoadData));
            GameObject prefab = new GameObject("PoolTestsCoin");
            PrefabPool prefabPool = PoolUtil.InsertPool(pool, prefab.transform, 2);
            Assert.Contains(prefabPool, pool._perPrefabPoolOptions);
            Transform first = pool.transform.Find("PoolTestsCoin001");
            Assert.False(first.gameObject.activeSelf);
            Assert.NotNull(pool.transform.Find("PoolTestsCoin002"));

            Transform a = pool.Spawn(prefabPool.prefab);
            Transform b = pool.Spawn(prefabPool.prefab);
            Transform c = pool.Spawn(prefabPool.prefab);
            Assert.Same(first, a);
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf && c.gameObject.activeSelf);
            Assert.Equal("PoolTestsCoin003", c.name);
            Assert.Same(pool.transform, c.parent);

            a.parent = null;
            pool.Despawn(a, prefabPool, true, true);
            Assert.False(a.gameObject.activeSelf);
            Assert.Same(pool.transform, a.parent);
            Assert.Same(a, pool.Spawn(prefabPool.prefab));

            pool.Despawn(a, prefabPool);
            pool.Despawn(b, prefabPool);
            prefabPool.limitAmount = 1;
            prefabPool.ClearExcessPrefab();
            Engine.Frame();
            Assert.True(b == null);
            Assert.Same(a, pool.Spawn(prefabPool.prefab));
        }
    }
}
