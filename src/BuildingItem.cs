/*
 * Drives one building slot on the upgrade page. Init binds the slot to a scene config and slot
 * index and wires its two upgrade buttons. UpdateScreen reads the saved building level and the
 * cost item, then picks the max-level, affordable or unaffordable button state and tints the five
 * stage sprites. A click either spends the cost item through PlayerItemManager.MinusItem or, for
 * slots 0 and 1 while their guide flag is unset, grants the upgrade directly; UpgradeSuccess then
 * raises the level and runs StartBuildAnim. InitSuccess may start the ExcuteGuideBuild coroutine,
 * and StopGuideBuild ends it by the same name and resets its visuals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BuildingItem : BuildingItemDetail
{
    /// <summary>
    /// Length in seconds of the guide mask fade-in in ExcuteGuideBuild.
    /// </summary>
    const float m_dShowGuideMaskDuration = 0.5f;
    //传进来的SceneConfig和建筑的Index
    private Cfg_SceneConfig mSceneConfig;
    private int mIndex;

    /// <summary>
    /// Init fills BuildingList and SelectList with five entries in matching order, and UpdateScreen
    /// indexes both by stage 0 to 4.
    /// </summary>
    private List<UISprite> BuildingList = new List<UISprite>();
    private List<UISprite> SelectList = new List<UISprite>();

    //当前建筑级别现在是第几级了
    private int curBuildingLevel;
    /// <summary>
    /// Set by UpdateScreen; both click handlers read its cost arrays at curBuildingLevel, so
    /// UpdateScreen must run before the buttons can be used.
    /// </summary>
    Cfg_BuildingConfig CurBuildingConfig;

    [SerializeField]
    Animation m_kGuideUpgradeButtonAni;

    [SerializeField]
    UISprite m_kGuideMask;

    [SerializeField]
    UISprite m_kGuideDetail;

    /// <summary>
    /// Never assigned, so it keeps the default of 0 and the mask fades from 0 to dEndAlpha.
    /// </summary>
    private float dStartAlpha;
    private float dEndAlpha = 0.6f;

    public void Init(Cfg_SceneConfig sceneconfig, int index)
    {
        // With no config, or an index with no building name, the slot hides and returns before
        // wiring events. A scene with fewer buildings than the page's four slots therefore shows
        // fewer slots.
        if (sceneconfig == null || index >= sceneconfig.BuildingNameArray.Count)
        {
            UIWidget_rootObj.gameObject.SetActive(false);
            return;
        }

        InitEvent();
        UIWidget_rootObj.gameObject.SetActive(true);
        mSceneConfig = sceneconfig;
        mIndex = index;

        SelectList.Add(UISprite_Select1);
        SelectList.Add(UISprite_Select2);
        SelectList.Add(UISprite_Select3);
        SelectList.Add(UISprite_Select4);
        SelectList.Add(UISprite_Select5);

        BuildingList.Add(UISprite_Building1);
        BuildingList.Add(UISprite_Building2);
        BuildingList.Add(UISprite_Building3);
        BuildingList.Add(UISprite_Building4);
        BuildingList.Add(UISprite_Building5);

        // Guide visuals start hidden; ExcuteGuideBuild turns them on.
        NGUITools.SetActive(m_kGuideDetail.gameObject, false);
        m_kGuideMask.enabled = false;
    }

    public void InitSuccess()
    {
        // Slot 0 starts the guide when neither guide flag is set, and slot 1 when only the house
        // flag is set. These cases exclude each other, so at most one slot runs the guide at a
        // time.
        if (((mIndex == 0 && !NewGuideSaveData.HasExcutedBuildHouseGuide && !NewGuideSaveData.HasExcutedBuildAltarGuide) 
            || (mIndex == 1 && NewGuideSaveData.HasExcutedBuildHouseGuide && !NewGuideSaveData.HasExcutedBuildAltarGuide)))
        {
            StartCoroutine("ExcuteGuideBuild");
        }
    }

    /// <summary>
    /// 第一次打开一个建筑的升级界面
    /// </summary>
    public void UpdateScreen()
    {
        if (mSceneConfig != null)
        {
            // The level counts finished stages from 0 to 5 and also serves as the index of the
            // next stage's cost. CostItemID and CostItemNum therefore need at least five entries.
            curBuildingLevel = SceneUtil.GetSceneLevel(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId, mIndex);

            // At level 5 both upgrade buttons hide and no cost is looked up.
            if (curBuildingLevel == 5)  //已经是最高级了
            {
                UISprite_AlreadyMax.gameObject.SetActive(true);

                NGUITools.SetActive(UIButtonScale_CannotUpLevelButton.gameObject, false);
                NGUITools.SetActive(UISprite_CanUpLevelButton.gameObject, false);

                UILabel_OwnNum.gameObject.SetActive(false);
            }
            else
            {
                UILabel_OwnNum.gameObject.SetActive(true);

                ConfigData.Instance.BuildingConfigDic.TryGetValue(mSceneConfig.BuildingIDArray[mIndex], out CurBuildingConfig);
                if (CurBuildingConfig != null)
                {
                    Cfg_ItemConfig CurConfig;//拿到当前级别建筑需要的物品，即建筑升级花费的物品
                    ConfigData.Instance.ItemConfigDic.TryGetValue(CurBuildingConfig.CostItemID[curBuildingLevel], out CurConfig);
                    if (CurConfig != null)
                    {
                        int curOwnItemNum = PlayerItemManager.getItemNumById(CurConfig.ID);   //获得玩家拥有的当前物品数量
                        UILabel_OwnNum.text = "你有" + curOwnItemNum;

                        //当前级别建筑所需数量，和当前的物品
                        UISprite_CannotUpLevelCostIcon.spriteName = CurConfig.ItemIcon;
                        UISprite_CanUpLevelCostIcon.spriteName = CurConfig.ItemIcon;

                        //保证每次进来都能点击
                        EnableCollider();
                        //判断玩家当前拥有的该物品是否满足升级下一级建筑
                        //下一级建筑所需要的数量大于当前拥有的数量，则玩家满足不了升级，反之
                        if (CurBuildingConfig.CostItemNum[curBuildingLevel] > curOwnItemNum)
                        {
                            // A cost of 30 with 20 owned shows the cannot-upgrade button. With 30
                            // owned the can-upgrade button shows, because only a strictly larger
                            // cost blocks the upgrade.
                            NGUITools.SetActive(UIButtonScale_CannotUpLevelButton.gameObject, true);
                            NGUITools.SetActive(UISprite_CanUpLevelButton.gameObject, false);
                        }
                        else
                        {
                            NGUITools.SetActive(UISprite_CanUpLevelButton.gameObject, true);
                            NGUITools.SetActive(UIButtonScale_CannotUpLevelButton.gameObject, false);
                        }

                        // While slot 0's or slot 1's guide flag is unset, the can-upgrade button
                        // shows a free label in place of its cost icon and value.
                        if (mIndex == 0 && !NewGuideSaveData.HasExcutedBuildHouseGuide
                            || mIndex == 1 && !NewGuideSaveData.HasExcutedBuildAltarGuide)
                        {
                            NGUITools.SetActive(UILabel_Free.gameObject, true);
                            NGUITools.SetActive(UILabel_CanUpCostValue.gameObject, false);
                            NGUITools.SetActive(UISprite_CanUpLevelCostIcon.gameObject, false);
                        }
                        else
                        {
                            NGUITools.SetActive(UILabel_Free.gameObject, false);
                            NGUITools.SetActive(UILabel_CanUpCostValue.gameObject, true);
                            NGUITools.SetActive(UISprite_CanUpLevelCostIcon.gameObject, true);
                            UILabel_CannotUpCostValue.text = CurBuildingConfig.CostItemNum[curBuildingLevel].ToString();
                            UILabel_CanUpCostValue.text = CurBuildingConfig.CostItemNum[curBuildingLevel].ToString();
                        }
                    }
                }

                UISprite_AlreadyMax.gameObject.SetActive(false);
            }

            //重新设置建筑和建筑rank的显示
            for (int i = 0; i < 5; i++)
            {
                // Stage sprite names are the building's base name plus the stage number, so a base
                // name "House" gives "House0" through "House4".
                BuildingList[i].spriteName = mSceneConfig.BuildingNameArray[mIndex] + i;


                // At level 2, stages 0 and 1 show white with their rank marker, and stages 2 to 4
                // show black without one.
                if(i < curBuildingLevel)    //建筑级别
                {
                    SelectList[i].gameObject.SetActive(true);
                    BuildingList[i].color = Color.white;
                    BuildingList[i].MakePixelPerfect();
                }
                else
                {
                    SelectList[i].gameObject.SetActive(false);
                    BuildingList[i].color = Color.black;
                    BuildingList[i].MakePixelPerfect();
                }
            }

            // Hides the guide pointer on every refresh; ExcuteGuideBuild enables it again while
            // the guide runs.
            UISprite_GuideFinger.enabled = false;
            TweenPosition_GuideFinger.enabled = false;
        }
    }

    void InitEvent()
    {
        // Assigning onClick replaces any earlier handler, so the repeated Init on each page Open
        // does not stack handlers.
        UIEventListener.Get(this.UIButtonScale_CannotUpLevelButton.gameObject).onClick = OnClickCanNotUpLevelButton;
        UIEventListener.Get(this.UISprite_CanUpLevelButton.gameObject).onClick = OnClickCanUpLevelButton;
    }

    /// <summary>
    /// Callback in the params-object form used by the event dispatcher; it re-runs UpdateScreen and
    /// returns null.
    /// </summary>
    object OnUpdateInfo(params object[] objs)
    {
        UpdateScreen();
        return null;
    }

    void OnClickCanNotUpLevelButton(GameObject go)
    {
        // Passes the same item and amount to MinusItem as the affordable button does, and
        // UpgradeSuccess receives MinusItem's result.
        int itemID = CurBuildingConfig.CostItemID[curBuildingLevel];
        int itemNum = CurBuildingConfig.CostItemNum[curBuildingLevel];
        PlayerItemManager.MinusItem(itemID, itemNum, true, false, FlowReason.UpgradeBuilding, new System.Action<bool>(UpgradeSuccess), COMMERCIAL_BUY_SCENE.UpgradeBuilding);
    }

    void OnClickCanUpLevelButton(GameObject go)
    {
        int itemID = CurBuildingConfig.CostItemID[curBuildingLevel];
        int itemNum = CurBuildingConfig.CostItemNum[curBuildingLevel];

        // During the guide for slot 0 or slot 1, the upgrade is granted at once without spending
        // items.
        if (!NewGuideSaveData.HasExcutedBuildHouseGuide && mIndex == 0)
        {
            UpgradeSuccess(true);        
        }
        else if (!NewGuideSaveData.HasExcutedBuildAltarGuide && mIndex == 1)
        {
            UpgradeSuccess(true);        
        }
        else
        {
            PlayerItemManager.MinusItem(itemID, itemNum, true, false, FlowReason.UpgradeBuilding, new System.Action<bool>(UpgradeSuccess), COMMERCIAL_BUY_SCENE.UpgradeBuilding);
        }
        // Logs the click with the scene id and building id. The second log is sent only while at
        // least one guide flag is unset.
        DsTrack.Click(DlogSceneName.ClickUpgradeBuildItem, GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId.ToString(), CurBuildingConfig.ID.ToString());
        if (!NewGuideSaveData.HasExcutedBuildHouseGuide || !NewGuideSaveData.HasExcutedBuildAltarGuide )  //新手引导过程中埋点
            DsTrack.Click(DlogSceneName.NewGuide, "点击引导建筑升级按钮", string.Empty);
    }

    void UpgradeSuccess(bool success)
    {
        // A false result does nothing. Both guide branches jump straight to max level through
        // MaxLevelUp, while normal upgrades go up one step through StepLevelUp.
        if (success)
        {
            if (!NewGuideSaveData.HasExcutedBuildHouseGuide && mIndex == 0)
            {
                StopGuideBuild();

                // Only the slot 0 branch sets and saves a guide flag here.
                GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedBuildHouseGuide = true;
                GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
                SceneUtil.MaxLevelUp(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId, mIndex);
            }
            else if (!NewGuideSaveData.HasExcutedBuildAltarGuide && mIndex == 1)
            {
                StopGuideBuild();
                SceneUtil.MaxLevelUp(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId, mIndex);
            }
            else
            {
                SceneUtil.StepLevelUp(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId, mIndex);
            }

            StartCoroutine("StartBuildAnim");
            DsTrack.Click(DlogSceneName.ClickUpgradeBuildItemSuccess, GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId.ToString(), CurBuildingConfig.ID.ToString());

            // Each successful upgrade counts once toward the daily upgrade quest.
            DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Upgrade_Building, 1);
        }
    }

    /// <summary>
    /// 停止升级建筑的引导，可能是由于购买物品而停止
    /// </summary>
    public void StopGuideBuild()
    {
        // This stops the coroutine only because InitSuccess started it with the same string name.
        StopCoroutine("ExcuteGuideBuild");
        UISprite_GuideFinger.enabled = false;
        TweenPosition_GuideFinger.enabled = false;

        // Playing the clip, rewinding it to time 0, sampling and then stopping leaves the button
        // in the clip's first-frame pose, not wherever the loop happened to stop.
        string strAniClipName = m_kGuideUpgradeButtonAni.clip.name;
        m_kGuideUpgradeButtonAni.Play(strAniClipName);
        m_kGuideUpgradeButtonAni[strAniClipName].time = 0;
        m_kGuideUpgradeButtonAni.Sample();
        m_kGuideUpgradeButtonAni.Stop();

        m_kGuideMask.enabled = false;
        NGUITools.SetActive(m_kGuideDetail.gameObject, false);
    }

    /// <summary>
    /// 因为升级效果动画是一个步骤式事件，玩家可以通玩家可以通过点按而提前终止，所以当动效完成之前需禁用碰撞器
    /// </summary>
    public void DisableCollider()
    {
        // UpgradeBuildingPage.HideScreen calls this on all four slots; ShowScreen and UpdateScreen
        // turn the colliders back on.
        UIButtonScale_CannotUpLevelButton.GetComponent<BoxCollider>().enabled = false;
        UISprite_CanUpLevelButton.GetComponent<BoxCollider>().enabled = false;
    }

    public void EnableCollider()
    {
        UIButtonScale_CannotUpLevelButton.GetComponent<BoxCollider>().enabled = true;
        UISprite_CanUpLevelButton.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// 播放建筑升级的动效
    /// </summary>
    /// <returns></returns>
    IEnumerator StartBuildAnim()
    {
        // The page answers this event by hiding itself and disabling the slot colliders.
        EventDispatcher.GameWorld.DispatchEvent("HIDE_UPGRADE_BUILDING_SCREEN");
        yield return new WaitForSeconds(0.5f);
        ISingleton<StartSceneContainer>.Instance.PlayLevelUp(mIndex);
        // The two waits add up to eight seconds before the result is checked.
        yield return new WaitForSeconds(7.5f);
        // IsMaxLevel is asked about the scene's ID, not about this one building.
        if (!SceneUtil.IsMaxLevel(mSceneConfig.ID)) //如果不是最大级别，则显示购买升级界面，并更新炼金材料信息
        {
            EventDispatcher.GameWorld.DispatchEvent("SHOW_UPGRADE_BUILDING_SCREEN"); //直接刷新，保证玩家建筑的等级和升级详情界面一致
        }
        else
        {
            int unlockSceneID = SceneUtil.UpdateUnlockSceneInfo();
            // A positive id means a scene was unlocked; 0 or below skips the unlock animation, the
            // quest, the achievement and the log.
            if (unlockSceneID > 0)
            {
                EventDispatcher.GameWorld.DispatchEvent("START_UNLOCK_SCENE_ANIM", unlockSceneID);
                DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Unlock_Scenes, 1);
                AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Unlock_Scenes, 1, true);
                DsTrack.Click(DlogSceneName.buildSys, DlogButtonName.unLockSence, unlockSceneID.ToString());
            }
            yield return new WaitForSeconds(2f);
            UIManager.Open(UIPage.MainPage);
            // One frame passes between opening MainPage and popping the unlock popup.
            yield return null;
            if (!NewGuideSaveData.HasExcutedBuildAltarGuide)
            {
                UIManager.Pop(UIPop.UnlockScenePopUp);
            }   	
        }
    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// 引导进行状态
    /// </summary>
    /// <returns></returns>
    public IEnumerator ExcuteGuideBuild()
    {
        yield return new WaitForSeconds(0.4f);   //等待打开界面过渡效果

        m_kGuideMask.enabled = true;

        // The detail panel appears only during the house guide; the mask appears for both guides.
        if (!NewGuideSaveData.HasExcutedBuildHouseGuide && mIndex == 0)
        {
            NGUITools.SetActive(m_kGuideDetail.gameObject, true);
        }

        m_kGuideMask.alpha = 0;
        float dStartTime = Time.time;
        // At 0.25 s the ratio is 0.5 and the alpha is 0.3. The loop ends once more than 0.5 s has
        // passed, so the alpha keeps its last frame's value, at or just below 0.6.
        while (Time.time - dStartTime <= m_dShowGuideMaskDuration)
        {
            float dRatio = (Time.time - dStartTime) / m_dShowGuideMaskDuration;
            m_kGuideMask.alpha = Mathf.Lerp(dStartAlpha, dEndAlpha, dRatio);

            yield return null;
        }

        // Replays the button animation every 2.6 s while either guide flag is unset. The pointer
        // tween starts only while it is disabled, so it is not restarted on each pass.
        while (!NewGuideSaveData.HasExcutedBuildHouseGuide || !NewGuideSaveData.HasExcutedBuildAltarGuide)
        {
            m_kGuideUpgradeButtonAni.Play();
            yield return new WaitForSeconds(2.6f);

            if (!TweenPosition_GuideFinger.enabled)
            {
                UISprite_GuideFinger.enabled = true;
                TweenPosition_GuideFinger.PlayForward(false);
            }
        }
    }
}
