/*
 * Prepares character assets during loading. It loads each configured model's animation clips,
 * replaces their animation events with ones that call AnimationCallBack with a tag string, and
 * then registers each model's prefab in the character spawn pool, keyed by character ID.
 * CreatElfModel spawns a configured instance from that pool and RecycleElfModel returns it.
 * LoadData sets the static instance and must finish before either method is called, since both
 * read the ID dictionary it fills. Progress moves from 0 to 0.5 to 1.
 */
using System.Collections; using System.Collections.Generic;
using UnityEngine;

// 预加载角色类（载入对象池）

public class CharacterPreLoader : PreLoadBase
{

    public const string g_AnimationPath = "Animation/";

    static CharacterPreLoader instance;

    /// <summary>
    /// Maps a character ID to its pool entry. A config list that repeats an ID makes Dictionary.Add
    /// throw during loading.
    /// </summary>
    Dictionary<int, PrefabPool> m_arrCharacterDics = new Dictionary<int, PrefabPool>();

    /// <summary>
    /// Maps a model name to a map of clip name to clip.
    /// </summary>
    Dictionary<string, Dictionary<string, AnimationClip>> m_DicCharacterIdleAnis;
    public static CharacterPreLoader Instance
    {
        get
        {
            return instance;
        }
    }

    public override IEnumerator LoadData()
    {
        instance = this;

        // Both steps are yielded, so the caller's coroutine waits until animations and prefabs are
        // both done.
        yield return LoadDistinguishSexAnimation();

        yield return LoadCharacterItemToPool();
    }

    /// <summary>
    /// 加载角色动画
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadDistinguishSexAnimation()
    {
        m_DicCharacterIdleAnis = new Dictionary<string, Dictionary<string, AnimationClip>>();

        int iCount = ConfigData.Instance.CharacterConfigList.Count;


        m_dProgress = 0;

        for (int i = 0; i < iCount; i++)
        {
            var item = ConfigData.Instance.CharacterConfigList[i];
            if (item != null)
            {
                string strCharModel = item.Model;
                // Configs that share a model load its clips only once, and null configs are
                // skipped.
                if (!m_DicCharacterIdleAnis.ContainsKey(strCharModel))
                {
                    // 添加
                    Dictionary<string, AnimationClip> dicChar = new Dictionary<string, AnimationClip>();

                    AnimationClip[] krgList = Resources.LoadAll<AnimationClip>(g_AnimationPath + strCharModel);

                    int count = krgList.Length;
                    AnimationClip go = null;
                    for (int j = 0; j < count; j++)
                    {
                        // A clip whose event rewrite throws is logged and left out. When two clips
                        // share a name, the first one is kept.
                        try
                        {
                            go = krgList[j];
                            FilterAnimationEvent(go);
                        }
                        catch
                        {
                            Debug.LogError("animation is error");
                            continue;
                        }

                        if (!dicChar.ContainsKey(go.name))
                        {
                            dicChar.Add(go.name, go);
                        }
                    }

                    m_DicCharacterIdleAnis.Add(strCharModel, dicChar);
                }
            }
        }

        m_dProgress = .5f;

        // Shared clips under Animation/Public get the same event rewrite but are not stored in the
        // dictionary.
        AnimationClip[] objArrPublic = Resources.LoadAll<AnimationClip>("Animation/Public");
        int countPublic = objArrPublic.Length;
        AnimationClip clipItem = null;

        for (int j = 0; j < countPublic; j++)
        {
            try
            {
                clipItem = objArrPublic[j];
                FilterAnimationEvent(clipItem);
            }
            catch
            {
                Debug.LogError("animation is error");
            }
        }


        yield return null;
    }

