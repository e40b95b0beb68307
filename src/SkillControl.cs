/*
 * Spawns and recycles effect prefabs through a single spawn pool, keyed by their resource path. On
 * first use of a path, the prefab is loaded from Resources and given its own prefab pool. Effects
 * created with a recycle time return to the pool through a timed coroutine tracked per instance,
 * so an early DespawnSkill can cancel it. Effects created without one are remembered per path and
 * reused by CreateEffect until RecycleEffect or Reset returns them. Last play times are recorded
 * for timed effects and cleared on despawn.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class SkillControl : ISingleton<SkillControl>
{
    private const POOL_TYPE CUR_POOL_TYPE = POOL_TYPE.Skill;

    private SpawnPool mPool;
    /// <summary>
    /// Holds one untimed instance per path, reused by CreateEffect and returned by RecycleEffect or
    /// Reset.
    /// </summary>
    private Dictionary<string, Transform> mDelayRecycleEffcet = new Dictionary<string, Transform>();
    /// <summary>
    /// Holds the pending timed-recycle coroutines for each spawned instance, so a manual despawn
    /// can stop the timer.
    /// </summary>
    private Dictionary<Transform, Coroutine> CoroutineDic = new Dictionary<Transform, Coroutine>();

    private Dictionary<string, float> mEffectDuration = new Dictionary<string, float>();
    public Dictionary<string, float> mEffectLastPlayTime = new Dictionary<string, float>();
    private Dictionary<string, PrefabPool> mEffectPoolDic = new Dictionary<string, PrefabPool>();

    void Awake()
    {
        this.mPool = PoolUtil.GetPoolByPoolType(CUR_POOL_TYPE);
        this.Reset();
    }

    //___________________________________________特效系统___________________________________________
    //清空
    public void Reset()
    {
        // Every persistent instance is despawned before the map is cleared; DespawnSkill does not
        // modify this map while it is being iterated.
        foreach (string key in this.mDelayRecycleEffcet.Keys)
        {
            DespawnSkill(key,this.mDelayRecycleEffcet[key]);
        }
        this.mDelayRecycleEffcet.Clear();
        this.ResetPool();
    }

    private void ResetEffect(Transform trans)
    {
        ParticleSystem[] ParticleArray = trans.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0, count = ParticleArray.Length; i < count; i++)
        {
            // Stopping and clearing the children too makes a reused instance start with no
            // leftover particles.
            ParticleArray[i].Stop(true);
            ParticleArray[i].Clear(true);
        }
    }

    public Transform GetEfffectTrans(string path)
    {
        Transform effectTran = null;

        if (!this.mDelayRecycleEffcet.TryGetValue(path, out effectTran))
        {
            Debug.LogError("不存在特效 effect = " + path);
        }
        return effectTran;
    }

    public Transform IgnoreExitCreateEffect(string path, Transform parent = null, float recycleTime = 0, Vector3 localOffset = new Vector3(),
           Quaternion localRotation = new Quaternion())
    {
        localOffset = localOffset == Vector3.zero ? new Vector3() : localOffset;
        // Without a parent, the offset is used as a world position; with one, it is converted from
        // the parent's local space.
        Vector3 pos = parent == null ? localOffset : parent.TransformPoint(localOffset);
        Transform resultTrans;
        if (!mEffectPoolDic.ContainsKey(path))
        {
            // The prefab pool is cached under the original path, while Resources.Load needs the
            // path without its ".prefab" extension.
            string realPath = path.Replace(".prefab", string.Empty);
            var tempObj = Resources.Load(realPath);
            if (tempObj != null)
            {
                GameObject tempObject = tempObj as GameObject;
                if (tempObject == null)
                {
                    Debug.LogError("wrong effect item : " + path);
                }
                this.mEffectPoolDic.Add(path, InsertPool(this.mPool, tempObject));
            }
            else
            {
                Debug.LogError("加载特效失败，路径错误 path = " + path);
            }
        }
        resultTrans = this.mPool.Spawn(this.mEffectPoolDic[path].prefab, pos, Quaternion.identity, true, true);
        resultTrans.parent = parent;
        if (parent != null)
        {
            NGUITools.SetLayer(resultTrans.gameObject, parent.gameObject.layer);
        }
        // default(Quaternion) is all zeros rather than identity, so an omitted rotation argument
        // is replaced by identity.
        resultTrans.localRotation = localRotation.Equals(default(Quaternion)) ? Quaternion.identity : localRotation; ;
        resultTrans.localScale = Vector3.one;

        if (recycleTime > 0)
        {
            if (mEffectLastPlayTime != null)
            {
                if (mEffectLastPlayTime.ContainsKey(path))
                {
                    mEffectLastPlayTime[path] = Time.time;
                }
                else
                {
                    mEffectLastPlayTime.Add(path, Time.time);
                }
            }
            Coroutine cor = StartCoroutine(DespawnSkill(path, resultTrans, recycleTime));
            // Registration lets DespawnSkill stop this timer if the instance is returned early,
            // for example by a bullet reaching its range.
            CoroutineDic.Add(resultTrans, cor);
        }
        else if (!this.mDelayRecycleEffcet.ContainsKey(path))
        {
            // Only the first untimed instance per path is tracked; later ones spawned for that
            // path through this method are not.
            this.mDelayRecycleEffcet.Add(path, resultTrans);
        }
        return resultTrans;
    }

    public Transform CreateEffect(string path, Transform parent = null, float recycleTime = 0, Vector3 localOffset = new Vector3(),
            Quaternion localRotation = new Quaternion())
    {
        Transform effectTrans = null;

        // A positive recycleTime always spawns a fresh instance. Otherwise an existing persistent
        // one is moved to the new offset and rotation, and the parent argument is ignored.
        if (recycleTime <= 0 && this.mDelayRecycleEffcet.TryGetValue(path, out effectTrans))
        {
            effectTrans.localPosition = localOffset == Vector3.zero ? new Vector3() : localOffset;
            effectTrans.localRotation = localRotation.Equals(default(Quaternion)) ? Quaternion.identity : localRotation;
            return effectTrans;
        }
        else
        {
            return IgnoreExitCreateEffect(path, parent, recycleTime, localOffset, localRotation);
        }
    }

    /// <summary>
    /// 回收特效
    /// </summary>
    private IEnumerator DespawnSkill(string path, Transform trans, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        DespawnSkill(path, trans);
    }

    public float GetEffectLastPlayTime(string path)
    {
        if (mEffectLastPlayTime.ContainsKey(path))
            return mEffectLastPlayTime[path];
        else
        {
            // Zero means the effect was never played or has already been returned.
            return 0.0f;
        }
    }

    public void DespawnSkill(string path, Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        if (CoroutineDic.ContainsKey(trans))
        {
            StopCoroutine(CoroutineDic[trans]);
            CoroutineDic.Remove(trans);
        }

        ResetEffect(trans);
        // The path must already have a prefab pool, which exists once the effect has been created
        // through this class.
        this.mPool.Despawn(trans, this.mEffectPoolDic[path]);
        // This detaches the returned instance from the parent it was spawned under.
        trans.parent = this.mPool.transform;
        if (mEffectLastPlayTime.ContainsKey(path))
        {
            mEffectLastPlayTime.Remove(path);
        }
    }

    /// <summary>
    /// 手动回收特效
    /// </summary>
    public void RecycleEffect(string path)
    {
        Transform effectTrans = null;
        if (this.mDelayRecycleEffcet.TryGetValue(path, out effectTrans))
        {
            DespawnSkill(path, effectTrans);
            this.mDelayRecycleEffcet.Remove(path);
        }
        else
        {
            Debug.LogError("不存在特效 effect = " + path);
        }
    }

    //生成对象池
    private PrefabPool InsertPool(SpawnPool pool, GameObject obj)
    {
        PrefabPool prefabPool = new PrefabPool(obj.transform);
        prefabPool.preloadAmount = 1;
        prefabPool.limitAmount = 1;
        pool._perPrefabPoolOptions.Add(prefabPool);
        pool.CreatePrefabPool(prefabPool);
        return prefabPool;
    }
    //清除多余的资源，GC一下确保资源释放干净
    public void ResetPool()
    {
        for (int i = 0, count = this.mPool._perPrefabPoolOptions.Count; i < count; i++)
        {
            this.mPool._perPrefabPoolOptions[i].ClearExcessPrefab();
        }
        System.GC.Collect();
    }

    public float GetEffectLastTime(string path)
    {
        if (null != mEffectDuration && mEffectDuration.ContainsKey(path))
        {
            return mEffectDuration[path];
        }
        // Durations default to 1 second for any path without a stored value.
        return 1.0f;
    }
}
