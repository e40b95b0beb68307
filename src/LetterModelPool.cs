/*
 * Singleton that spawns and recycles 3D letter models from the LetterModel SpawnPool, keeping one
 * PrefabPool per letter code such as "LetterA". Codes are registered by AddLoadLetter; a lookup
 * for an unknown code first asks AssetsManager to force-load it and then looks again. CreateLetter
 * and RecycleLetter must be given the same code for a model.
 */
using System.Collections.Generic;
using UnityEngine;

public class LetterModelPool : SingletonOnAwake<LetterModelPool> {
    private const string g_LetterModelPath = "Prefabs/Letters";

    private SpawnPool mPool;

    /// <summary>
    /// Letter code to its PrefabPool, filled only by AddLoadLetter.
    /// </summary>
    private Dictionary<string, PrefabPool> mLetterModelList = new Dictionary<string, PrefabPool>();

    public override void Awake()
    {
        base.Awake();
        mPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.LetterModel);
        // Keeps the shared pool under this singleton's object.
        mPool.transform.parent = transform;
    }

    private PrefabPool GetPrefabPoolByLetterCode(string code)
    {
        // A missing code triggers ForceLoadLetterItem; if the code is still absent afterwards,
        // null is returned.
        if (mLetterModelList == null || !mLetterModelList.ContainsKey(code))
        {
            SingletonOnAwake<AssetsManager>.Instance.ForceLoadLetterItem(code);
        }

        PrefabPool pool = null;
        if (mLetterModelList != null)
        {
            mLetterModelList.TryGetValue(code, out pool);
        }
        return pool;
    }

    /// <summary>
    /// 加载字母对象
    /// </summary>
    /// <param name="item"></param>
    /// <param name="ts"></param>
    public void AddLoadLetter(string item, Transform ts)
    {
        if (mLetterModelList == null)
        {
            mLetterModelList = new Dictionary<string, PrefabPool>();
        }
        // Repeated codes are ignored, so each code gets one PrefabPool with a preload of 1.
        if (mLetterModelList.ContainsKey(item))
        {
            return;
        }
        this.mLetterModelList.Add(item, PoolUtil.InsertPool(this.mPool, ts, 1));

        DebugController.Log(DebugType.Resources, "加载字母对象: " + item, this);
    }

    /// <summary>
    /// 通过prefab创建对象
    /// </summary>
    /// <param name="strLetterCode">Letter code</param>
    /// <param name="parent"></param>
    /// <param name="localPos"></param>
    /// <param name="localRotation"></param>
    /// <param name="localScale"></param>
    /// <returns></returns>
    public LetterModelController CreateLetter(string strLetterCode, Transform parent = null, Vector3 localPos = new Vector3(), Quaternion localRotation = new Quaternion(), Vector3 localScale = new Vector3())
    {
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.LetterModel);
        PrefabPool prefabPool = GetPrefabPoolByLetterCode(strLetterCode);
        if (prefabPool != null)
        {
            Transform ts = pool.Spawn(prefabPool.prefab);

            ts.parent = parent;
            if (parent != null)
            {
                // Matches the parent's layer so the model is drawn by the same camera as its
                // container.
                NGUITools.SetLayer(ts.gameObject, parent.gameObject.layer);
            }
            // Zero-valued defaults mean the argument was not given: position falls back to zero,
            // the all-zero quaternion to identity, and zero scale to one, so a zero scale cannot
            // be requested.
            ts.localPosition = localPos != new Vector3() ? localPos : Vector3.zero;
            ts.localRotation = !localRotation.Equals(new Quaternion()) ? localRotation : Quaternion.identity;
            ts.localScale = localScale != new Vector3() ? localScale : Vector3.one;
            // Null when the code has no prefab pool.
            return ts.GetComponent<LetterModelController>();
        }
        return null;

    }

    public void RecycleLetter(Transform trans, string strLetterCode)
    {
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.LetterModel);
        PrefabPool prefabPool = GetPrefabPoolByLetterCode(strLetterCode);
        if (null != prefabPool)
        {
            pool.Despawn(trans, prefabPool);
            // Moved back under the pool after despawning so it no longer sits in the UI container.
            trans.parent = pool.transform;
        }
    }


    public static string GetLetterModelPathByItemName(string item)
    {
        // E.g. "LetterA" maps to "Prefabs/Letters/LetterA".
        return g_LetterModelPath + "/" + item;
    }

}