    void FilterAnimationEvent(AnimationClip kAni)
    {
        if (kAni == null)
        {
            return;
        }

        // Clearing the events first means that running this again on the same clip replaces its
        // events instead of stacking duplicates.
        kAni.events = null;

        switch (kAni.name)
        {
            case "Hammering":

                // Four FireHammer events are placed at fixed fractions of the clip length. For a 2
                // s clip they fire at about 0.46, 0.85, 1.15 and 1.54 s, and HammerFinish fires at
                // 2 s.
                float[] fArrWeight = new float[] { 0.231f, 0.423f, 0.577f, 0.769f };
                for (int i = 0; i < fArrWeight.Length; i++)
                {
                    AnimationEvent kEvent = new AnimationEvent();
                    kEvent.time = kAni.length * fArrWeight[i];
                    kEvent.functionName = "AnimationCallBack";
                    kEvent.stringParameter = "FireHammer";
                    kAni.AddEvent(kEvent);
                }

                AnimationEvent kEventAll = new AnimationEvent();

                kEventAll.time = kAni.length;
                kEventAll.functionName = "AnimationCallBack";
                kEventAll.stringParameter = "HammerFinish";
                kAni.AddEvent(kEventAll);

                break;
            case "Fight_01":

                AnimationEvent kEventFight = new AnimationEvent();

                // FightFinish fires at 70% of the clip, before the clip ends.
                kEventFight.time = kAni.length * .7f;
                kEventFight.functionName = "AnimationCallBack";
                kEventFight.stringParameter = "FightFinish";
                kAni.AddEvent(kEventFight);
                break;
            case "Hammering_Cheer":

                AnimationEvent kEventHammering_CheerAll = new AnimationEvent();

                kEventHammering_CheerAll.time = kAni.length * .89f;
                kEventHammering_CheerAll.functionName = "AnimationCallBack";
                kEventHammering_CheerAll.stringParameter = "HammerCheerFinish";
                kAni.AddEvent(kEventHammering_CheerAll);
                break;

            case "Idle02":
                // Idle02 gets three events: ShowEnergyBall at 34% of the clip, HideEnergyBall at
                // 99%, and Idle02Finish at the full length.
                AnimationEvent kEventShowEnergyBall = new AnimationEvent();

                kEventShowEnergyBall.time = kAni.length * .34f;
                kEventShowEnergyBall.functionName = "AnimationCallBack";
                kEventShowEnergyBall.stringParameter = "ShowEnergyBall";
                kAni.AddEvent(kEventShowEnergyBall);

                AnimationEvent kEventHideEnergyBall = new AnimationEvent();

                kEventHideEnergyBall.time = kAni.length * .99f;
                kEventHideEnergyBall.functionName = "AnimationCallBack";
                kEventHideEnergyBall.stringParameter = "HideEnergyBall";
                kAni.AddEvent(kEventHideEnergyBall);

                AnimationEvent kEventIdle02 = new AnimationEvent();

                kEventIdle02.time = kAni.length;
                kEventIdle02.functionName = "AnimationCallBack";
                kEventIdle02.stringParameter = "Idle02Finish";
                kAni.AddEvent(kEventIdle02);
                break;
            case "Idle01":

                AnimationEvent kIdle01 = new AnimationEvent();

                kIdle01.time = kAni.length;
                kIdle01.functionName = "AnimationCallBack";
                kIdle01.stringParameter = "Idle01Finish";
                kAni.AddEvent(kIdle01);

                break;
            default:
                // Any other clip gets one event at its end whose tag is the clip's own name, so
                // the receiver can tell clips apart by that name.
                AnimationEvent kEventDefault = new AnimationEvent();

                kEventDefault.time = kAni.length;
                kEventDefault.functionName = "AnimationCallBack";
                kEventDefault.stringParameter = kAni.name;
                kAni.AddEvent(kEventDefault);
                break;
        }
    }

    /// <summary>
    /// 加载角色对象到对象池
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadCharacterItemToPool()
    {
        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Character);
        // Moves the character pool under this loader in the scene hierarchy.
        kPool.transform.parent = this.transform;

