using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The particle effects of the game by eEffectType, each spawned from the prefab its Description
/// names, out of one pool per prefab. An effect with a recycle time goes back to the pool after
/// it; one without is kept (one per type) until RecycleEffect.
/// </summary>
public class EffectControl : SingletonOnAwake<EffectControl>
{
    private const POOL_TYPE CUR_POOL_TYPE = POOL_TYPE.Skill;

    /// <summary>
    /// Seconds an effect plays: the effects are made one second long.
    /// </summary>
    public const float EFFECT_LAST_TIME = 1.0f;

    private SpawnPool mPool;
    private Dictionary<eEffectType, PrefabPool> mEffectPoolDic = new Dictionary<eEffectType, PrefabPool>();
    private Dictionary<eEffectType, Transform> mDelayRecycleEffect = new Dictionary<eEffectType, Transform>();
    private Dictionary<Transform, Coroutine> mRecycleCoroutines = new Dictionary<Transform, Coroutine>();

    public override void Awake()
    {
        base.Awake();
        mPool = PoolUtil.GetPoolByPoolType(CUR_POOL_TYPE);
    }

    public static string GetEffectPath(eEffectType kType)
    {
        FieldInfo kField = typeof(eEffectType).GetField(kType.ToString());
        if (kField == null)
        {
            return string.Empty;
        }
        DescriptionAttribute[] arrDescriptions = (DescriptionAttribute[])kField.GetCustomAttributes(typeof(DescriptionAttribute), false);
        return arrDescriptions.Length > 0 ? arrDescriptions[0].Description : string.Empty;
    }

    /// <summary>
    /// Without a recycle time, the effect already out for this type is moved here and returned.
    /// </summary>
    public Transform CreateEffect(eEffectType kType, Transform parent = null, float recycleTime = 0, Vector3 localOffset = default(Vector3), Quaternion localRotation = default(Quaternion))
    {
        Transform effectTrans = null;
        if (recycleTime <= 0 && mDelayRecycleEffect.TryGetValue(kType, out effectTrans))
        {
            effectTrans.localPosition = localOffset;
            effectTrans.localRotation = localRotation.Equals(default(Quaternion)) ? Quaternion.identity : localRotation;
            return effectTrans;
        }
        return IgnoreExitCreateEffect(kType, parent, recycleTime, localOffset, localRotation, null);
    }

    /// <summary>
    /// Always spawns a new effect under parent at localOffset. After recycleTime (if above 0) it
    /// goes back to the pool and kOnRecycle runs. Returns null when the type has no prefab.
    /// </summary>
    public Transform IgnoreExitCreateEffect(eEffectType kType, Transform parent = null, float recycleTime = 0, Vector3 localOffset = default(Vector3), Quaternion localRotation = default(Quaternion), Action kOnRecycle = null)
    {
        PrefabPool kPrefabPool = GetPrefabPool(kType);
        if (kPrefabPool == null)
        {
            return null;
        }
        Vector3 pos = parent == null ? localOffset : parent.TransformPoint(localOffset);
        Transform resultTrans = mPool.Spawn(kPrefabPool.prefab, pos, Quaternion.identity, true, true);
        resultTrans.parent = parent;
        if (parent != null)
        {
            NGUITools.SetLayer(resultTrans.gameObject, parent.gameObject.layer);
        }
        resultTrans.localPosition = localOffset;
        resultTrans.localRotation = localRotation.Equals(default(Quaternion)) ? Quaternion.identity : localRotation;
        resultTrans.localScale = Vector3.one;

        if (recycleTime > 0)
        {
            mRecycleCoroutines[resultTrans] = StartCoroutine(DespawnAfter(kType, resultTrans, recycleTime, kOnRecycle));
        }
        else if (!mDelayRecycleEffect.ContainsKey(kType))
        {
            mDelayRecycleEffect.Add(kType, resultTrans);
        }
        return resultTrans;
    }

    PrefabPool GetPrefabPool(eEffectType kType)
    {
        PrefabPool kPrefabPool = null;
        if (mEffectPoolDic.TryGetValue(kType, out kPrefabPool))
        {
            return kPrefabPool;
        }
        GameObject kPrefab = Resources.Load(GetEffectPath(kType)) as GameObject;
        if (kPrefab == null)
        {
            Debug.LogError("加载特效失败，路径错误 effect = " + kType);
            return null;
        }
        kPrefabPool = PoolUtil.InsertPool(mPool, kPrefab.transform, 1);
        mEffectPoolDic.Add(kType, kPrefabPool);
        return kPrefabPool;
    }

    IEnumerator DespawnAfter(eEffectType kType, Transform trans, float waitTime, Action kOnRecycle)
    {
        yield return new WaitForSeconds(waitTime);
        mRecycleCoroutines.Remove(trans);
        DespawnEffect(kType, trans);
        if (kOnRecycle != null)
        {
            kOnRecycle();
        }
    }

    public float GetEffectLastTime(eEffectType kType)
    {
        return EFFECT_LAST_TIME;
    }

    public void PlayEffect(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        ParticleSystem[] arrParticles = trans.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < arrParticles.Length; i++)
        {
            arrParticles[i].Play();
        }
    }

    public void DespawnEffect(eEffectType kType, Transform trans)
    {
        PrefabPool kPrefabPool = null;
        if (trans == null || !mEffectPoolDic.TryGetValue(kType, out kPrefabPool))
        {
            return;
        }
        Coroutine kCoroutine = null;
        if (mRecycleCoroutines.TryGetValue(trans, out kCoroutine))
        {
            StopCoroutine(kCoroutine);
            mRecycleCoroutines.Remove(trans);
        }
        Transform kKept = null;
        if (mDelayRecycleEffect.TryGetValue(kType, out kKept) && kKept == trans)
        {
            mDelayRecycleEffect.Remove(kType);
        }
        ParticleSystem[] arrParticles = trans.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < arrParticles.Length; i++)
        {
            arrParticles[i].Stop();
            arrParticles[i].Clear();
        }
        mPool.Despawn(trans, kPrefabPool);
        trans.parent = mPool.transform;
    }

    /// <summary>
    /// Sends back the effect kept for the type by a CreateEffect without recycle time.
    /// </summary>
    public void RecycleEffect(eEffectType kType)
    {
        Transform effectTrans = null;
        if (mDelayRecycleEffect.TryGetValue(kType, out effectTrans))
        {
            DespawnEffect(kType, effectTrans);
        }
    }
}
