/*
 * Loads every bullet prefab under a resources folder at startup and registers each one in the
 * shared bullet spawn pool, keyed by prefab name. Bullet instances are then spawned and recycled
 * by that name. LoadData must run first, because it sets the static instance and builds the
 * dictionary that SpawnBullet and DespawnBullet look up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BulletPreLoader : PreLoadBase
{
    const string BULLET_PREFAB_PATH = "Prefabs/Monster/MonsterBullet/";

    /// <summary>
    /// Maps a prefab name to its pool entry. It is created in LoadData, so it is null until that
    /// has run.
    /// </summary>
    Dictionary<string, PrefabPool> m_dicBulletPrefabPool;


    static BulletPreLoader instance;
    public static BulletPreLoader Instance
    {
        get
        {
            return instance;
        }
    }

    public override IEnumerator LoadData()
    {
        instance = this;

        m_dicBulletPrefabPool = new Dictionary<string, PrefabPool>();

        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Bullet);
        // Moves the bullet pool under this loader in the scene hierarchy.
        kPool.transform.parent = this.transform;

        // 所有Bullet的预设
        BaseBulletItem[] arrBullet = Resources.LoadAll<BaseBulletItem>(BULLET_PREFAB_PATH);
        for (int i = 0; i < arrBullet.Length; i++)
        {
            // 初始化 bulletitem 到对象池
           
            if (!m_dicBulletPrefabPool.ContainsKey(arrBullet[i].name))
            {
                // Each prefab is inserted with a count argument of 1. A later prefab with an
                // already used name is logged and skipped, so the first one loaded keeps the name.
                m_dicBulletPrefabPool.Add(arrBullet[i].name, PoolUtil.InsertPool(kPool, arrBullet[i].transform, 1));
            }
            else
            {
                Debug.LogError("Already added bullet: " + arrBullet[i].name);
            }
          
        }

        m_dProgress = 1;
        yield break;
    }


    public BaseBulletItem SpawnBullet(string bulletName)
    {
        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Bullet);
        PrefabPool prefabPool = null;
        if (m_dicBulletPrefabPool.TryGetValue(bulletName, out prefabPool))
        {
            Transform bullet = kPool.Spawn(prefabPool.prefab);
            // The clone is renamed to the lookup key, because DespawnBullet and the overload below
            // find the pool by the object's name.
            bullet.gameObject.name = bulletName;

            // 获得组件
            BaseBulletItem item = bullet.GetComponent<BaseBulletItem>();
            item.OnSpawn();

            return item;
        }
        else
        {
            // Unknown names are logged and return null, so callers must check the result.
            Debug.LogError("Cannot find prefabPool for : " + bulletName);
            return null;
        }
    }

    /// <summary>
    ///  重载传入 子弹类型
    /// </summary>
    /// <param name="kBullet"></param>
    /// <returns></returns>
    public BaseBulletItem SpawnBullet(BaseBulletItem kBullet)
    {
        string bulletName = kBullet.name;
        return SpawnBullet(bulletName);
    }

    public void DespawnBullet(BaseBulletItem kBullet)
    {
        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Bullet);

        string baseBulletItemName = kBullet.name;

        PrefabPool prefabPool = null;
        // A bullet whose name is not a key is left as it is: it is neither despawned nor sent
        // OnDesapwn.
        if (m_dicBulletPrefabPool.TryGetValue(baseBulletItemName, out prefabPool))
        {
            kBullet.OnDesapwn();
            kPool.Despawn(kBullet.transform, prefabPool, true, true);

        }

    }


}
