/*
 * Prepares pet models in two passes, then spawns and recycles them from a pool. LoadData first
 * caches, per model name, the clips under Animation/<model> with idle-finish events attached, then
 * preloads one pooled prefab per pet config, moving m_dProgress from 0 to 0.5 and on to 1.
 * CreatPetModel spawns a pet by config ID, swaps its animator's clips for the cached ones through
 * an AnimatorOverrideController and initialises a NewPetModelController; RecycleElfModel returns
 * it to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class NewPetPreLoader : PreLoadBase
{
    private static NewPetPreLoader instance;
    /// <summary>
    /// Pet config ID to its PrefabPool, filled by LoadPetItemToPool.
    /// </summary>
    private Dictionary<int, PrefabPool> m_arrPetDics = new Dictionary<int, PrefabPool>();
    /// <summary>
    /// 角色的动画
    /// </summary>
    private Dictionary<string, Dictionary<string, AnimationClip>> m_DicCharacterIdleAnis;
    public static NewPetPreLoader Instance
    {
        get { return instance; }
    }
    public override IEnumerator LoadData()
    {
        instance = this;
        // The animation pass must come first so clips are cached before any model is created; it
        // covers progress 0 to 0.5 and the prefab pass 0.5 to 1.
        yield return LoadDistinguishSexAnimation();
        yield return LoadPetItemToPool();
    }
    //加载区分性别的动画
    private IEnumerator LoadDistinguishSexAnimation()
    {
        m_DicCharacterIdleAnis = new Dictionary<string, Dictionary<string, AnimationClip>>();
        int iCount = ConfigData.Instance.PetConfigList.Count;
        m_dProgress = 0;
        for (int i = 0; i < iCount; i++)
        {
            Cfg_PetConfig kCfgChar = ConfigData.Instance.PetConfigList[i];
            if (kCfgChar != null)
            {
                string strCharModel = kCfgChar.Model;
                // Several configs can share one model name; its clips are loaded only once.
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
                            // Clearing existing events before adding new ones means repeated loads
                            // leave a single finish event per idle clip.
                            clip.events = null;
                            if (((UnityEngine.Object)clip).name.Equals(NEW_PET_ANIMATION_CLIP_NAME.Idle02))
                            {
                                AnimationEvent kEvtIdle02Finish = new AnimationEvent();
                                // Placed at the clip's full length so AnimationCallBack receives
                                // Idle02Finish as the clip ends.
                                kEvtIdle02Finish.time = clip.length;
                                kEvtIdle02Finish.functionName = "AnimationCallBack";
                                kEvtIdle02Finish.stringParameter = "Idle02Finish";
                                clip.AddEvent(kEvtIdle02Finish);
                            }
                            else if (((UnityEngine.Object)clip).name.Equals(NEW_PET_ANIMATION_CLIP_NAME.Idle01))
                            {
                                AnimationEvent kEvt = new AnimationEvent();
                                kEvt.time = clip.length;
                                kEvt.functionName = "AnimationCallBack";
                                kEvt.stringParameter = "Idle01Finish";
                                clip.AddEvent(kEvt);
                            }
                        }
                        catch
                        {
                            // A clip that throws while its events are set is logged and left out
                            // of the map.
                            Debug.LogError("animation is error");
                            continue;
                        }
                  

                        // The first clip with a given name is kept; later ones with the same name
                        // are ignored.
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
       SpawnPool pool= PoolUtil.GetPoolByPoolType(POOL_TYPE.NewPet);
       pool.transform.parent = this.transform;
        int iCount = ConfigData.Instance.PetConfigList.Count;
        for (int i = 0; i < iCount; i++)
        {
            Cfg_PetConfig kCfgPet = ConfigData.Instance.PetConfigList[i];
            if (kCfgPet != null)
            {
                m_strProgressingTips = "正在加载宠物:" + kCfgPet.Name;
                string modelPath = "Prefabs/NewPets/" + kCfgPet.Model;
                UnityEngine.Object obj = Resources.Load(modelPath);
                if (obj != null)
                {
                    GameObject goModel = obj as GameObject;
                    
                    if (m_arrPetDics == null)
                    {
                        m_arrPetDics = new Dictionary<int, PrefabPool>();
                    }
                    m_arrPetDics.Add(kCfgPet.ID, PoolUtil.InsertPool(pool, goModel.transform, 1));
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
            // Maps item i into the upper half: with 4 configs progress goes 0.625, 0.75, 0.875,
            // 1.0. With no configs the loop is skipped and progress stays at 0.5.
            m_dProgress = 0.5f + (i + 1) * 0.5f / iCount;
            // Yields once per config so loading spreads over frames and progress can be shown
            // between them.
            yield return null;
        }
    }
    /// <summary>
    /// 获取模型
    /// </summary>
    /// <param name="iCharId"></param>
    /// <returns></returns>
    public NewPetModelController CreatPetModel(int iCharId, bool bRandomIdle, bool bPlaySound, Transform parent = null, Vector3 localPos = new Vector3(), Quaternion localRotation = new Quaternion(), Vector3 localScale = new Vector3())
    {
        DebugController.LogError(DebugType.Pet, "创建龙兽" + iCharId, null);
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.NewPet);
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

            // A zero vector or all-zero quaternion counts as not given, falling back to zero
            // position, identity rotation and unit scale.
            obj.localPosition = localPos != new Vector3() ? localPos : Vector3.zero;
            obj.localRotation = !localRotation.Equals(new Quaternion()) ? localRotation : Quaternion.identity;
            obj.localScale = localScale != new Vector3() ? localScale : Vector3.one;

            Cfg_PetConfig kCfgChar = null;
            if (ConfigData.Instance.PetConfigDic.TryGetValue(iCharId, out kCfgChar))
            {
                string strCharModel = kCfgChar.Model;
                Animator animator = obj.GetComponent<Animator>();
                // Clips are swapped only when the model name was cached and the prefab has an
                // Animator; otherwise the prefab's own clips play.
                if (m_DicCharacterIdleAnis.ContainsKey(strCharModel) && animator != null)
                {
                    Dictionary<string, AnimationClip> dirAnis = m_DicCharacterIdleAnis[strCharModel];
                    AnimatorOverrideController kAnimatorOverride = new AnimatorOverrideController();
                    kAnimatorOverride.runtimeAnimatorController = animator.runtimeAnimatorController;

                    foreach (KeyValuePair<string, AnimationClip> kvClip in dirAnis)
                    {
                        // Replaces the controller's clip of that name with the cached clip of the
                        // same name, which carries the idle-finish events.
                        kAnimatorOverride[kvClip.Key] = kvClip.Value;
                    }
                    animator.runtimeAnimatorController = kAnimatorOverride;
                    animator.enabled = true;
         
                   
                }
               NewPetModelController kModel =  NGUIUtils.GetOrAddComponent<NewPetModelController>(obj.gameObject);
               kModel.InitConfig(kCfgChar);
                kModel.SetIdleState(bRandomIdle,bPlaySound);
                return kModel;
            }
        }
        // Null means no pool for the ID or no entry in PetConfigDic.
        return null;
    }

   
    /// <summary>
    /// 回收龙兽模型
    /// </summary>
    public void RecycleElfModel(NewPetModelController kPetModel)
    {
        // ID 0 is used when the model or its config is null, so such a model is recycled only if a
        // pool is registered under 0.
        int iModelId = 0;
        if (kPetModel != null && kPetModel.Config!=null)
        {
            iModelId = kPetModel.Config.ID;
        }
        Debug.Log("回收龙兽" + iModelId);
        SpawnPool pool = PoolUtil.GetPoolByPoolType(POOL_TYPE.NewPet);
        PrefabPool kPrefabPool = null;
        if (m_arrPetDics.TryGetValue(iModelId, out kPrefabPool))
        {
            // Despawned, put back under the pool and deactivated until it is spawned again.
            pool.Despawn(kPetModel.transform, kPrefabPool, true, true);
            kPetModel.transform.parent = pool.transform;
            NGUITools.SetActive(kPetModel.transform.gameObject, false);
        }
    }
}
