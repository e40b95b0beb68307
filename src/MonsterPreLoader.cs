/*
 * Preloads one pooled prefab per monster config, then spawns and recycles monster models from that
 * pool. LoadData must run first: it publishes the static Instance and fills the id-to-PrefabPool
 * map that both CreateMonsterModel and RecyleMonsterModel look up. Spawned models get a
 * MonsterModelController initialised from their config; recycled ones are despawned back under the
 * pool and hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class MonsterPreLoader : PreLoadBase
{
    private static MonsterPreLoader instance;
    /// <summary>
    /// Monster config Id to the PrefabPool registered for its prefab; filled by LoadPetItemToPool.
    /// </summary>
    private Dictionary<int, PrefabPool> m_arrPetDics = new Dictionary<int, PrefabPool>();
    public static MonsterPreLoader Instance
    {
        get { return instance; }
    }
    public override IEnumerator LoadData()
    {
        instance = this;
        yield return LoadPetItemToPool();
        m_dProgress = 1;
    }
    /// <summary>
    /// 获取模型
    /// </summary>
    /// <param name="iMonsterId"></param>
    /// <returns></returns>
    public MonsterModelController CreateMonsterModel(int iMonsterId, Transform parent = null, Vector3 localPos = new Vector3(), Quaternion localRotation = new Quaternion(), Vector3 localScale = new Vector3())
    {
        Debug.Log("创建怪物" + iMonsterId);
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Monster);
        PrefabPool kPrefabPool = null;
        // An id whose prefab was missing at load time has no entry here, and null is returned.
        if (m_arrPetDics.TryGetValue(iMonsterId, out kPrefabPool))
        {
            Transform obj = pool.Spawn(kPrefabPool.prefab);
            obj.parent = parent;
            NGUITools.SetActive(obj.gameObject, true);

            if (parent != null)
            {
                // Matches the parent's layer so the model renders on the same layer as its parent.
                NGUITools.SetLayer(obj.gameObject, parent.gameObject.layer);
            }

            // A zero vector or all-zero quaternion counts as not given: position falls back to
            // zero, rotation to identity and scale to one, so a scale of (0,0,0) cannot be
            // requested.
            obj.localPosition = localPos != new Vector3() ? localPos : Vector3.zero;
            obj.localRotation = !localRotation.Equals(new Quaternion()) ? localRotation : Quaternion.identity;
            obj.localScale = localScale != new Vector3() ? localScale : Vector3.one;

            Cfg_MonsterConfig kCfgChar = null;
            if (ConfigData.Instance.MonsterConfigDic.TryGetValue(iMonsterId, out kCfgChar))
            {
                MonsterModelController kModel =  NGUIUtils.GetOrAddComponent<MonsterModelController>(obj.gameObject);
                kModel.InitConfig(kCfgChar);
                return kModel;
            }
        }
        return null;
    }


    /// <summary>
    /// 加载所有的怪物实例到对象池
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadPetItemToPool()
    {
       SpawnPool pool= PoolUtil.GetPoolByPoolType(POOL_TYPE.Monster);
       // Moves the monster pool under this loader's transform.
       pool.transform.parent = this.transform;
        int iCount = ConfigData.Instance.MonsterConfigList.Count;
        for (int i = 0; i < iCount; i++)
        {
            Cfg_MonsterConfig kCfgPet = ConfigData.Instance.MonsterConfigList[i];
            m_strProgressingTips = "正在加载怪物:" + kCfgPet.MonsterName;
            if (kCfgPet != null)
            {
                string modelPath = "Prefabs/Monster/MonsterModelPrefab/" + kCfgPet.Model;
                UnityEngine.Object obj = Resources.Load(modelPath);
                if (obj != null)
                {
                    GameObject goModel = obj as GameObject;
                    Animator kAnimator = goModel.GetComponent<Animator>();
                    // Only the first config's prefab (i == 0) is read for clip data: its jump clip
                    // length becomes BaseMonsterAIController.ASSAULT_TIME and its fight_01 clip
                    // gains an event.
                    if (kAnimator != null && i==0)
                    {
                        foreach (AnimationClip kClip in kAnimator.runtimeAnimatorController.animationClips)
                        {
                            if (kClip.name.Equals("jump"))
                            {
                                BaseMonsterAIController.ASSAULT_TIME = kClip.length;
                            }
                            else if (kClip.name.Equals("fight_01"))
                            {
                                float dLength = kClip.length;
                                AnimationEvent kEvent = new AnimationEvent();
                                // Fires OnFireSkill at 90% of the clip; a 1.2 s fight_01 calls it
                                // at 1.08 s.
                                kEvent.time = dLength*0.9f;
                                kEvent.functionName = "OnFireSkill";
                                kClip.AddEvent(kEvent);
                            }

                        }

                    }

                    if (m_arrPetDics == null)
                    {
                        m_arrPetDics = new Dictionary<int, PrefabPool>();
                    }
                    // Registers the prefab with one preloaded instance; a repeated config Id makes
                    // Dictionary.Add throw.
                    m_arrPetDics.Add(kCfgPet.Id, PoolUtil.InsertPool(pool, goModel.transform, 1));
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
        }
        // The only yield comes after the loop, so all monster prefabs load within one frame.
        yield return null;
    }



    /// <summary>
    /// 回收怪物模型
    /// </summary>
    public void RecyleMonsterModel(MonsterModelController kPetModel)
    {
        // Id 0 is used when the model or its config is missing, so such a model is recycled only
        // if a pool happens to be registered under 0.
        int iModelId = 0;
        if (kPetModel != null && kPetModel.Config != null)
        {
            iModelId = kPetModel.Config.Id;
        }
        Debug.Log("回收怪物" + iModelId);
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Monster);
        PrefabPool kPrefabPool = null;
        if (m_arrPetDics.TryGetValue(iModelId, out kPrefabPool))
        {
            // After despawning, the model is put back under the pool and deactivated until spawned
            // again.
            pool.Despawn(kPetModel.transform, kPrefabPool, true, true);
            kPetModel.transform.parent = pool.transform;
            NGUITools.SetActive(kPetModel.transform.gameObject, false);
        }
    }
}