        int iCount = ConfigData.Instance.CharacterConfigList.Count;
        for (int i = 0; i < iCount; i++)
        {

            var item = ConfigData.Instance.CharacterConfigList[i];

            if (item != null)
            {
                m_strProgressingTips = "正在加载角色:" + item.Name;
                string strPath = "Prefabs/Characters/" + item.Model;

                // The prefab path is Prefabs/Characters/ followed by the model name. A missing
                // prefab is logged and its ID is never added, so CreatElfModel returns null for
                // that ID.
                UnityEngine.Object obj = Resources.Load(strPath);
                if (obj != null)
                {
                    GameObject Prefab = obj as GameObject;
                    if (m_arrCharacterDics == null)
                    {
                        m_arrCharacterDics = new Dictionary<int, PrefabPool>();
                    }
                    m_arrCharacterDics.Add(item.ID, PoolUtil.InsertPool(kPool, Prefab.transform, 1));
                }
                else
                {
                    Debug.LogError("There is not prefab for path : " + strPath + ", check it...");
                }

            }
            else
            {
                Debug.LogError("The config character data is wrong..check the character config...");
            }



        }
        
        m_dProgress = 1;

        yield return null;
    }


    /// <summary>
    /// Spawns the pooled model for a character ID, activates it and places it under parent, with
    /// the parent's layer when a parent is given. It then sets up its CharacterModelController from
    /// the character config. It returns null when the ID has no pool entry or no entry in
    /// CharacterConfigDic.
    /// </summary>
    public CharacterModelController CreatElfModel(int iCharId, bool bRandomIdle, bool bPlaySound, Transform parent = null, 
        Vector3 localPos = default(Vector3), Quaternion localRotation = default(Quaternion), Vector3 localScale = default(Vector3))
    {
        Debug.LogWarning("创建角色" + iCharId);
        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Character);

        PrefabPool prefabPool = null;

        if (m_arrCharacterDics.TryGetValue(iCharId, out prefabPool))
        {
            Transform tran = kPool.Spawn(prefabPool.prefab);
            NGUITools.SetActive(tran.gameObject, true);
            tran.parent = parent;
            if (parent != null)
            {
                NGUITools.SetLayer(tran.gameObject, parent.gameObject.layer);
            }
            // A default argument means "not given": a zero position stays zero, a zero scale
            // becomes one, and the all-zero default quaternion becomes identity. As a result, an
            // explicit zero scale cannot be requested.
            tran.localPosition = localPos == default(Vector3) ? Vector3.zero : localPos;
            tran.localRotation = localRotation.Equals(default(Quaternion)) ? Quaternion.identity : localRotation;
            tran.localScale = localScale == default(Vector3) ? Vector3.one : localScale;

            Cfg_CharacterConfig config = null;
            if (ConfigData.Instance.CharacterConfigDic.TryGetValue(iCharId, out config))
            {
                // Config, colour and idle state are set again on every spawn, because the instance
                // may be reused from the pool.
                CharacterModelController item = NGUIUtils.GetOrAddComponent<CharacterModelController>(tran);
                item.SetLevelUpTipsState(false);
                item.Config = config;
                item.SetCharacterColor(Color.white);
                item.SetIdleState(bRandomIdle, bPlaySound);

                return item;
            }
        }
        return null;
    }

    public void RecycleElfModel(CharacterModelController tran)
    {
        // A model with no Config is looked up under ID 0.
        int iCharacterID = 0;
        if (tran.Config != null)
        {
            iCharacterID = tran.Config.ID;
        }
        Debug.LogWarning("回收角色" + iCharacterID);
        SpawnPool kPool = PoolUtil.GetPoolByPoolType(POOL_TYPE.Character);
        PrefabPool prefabPool = null;

        // An ID without a pool entry leaves the model untouched. Otherwise it is despawned, moved
        // under the pool's transform and deactivated.
        if (m_arrCharacterDics.TryGetValue(iCharacterID, out prefabPool))
        {
            kPool.Despawn(tran.transform, prefabPool, true, true);
            tran.transform.parent = kPool.transform;
            NGUITools.SetActive(tran.gameObject, false);
        }
    }
}
