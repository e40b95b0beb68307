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
            SpawnPool pool = PoolUtil.GetPoolByPoolType("PoolTestsRoad");
            Assert.Same(pool, PoolUtil.GetPoolByPoolType("PoolTestsRoad"));
            GameObject prefab = new GameObject("Coin");
            PrefabPool prefabPool = PoolUtil.InsertPool(pool, prefab.transform, 2);
            Assert.Same(prefabPool, pool._perPrefabPoolOptions[0]);
            Assert.Equal(2, pool.transform.childCount);
            Assert.False(pool.transform.GetChild(0).gameObject.activeSelf);

            Transform a = pool.Spawn(prefabPool.prefab);
            Transform b = pool.Spawn(prefabPool.prefab);
            Transform c = pool.Spawn(prefabPool.prefab);
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf && c.gameObject.activeSelf);
            Assert.Equal(3, pool.transform.childCount);
            Assert.NotSame(a, b);
            Assert.NotSame(b, c);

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
            Assert.False(a == null);
            Assert.Same(a, pool.Spawn(prefabPool.prefab));
        }
    }
}
