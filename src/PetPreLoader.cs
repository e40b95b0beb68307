/*
 * Preloads one pooled pet prefab from Prefabs/Pets per pet config, then spawns and recycles pets
 * from that pool. LoadData publishes the static Instance and runs the prefab pass; InsertPool
 * creates each PrefabPool and records it by config ID in the map that CreatPetModel and
 * RecycleElfModel look up. A spawned pet gets a PetController holding its config, which recycling
 * reads back to find the right pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class PetPreLoader : PreLoadBase
{
    private static PetPreLoader instance;
    public Dictionary<string, AnimationClip> m_animClip;
    /// <summary>
    /// Pet config ID to its PrefabPool, filled only through InsertPool.
    /// </summary>
    private Dictionary<int, PrefabPool> m_arrPetDics = new Dictionary<int, PrefabPool>();
    /// <summary>
    /// 角色的动画
    /// </summary>
    private Dictionary<string, Dictionary<string, AnimationClip>> m_DicCharacterIdleAnis;
    public static PetPreLoader Instance
    {
        get { return instance; }
    }
    public override IEnumerator LoadData()
    {
        instance = this;
        yield return LoadPetItemToPool();
    }

    //加载区分性别的动画
    private IEnumerator LoadDistinguishSexAnimation()
    {
        // Builds a model-name to clip-name map from Animation/<model>, loading each model's clips
        // once and storing them with their events untouched.
        m_DicCharacterIdleAnis = new Dictionary<string, Dictionary<string, AnimationClip>>();
        int iCount = ConfigData.Instance.PetConfigList.Count;
        m_dProgress = 0;
        for (int i = 0; i < iCount; i++)
        {
            Cfg_PetConfig kCfgChar = ConfigData.Instance.PetConfigList[i];
            if (kCfgChar != null)
            {
                string strCharModel = kCfgChar.Model;
                if (!m_DicCharacterIdleAnis.ContainsKey(strCharModel))
                {
                    Dictionary<string, AnimationClip> dicChar = new Dictionary<string, AnimationClip>();
                    //加载动画
                    UnityEngine.AnimationClip[] arrAnimationClip = Resources.LoadAll<UnityEngine.AnimationClip>("Animation/" + strCharModel);
          
                    int count = arrAnimationClip.Length;
                    UnityEngine.AnimationClip clip = null;
                    for (int n = 0; n < count; n++)
                    {
                        try
                        {
                            clip = arrAnimationClip[n];
                        }
                        catch
                        {
                            Debug.LogError("animation is error");
                            continue;
                        }
                  

                        // The first clip with a given name is kept; later duplicates are ignored.
                        if (!dicChar.ContainsKey(clip.name))
                        {
                            dicChar.Add(clip.name, clip);
                        }
                    }
                    m_DicCharacterIdleAnis.Add(strCharModel, dicChar);
                }
            }
        }
        m_dProgress = 0.5f;
        yield return null;
    }
    /// <summary>
    /// 加载所有的龙兽实例到对象池
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadPetItemToPool()
    {
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Pet);
        pool.transform.parent = this.transform;
        int iCount = ConfigData.Instance.PetConfigList.Count;
        for (int i = 0; i < iCount; i++)
        {
            Cfg_PetConfig kCfgPet = ConfigData.Instance.PetConfigList[i];
            if (kCfgPet != null)
            {
                m_strProgressingTips = "正在加载宠物:" + kCfgPet.Name;
                string modelPath = "Prefabs/Pets/" + kCfgPet.Model;
                UnityEngine.Object obj = Resources.Load(modelPath);
                if (obj != null)
                {
                    GameObject goModel = obj as GameObject;
                    InsertPool(kCfgPet.ID, pool, goModel);
                }
                else
                {
                    Debug.Log("There is not prefab for path : " + modelPath + ", check it...");
                }
            }
            else
            {
                Debug.Log("The config Pet data is wrong..check the Pet config...");
            }
            // Maps item i into the upper half of the bar: with 2 configs progress goes 0.75, then
            // 1.0.
            m_dProgress = 0.5f + (i + 1) * 0.5f / iCount;
            // One yield per config spreads loading over frames.
            yield return null;
        }
    }
    /// <summary>
    /// 获取模型
    /// </summary>
    /// <param name="iCharId"></param>
    /// <returns></returns>
    public PetController CreatPetModel(int iCharId, Transform parent = null, Vector3 localPos = new Vector3(), Quaternion localRotation = new Quaternion(), Vector3 localScale = new Vector3())
    {
       Debug.Log("创建龙兽" + iCharId);
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Pet);
        PrefabPool kPrefabPool = null;
        if (m_arrPetDics.TryGetValue(iCharId, out kPrefabPool))
        {
            Transform obj = pool.Spawn(kPrefabPool.prefab);
            obj.parent = parent;
            NGUITools.SetActive(obj.gameObject, true);

            if (parent != null)
            {
                NGUITools.SetLayer(obj.gameObject, parent.gameObject.layer);
            }

            // A zero vector or all-zero quaternion counts as not given: position falls back to
            // zero, rotation to identity, scale to one.
            obj.localPosition = localPos != new Vector3() ? localPos : Vector3.zero;
            obj.localRotation = !localRotation.Equals(new Quaternion()) ? localRotation : Quaternion.identity;
            obj.localScale = localScale != new Vector3() ? localScale : Vector3.one;

            Cfg_PetConfig kCfgChar = null;
            if (ConfigData.Instance.PetConfigDic.TryGetValue(iCharId, out kCfgChar))
            {
                string strCharModel = kCfgChar.Model;
                Animator animator = obj.GetComponent<Animator>();
              
               PetController kController= NGUIUtils.GetOrAddComponent<PetController>(obj.gameObject);
               // RecycleElfModel reads this config back to find the pool, so a controller without
               // it falls back to ID 0.
               kController.m_kPetConfig = kCfgChar;
                return kController;
            }
        }
        // Null means no pool for the ID or no entry in PetConfigDic.
        return null;
    }

   
    /// <summary>
    /// 回收龙兽模型
    /// </summary>
    public void RecycleElfModel(PetController kPetModel)
    {
        int iModelId = 0;
        if (kPetModel != null && kPetModel.m_kPetConfig!=null)
        {
            iModelId = kPetModel.m_kPetConfig.ID;
        }
        Debug.Log("回收龙兽" + iModelId);
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Pet);
        PrefabPool kPrefabPool = null;
        // Only a pet whose config ID has a registered pool is despawned, reparented under the pool
        // and hidden.
        if (m_arrPetDics.TryGetValue(iModelId, out kPrefabPool))
        {
            pool.Despawn(kPetModel.transform, kPrefabPool, true, true);
            kPetModel.transform.parent = pool.transform;
            NGUITools.SetActive(kPetModel.transform.gameObject, false);
        }
    }
    /// <summary>
    /// Builds a PrefabPool for the prefab with preload and limit amounts of one, adds it to the
    /// pool's per-prefab options, creates it, then records it under the config ID; a repeated ID
    /// makes Dictionary.Add throw after the pool was already created.
    /// </summary>
    private void InsertPool(int iCharId, SpawnPool pool, GameObject obj)
    {
        PrefabPool prefabPool = new PrefabPool(obj.transform);
        prefabPool.preloadAmount = 1;
        prefabPool.limitAmount = 1;
        pool._perPrefabPoolOptions.Add(prefabPool);
        pool.CreatePrefabPool(prefabPool, string.Empty);

        if (m_arrPetDics == null)
        {
            m_arrPetDics = new Dictionary<int, PrefabPool>();
        }
        m_arrPetDics.Add(iCharId, prefabPool);

    }
}
