/*
 * Builds the PVP result screen after a round. Open hands UpdateUI to the base open as its success
 * callback. UpdateUI compares the round score with the opponent score from the last heartbeat,
 * pays crystals on a win, pays the round's gold in every case, and records best scores. It then
 * renders both characters into temporary render textures through their own cameras. m_resultFlag
 * is set inside UpdateUI before the two models are built, because the model setup reads it to pick
 * win or lose animations. Close stops every coroutine on this page and clears the match info. The
 * other members route buttons to other pages, drive the mystery box countdown and keep a gift-bag
 * icon in step with an event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DragonU3DSDK;
using DragonU3DSDK.Asset_Management;
using DragonU3DSDK.Network.API.ILProtocol;
using Newbie;
using UnityEngine;

public partial class PvpResultPage : PvpResultPageDetail
{
    /// <summary>
    /// Set on the first escape and cleared again in Open, so repeated escape presses before the
    /// page reopens do nothing.
    /// </summary>
    private bool m_closingPage = false;

    //0等待对手 1输 2赢
    private byte m_resultFlag = 0;

    public override int BaseUISettingState
    {
        get
        {
            // Flags are OR-ed into one bit set; this page asks for a box collider, a black mask
            // and the top shop bar.
            return BASE_UI_SETTING_STATE.UseBoxCollider |
                   BASE_UI_SETTING_STATE.UseBlackMask |
                   BASE_UI_SETTING_STATE.ShowTopShopUI;
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        ISingleton<GameController>.Instance.OnGameResultShow();
        // UpdateUI is given as the success callback, so the whole result is computed once the base
        // open reports success.
        base.Open(bShowOpenAnimation, UpdateUI);
        SingletonOnAwake<AudioManager>.Instance.PlayBackgroundMusic(Sound.Bg_Main, true);
        StartCoroutine(SetGiftBagIconUI());
        m_closingPage = false;
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UIButtonScale_StartButton.gameObject, OnClickPlay);
        AddUIClickEvent(UIButton_Upgrade.gameObject, OnClickUpgrade);
        AddUIClickEvent(uiBtn_RankButtonA.gameObject, OnClickRank);
        AddUIClickEvent(uiBtn_RankButtonB.gameObject, OnClickRank);
        AddUIClickEvent(UIWidget_BuildButton.gameObject, OnClickBuild);
        AddUIClickEvent(UIButtonScale_MysteryBoxButton.gameObject, OnClickBox);
        AddUIClickEvent(UIButton_GiftIconTex.gameObject, OnGiftBagIconClick);
        // Every button is wired to its handler, and the UPDATE_GIFT_SHOP registration refreshes
        // the gift icon whenever that event is dispatched.
        EventDispatcher.GameWorld.Regist("UPDATE_GIFT_SHOP", UpdateGiftBagIcon);
    }

    /// <summary>
    /// Chooses among win, loss and waiting from the last heartbeat, and must finish setting
    /// m_resultFlag before SetupMyModel and SetupHisModel run.
    /// </summary>
    public void UpdateUI()
    {
        //实例化模型，排行
        NGUITools.SetActive(uiLabel_newRecord.gameObject, false);
        // All result widgets start hidden so that each branch below turns on exactly one of win,
        // lose or wait.
        NGUITools.SetActive(UIWidget_Lose.gameObject, false);
        NGUITools.SetActive(UIWidget_Win.gameObject, false);
        NGUITools.SetActive(UIWidget_Lose.gameObject, false);
        NGUITools.SetActive(UIWidget_Wait.gameObject, false);
        var lastHb = PVPManager.LastHeartbeat;
        // The round score floored to an int, e.g. 1234.9 becomes 1234.
        var myScore = GetMyScore();

        StartCoroutine(RollText(myScore, UILabel_MyScore));
        // Week and all-time bests are raised independently, and only a new all-time best shows the
        // record label; e.g. a score above the week best but not the all-time best updates only
        // BestWeekScore.
        if (myScore > PVPManager.SaveData.BestWeekScore)
        {
            PVPManager.SaveData.BestWeekScore = myScore;
        }
        if (myScore > PVPManager.SaveData.BestScore)
        {
            PVPManager.SaveData.BestScore = myScore;
            NGUITools.SetActive(uiLabel_newRecord.gameObject, true);
        }

        // Persists the best-score changes before any reward is granted below.
        GDM.Save(SAVE_DATA_TYPE.PvpSaveData);

        if (null != PVPManager.MatchInfo)
        {
            UILabel_HisScoreMultiply.text = "*" + PVPManager.MatchInfo.enlarge;
        }
        UILabel_ScoreMultiply.text = "*" + ISingleton<PVPManager>.Instance.myEnlarge;
        UILabel_GoldNum.text = "+" + GameRoundInfo.GoldNum.Value;
        // This overwrites the multiplier text written two lines above, so the value from
        // GetScoreMulti is the one that stays on screen.
        UILabel_ScoreMultiply.text = "*" + GameRoundInfo.GetScoreMulti().ToString();

        // An end value of "1" means the opponent has finished and hisScore is final; with no
        // heartbeat or any other value the page shows the waiting state. int.Parse throws on a
        // non-numeric score or reward string, which would stop UpdateUI there.
        if (null != lastHb && lastHb.data.end == "1")
        {
            // 已经结算
            var hisScore = int.Parse(lastHb.data.hisScore);
            // Both scores count up on screen at once, each in its own coroutine.
            StartCoroutine(RollText(hisScore, UILabel_HisScore));

            var roomData = PVPManager.GetRoomById(PVPManager.CursorRoomId);
            var reward = int.Parse(roomData.reward);
            // A tie counts as a loss, because a win needs a strictly higher score; e.g. 500
            // against 500 takes the else branch.
            if (myScore > hisScore)
            {
                // 胜利                
                m_resultFlag = 2;

                // The extra reward is added only when server time is synced and now lies inside
                // the room's start and end times, both ends included; e.g. reward 10 with
                // exterReward 5 pays 15 crystals.
                if (ServerTime.Instance.Syned)
                {
                    var s = TimeUtils.GetNoralTime(roomData.startTime);
                    var e = TimeUtils.GetNoralTime(roomData.endTime);
                    if (ServerTime.Instance.CurrentDateTime >= s && ServerTime.Instance.CurrentDateTime <= e)
                    {
                        reward += int.Parse(roomData.exterReward);
                    }
                }

                uiLabel_reward.text = "+" + reward.ToString();

                //奖励发水晶
                PlayerItemManager.AddItem(
                    CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Crystal),
                    reward,
                    FlowReason.UnKnow,
                    null
                );

                NGUITools.SetActive(UIWidget_Win.gameObject, true);
                DsTrack.Click(DlogSceneName.PvpPage, DlogButtonName.PvpWin);
            }
            else
            {
                // 失败
                m_resultFlag = 1;

                NGUITools.SetActive(UIWidget_Lose.gameObject, true);
                DsTrack.Click(DlogSceneName.PvpPage, DlogButtonName.PvpDefeat);
            }
        }
        else
        {
            // Waiting pays no crystals, and the models keep their current animation because 0
            // matches neither result branch in the model setup; the round's gold is still granted
            // below.
            m_resultFlag = 0;
            UILabel_HisScore.text = "奔跑中。。。";
            NGUITools.SetActive(UIWidget_Wait.gameObject, true);
            // 继续等待对手结算

        }

        //放到结算里奖励金币
        PlayerItemManager.AddItem(
                    CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Gold),
                    GameRoundInfo.GoldNum.Value,
                    FlowReason.UnKnow,
                    null
                );
        // Each model gets a fresh temporary render texture the size of its UITexture with a 24-bit
        // depth buffer, and the one left from an earlier showing is released first so temporaries
        // do not pile up across reopenings.
        RenderTexture tempText = RenderTexture.GetTemporary(UITexture_MyModelTex.width, UITexture_MyModelTex.height, 24);
        if (UITexture_MyModelTex.mainTexture != null)
        {
            RenderTexture.ReleaseTemporary(UITexture_MyModelTex.mainTexture as RenderTexture);
        }
        UITexture_MyModelTex.mainTexture = tempText;
        // The camera draws its model into the same texture the UITexture shows, which is how the
        // 3D model appears inside the NGUI screen.
        PvpModel_MyModelCamera.targetTexture = tempText;

        RenderTexture tempText1 = RenderTexture.GetTemporary(UITexture_HisModelTex.width, UITexture_HisModelTex.height, 24);
        if (UITexture_HisModelTex.mainTexture != null)
        {
            RenderTexture.ReleaseTemporary(UITexture_HisModelTex.mainTexture as RenderTexture);
        }
        UITexture_HisModelTex.mainTexture = tempText1;
        PvpModel_HisModelCamera.targetTexture = tempText1;

        // Must follow the result branch above, because both setups read m_resultFlag.
        SetupMyModel();
        SetupHisModel();
        //获取免费值
        CheckBoxFreeState();

        // The build hint shows whenever the currently selected scene can be upgraded.
        NGUITools.SetActive(UISprite_BuildCanLevelUpTips.gameObject,
            SceneUtil.CanUpdateBySceneId(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId));

        //区分挑战和复活的统计
        DsTrack.MyCustomEventFlow(DlogSceneName.roundflow.ToString(), DlogButtonName.pvp.ToString(), Mathf.RoundToInt(GameRoundInfo.mPlayTime.Value).ToString());
        // Play time, run distance and score are rounded to whole numbers for the tracking events.
        DsTrack.MyCustomEventFlow(DlogSceneName.run.ToString(), Mathf.RoundToInt(GameRoundInfo.mRunDistance.Value).ToString(), Mathf.RoundToInt(myScore).ToString());
    }

    /// <summary>
    /// Returns to the PVP lobby page and logs the back action with the current room id.
    /// </summary>
    private void ClosePage()
    {
        UIManager.Open(UIPage.PvpPage);
        DsTrack.Click(DlogSceneName.PvpResultPage, DlogButtonName.BackBtn, PVPManager.CursorRoomId);

    }

    /// <summary>
    /// Stopping coroutines first halts RollText and the gift animation wait before the game is
    /// ended and the base close runs.
    /// </summary>
    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        // 关闭页显式关掉正在运行的协程
        StopAllCoroutines();
        // Ends the game session here, so it ends whichever path closes the page.
        ISingleton<GameController>.Instance.EndGame();
        PVPManager.MatchInfo = null;//关闭结算页时清除数据
        base.Close(bShowCloseAnimation, kOnCloseSuccess);
    }
    public override void OnEscape()
    {
        if (!m_closingPage)
        {
            m_closingPage = true;
            base.OnEscape();
            ClosePage();
        }
    }

    private void OnGiftBagIconClick()
    {
        GiftBagMgr.Instance.PopUpGiftPage(eGiftBagInWindows.OverGift, false, false, COMMERCIAL_BUY_SCENE.GameResult_Gift_Push);
    }

    private void OnClickBox(GameObject go)
    {
        UIManager.Open(UIPage.MysteryBoxPage);
        DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.MysteryBoxPage, string.Empty);
    }

    private void OnClickRank(GameObject go)
    {
        // Rank needs a valid play id; without one the click does nothing.
        if (!DrarolixTools.CheckPlayId())
        {
            return;
        }
        UIManager.Pop(UIPop.GradingRank);
        DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.RankUI, string.Empty);
    }

    private void OnClickUpgrade()
    {
        UIManager.Open(UIPage.NewCharacterPage);
        DsTrack.Click(DlogSceneName.PvpResultPage, DlogButtonName.CharacterPage);
    }

    public void OnClickBuild(GameObject go)
    {
        UIManager.Open(UIPage.UpgradeBuildingPage);
        DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.BuildButton, string.Empty);
        // The extra guide event is logged only while the build-house guide has not yet run.
        if (!NewGuideSaveData.HasExcutedBuildHouseGuide)
        {
            DsTrack.Click(DlogSceneName.NewGuide, "点击主界面引导的建筑按钮", string.Empty);
        }
    }

    /// <summary>
    /// Rematch checks the gold cost of the current room first; without enough gold a dialog shows
    /// and nothing else happens.
    /// </summary>
    private void OnClickPlay(GameObject btn)
    {
        string strRoomID = PVPManager.CursorRoomId;
        if (!PVPManager.CanPayByGold(strRoomID))
        {
            DialogPage.Show(DialogState.Yes, "金币不足！");
            return;
        }

        // Matching starts only after PvpPage has opened and runs on that page's own coroutine
        // runner, so it keeps going after this page stops its coroutines on close.
        UIManager.Open(UIPage.PvpPage,
        () =>
        {
            var pvpPage = UIManager.Get<PvpPage>(UIPage.PvpPage);
            pvpPage.StartCoroutine(pvpPage.StartMatch());
        });

        DsTrack.Click(DlogSceneName.PvpResultPage, DlogButtonName.PvpReMatch, PVPManager.CursorRoomId);
    }

    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        UIManager.Open(UIPage.PvpPage, () => { });
        DsTrack.Click(DlogSceneName.PvpResultPage, DlogButtonName.OnClickBack, string.Empty);
    }

    /// <summary>
    /// Sets how the mystery box button looks and, when nothing can be opened yet, starts a
    /// countdown that calls this method again when it ends.
    /// </summary>
    private void CheckBoxFreeState()
    {
        BoxSaveData data = GDM.getSaveAbleData<BoxSaveData>();
        long openFreeTime = data.m_uiFreeBoxOpenTime;
        // A free open time of 0, or one already reached, counts as a free box ready: free tips,
        // lit sprite, tween and effect on, countdown hidden.
        long curTime = ServerTime.Instance.CurrentTimeStamp;

        // 没有服务器时间的情况下设定不可打开
        if (openFreeTime == 0 || curTime >= openFreeTime)
        {
            UISprite_FreeTips.enabled = true;
            UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn_on";
            TweenScale_Icon.PlayForward(false);
            NGUITools.SetActive(m_kBoxRestTime.gameObject, false);
            NGUITools.SetActive(EffecGenerator_BoxEffect.gameObject, true);
        }
        else
        {
            // No free box yet; the button can still light up for an owned silver box whose time
            // has passed or for any owned golden box, but without the free tips.
            UISprite_FreeTips.enabled = false;

            //可白金宝箱开启时间点
            long PlatOpenTime = openFreeTime;
            //可银、白宝箱开启时间点
            long SilverOpenTime = data.m_uiSilverBoxOpenTime;

            //银宝箱时间到了但是没看次数用完 || 有白金宝箱可打开
            if ((data.OwnBoxNum > 0 && SilverOpenTime > 0 && curTime > SilverOpenTime) || (data.OwnGoldenBoxNum > 0))
            {
                UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn_on";
                TweenScale_Icon.PlayForward(false);
                NGUITools.SetActive(m_kBoxRestTime.gameObject, false);
                NGUITools.SetActive(EffecGenerator_BoxEffect.gameObject, true);
            }
            else
            {
                // The countdown aims at the earlier of the two open times, ignoring a silver time
                // of 0; e.g. free at 1000 and silver at 800 counts down to 800.
                if (SilverOpenTime > 0)
                {
                    PlatOpenTime = (SilverOpenTime < PlatOpenTime) ? SilverOpenTime : PlatOpenTime;
                }
                NGUITools.SetActive(m_kBoxRestTime.gameObject, true);
                // Re-runs the check when the target time arrives, so the button updates without
                // reopening the page.
                m_kBoxRestTime.SetTargetTime(PlatOpenTime, () => { CheckBoxFreeState(); });

                TweenScale_Icon.enabled = false;
                UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn";
                NGUITools.SetActive(EffecGenerator_BoxEffect.gameObject, false);
            }
        }
    }
    /// <summary>
    /// Counts a label up toward num in 0.1 s ticks over 1, 2 or 3 seconds chosen by magnitude, then
    /// writes the exact value.
    /// </summary>
    IEnumerator RollText(int num, UILabel label)
    {
        float time = 1.0f;
        if (num < 1000)
        {
            time = 1.0f;
        }
        else if (num < 1000000)
        {
            time = 2.0f;
        }
        else
        {
            time = 3.0f;
        }
        int curNum = 0;
        float total = time * 10.0f;
        // Step per tick; e.g. num 2500 gives time 2, total 20 and n 125, so the label shows 0,
        // 125, 250 and so on. A num below total gives a step of 0, so the label stays 0 until the
        // final write.
        int n = (int)(num / total);
        // Each tick shows the value before adding the step, so the first number shown is 0.
        while (time > 0.0f)
        {
            yield return new WaitForSeconds(0.1f);
            time = time - 0.1f;
            label.text = string.Format("{0}", curNum);
            curNum = curNum + n;
        }
        // The final write makes up whatever the integer steps left short of num.
        label.text = string.Format("{0}", num);
    }

    private int GetMyScore()
    {
        var score = GameRoundInfo.Score;

        var ch = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        int pet = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;

        int intScore = Mathf.FloorToInt(score.Value);

        return intScore;
    }

    #region 礼包图标

    /// <summary>
    /// Handler for UPDATE_GIFT_SHOP; it returns null to fit the dispatcher's handler signature.
    /// </summary>
    private object UpdateGiftBagIcon(params object[] objs)
    {
        NGUITools.SetActive(UITexture_GiftIconTex.gameObject, ShouldShowGiftBagIcon() ? true : false);
        return null;
    }

    private bool ShouldShowGiftBagIcon()
    {
        // The icon shows only outside the operator version and when an over-game gift page is
        // available.
        return !SkyNet.IsOperatorVersion() && GiftBagMgr.Instance.ExistPopUpGiftPage(eGiftBagInWindows.OverGift) != null;
    }

    IEnumerator SetGiftBagIconUI()
    {
        bool shouldShowGiftBagIcon = ShouldShowGiftBagIcon();
        if (shouldShowGiftBagIcon)
        {
            // Keeps the current texture when the manager has no result icon.
            UITexture_GiftIconTex.mainTexture = GiftBagMgr.Instance.resultGiftBagIcon == null ? UITexture_GiftIconTex.mainTexture : GiftBagMgr.Instance.resultGiftBagIcon;
        }
        NGUITools.SetActive(UITexture_GiftIconTex.gameObject, shouldShowGiftBagIcon ? true : false);

        // The looping gift animation starts half a second after the icon is set, and only when the
        // animation and its clip both exist.
        if (uiAnim_giftBag != null && uiAnim_giftBag.GetClip("giftbagAnim") != null)
        {
            yield return new WaitForSeconds(0.5f);
            uiAnim_giftBag.wrapMode = WrapMode.Loop;
            uiAnim_giftBag.Play("giftbagAnim", PlayMode.StopAll);
        }
    }

    #endregion

    #region 构建结果模型

    /// <summary>
    /// 构建自己角色模型
    /// </summary>
    protected void SetupMyModel()
    {
        int iCharID = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        int iPetID = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
        CharacterModelController mainChController = SetupCharacterModel(iCharID, PvpModelPos_MyModelPos);
        // Win sets UIPVP to 3 and loss to 4; the waiting state sets nothing, leaving the animator
        // as it was.
        if (m_resultFlag == 2)
        {
            mainChController.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 3);
        }
        else if (m_resultFlag == 1)
        {
            mainChController.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 4);
        }


    }

    /// <summary>
    /// 构建对手模型
    /// </summary>
    protected void SetupHisModel()
    {
        //默认大侠和红黄皮卡
        int iCharID = 60001;
        int iPetID = 70001;
        // Without match info the default ids above are kept; with it the ids come from strings,
        // and int.Parse throws if they are not numeric.
        bool isMatched = null != PVPManager.MatchInfo;
        if (isMatched)
        {
            iCharID = int.Parse(PVPManager.MatchInfo.character);
            iPetID = int.Parse(PVPManager.MatchInfo.pet);
        }
        CharacterModelController hisChController = SetupCharacterModel(iCharID, PvpModelPos_HisModelPos);

        // 没匹配的时候暂停Animator
        var animator = PvpModelPos_HisModelPos.GetComponentInChildren<Animator>();
        if (null != animator)
        {
            animator.enabled = isMatched;
        }

        // The opponent gets the opposite value: 4 when the player wins and 3 when the player
        // loses.
        if (m_resultFlag == 2)
        {
            hisChController.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 4);
        }
        else if (m_resultFlag == 1)
        {
            hisChController.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 3);
        }

    }

    /// <summary>
    /// Reuses the model already under pos when its config id matches; otherwise it recycles that
    /// model and creates the requested character. Either way the model ends up on the slot's layer.
    /// </summary>
    protected CharacterModelController SetupCharacterModel(int iCharId, PvpModelPos pos)
    {
        CharacterModelController chController = null;
        if (null != pos.ActiveModel)
        {
            chController = pos.ActiveModel.GetComponent<CharacterModelController>();
            if (chController.Config.ID == iCharId)
            {
                NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
            }
            else
            {
                CharacterPreLoader.Instance.RecycleElfModel(chController);
                pos.ActiveModel = null;
            }
        }
        if (null == pos.ActiveModel)
        {
            // Created as a child of the slot at zero position, identity rotation and unit scale.
            chController = CharacterPreLoader.Instance.CreatElfModel(iCharId, false, false, pos.transform, Vector3.zero, Quaternion.identity, Vector3.one);
            pos.ActiveModel = chController.transform;
            NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
        }
        
        return chController;
    }

    /// <summary>
    /// Pet version of SetupCharacterModel with the same reuse and recycle rules; an id missing from
    /// the pet config leaves the slot untouched.
    /// </summary>
    public void SetPetModel(int PetID, PvpModelPos pos)
    {
        if (!ConfigData.Instance.PetConfigDic.ContainsKey(PetID))
        {
            return;
        }
        if (null != pos.ActiveModel)
        {
            NewPetModelController petController = pos.ActiveModel.GetComponent<NewPetModelController>();
            if (petController.Config.ID == PetID)
            {
                NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
            }
            else
            {
                NewPetPreLoader.Instance.RecycleElfModel(petController);
                pos.ActiveModel = null;
            }
        }
        if (null == pos.ActiveModel)
        {
            NewPetModelController petController = NewPetPreLoader.Instance.CreatPetModel(PetID, false, false, pos.transform);
            // A newly created pet is put in its idle state before it is shown.
            petController.SetIdleState(true, false);
            pos.ActiveModel = petController.transform;
            NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
        }
    }

    #endregion
}
