using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DolphinShare;
using UnityConfigure;
using LitJson;
using SimpleJSON;

/// <summary>
/// Uses the widget fields inherited from NewGameResultUIDetail (UILabel_*, TweenScale_*, UISprite_*
/// and so on) and overrides its Open, Close, escape and back handling.
/// </summary>
public class NewGameResultUIMgr : NewGameResultUIDetail
{
    /// <summary>
    /// Number of rank rows SetRankInfo walks; rows with no matching entry in MyRangeRankList are
    /// hidden, not removed.
    /// </summary>
    const int    MAX_SHOW_RANK_ITEM = 20;
    /// <summary>
    /// The double-gold purchase takes mDoubleGoldCost units of the item of this type before any
    /// gold is added.
    /// </summary>
    const PLAYER_ITEM_TYPE mDoubleGoldItemType = PLAYER_ITEM_TYPE.Diamond;
    const CurrencyType mDoubleGoldPriceType = CurrencyType.Diamond;
    const int mDoubleGoldCost = 20;
    /// <summary>
    /// Seconds over which ShowMysteryBoxGuide scales the box button from 0 to full size along
    /// m_kGuideShowBoxButtonCurve.
    /// </summary>
    const float m_dGuideShowBoxButtonDuration = 0.5f;
    /// <summary>
    /// Seconds for the guide mask fade; SetGiftBagIconUI also waits this long before looping the
    /// gift animation.
    /// </summary>
    const float m_dShowGuideMaskDuration = 0.5f;
    /// <summary>
    /// Row prefab that SetRankInfo clones into UIGrid_RankGrid when the grid has no child at the
    /// needed index.
    /// </summary>
    [SerializeField]
    NewRankItem m_kRankItem;  	   

    /// <summary>
    /// Model shown on the result screen; it is recycled before a new one is made on each open and
    /// again when the page closes, so at most one is held.
    /// </summary>
    private CharacterModelController m_kCurrentCharacterModel;

    public Animation giftbagAnim;

    [SerializeField]
    RestTimeBaseManager m_kBoxRestTime = null;

    private string mPicPath = string.Empty;
    private Vector3 mGoldIconOriginal = new Vector3();

    /// <summary>
    /// Copies of the round's raw score and gold, taken at the start of OpenTweenAndReportScore.
    /// </summary>
    VarFloat originalScore = new VarFloat(0);
    VarInt originalGoldNum = new VarInt(0);

    /// <summary>
    /// dEndScore is the floored base score, dEndGoldNum the gold after multipliers (doubled again
    /// after a purchase), and dEndScoreFinal the base score plus that gold converted to score.
    /// </summary>
    VarInt dEndScore = new VarInt(0);
    VarInt dEndScoreFinal = new VarInt(0);
    VarInt dEndGoldNum = new VarInt(0);
    /// <summary>
    /// True when dEndScoreFinal beat the saved best score; read at the end of the count-up chain to
    /// show the badge.
    /// </summary>
    private bool bHistoryHigh = false;

    /// <summary>
    /// Becomes true only at the end of the count-up chain and is reset to false after a successful
    /// purchase, so double gold can be bought once per open and never while numbers are still
    /// counting.
    /// </summary>
    private bool isGoldTweenFinish = false;
    /// <summary>
    /// Captured in Init so SetGiftBagIconUI has a texture to fall back on when no gift icon is
    /// supplied.
    /// </summary>
    private Texture m_kDefaultGiftBagIconTexture;

    /// <summary>
    /// Set when the opening animation is skipped; TweenNumber checks it each frame and jumps to its
    /// end value. TweenScore clears it as each new count-up starts, so a skip ends only the
    /// count-ups running at that moment.
    /// </summary>
    private bool m_bSkipTweenNumber = false;

    [SerializeField]
    private AnimationCurve m_kGuideShowBoxButtonCurve = null;

    [SerializeField]
    private Animation m_kMysteryBoxShakingAni = null;

    /// <summary>
    /// Alpha range the guide mask fades through in ShowMysteryBoxGuide.
    /// </summary>
    float dStartAlpha = 0.0f;
    float dEndAlpha = 0.6f;

    public override int BaseUISettingState
    {
        get
        {
            // Flags are combined by bitwise OR, so the base page gets both the box-collider and
            // the top-shop behaviour.
            return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.ShowTopShopUI;
        }
    }

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(UISprite_DoubleGoldBtn.gameObject, OnClickDoubleGoldBtn);
        AddUIClickEvent(UITexture_GiftIconTex.gameObject, OnGiftBagIconClick);
        AddUIClickEvent(UIWidget_MysteryBoxButton.gameObject, OnClickBox);
        AddUIClickEvent(UIButtonScale_BuildButton.gameObject, OnClickBuild);
        AddUIClickEvent(UIButtonScale_StartButton.gameObject, OnClickStart);
        AddUIClickEvent(UISprite_ShareBtn.gameObject, OnClickShareBtn);

        // These finish hooks are what start the gold and score count-ups; nothing else in this
        // class calls OnGoldTweenFinish or OnScoreTweenFinish.
        TweenScale_ResultGoldLab.AddOnFinished(OnGoldTweenFinish);
        TweenScale_HighScoreBg.AddOnFinished(OnScoreTweenFinish);

        // Event handlers refresh the gift icon and hide the share button when these game-world
        // events are dispatched while the page exists.
        EventDispatcher.GameWorld.Regist("UPDATE_GIFT_SHOP", UpdateGiftBagIcon);
        EventDispatcher.GameWorld.Regist("UPDATE_SHARE_BTN", OnUpdateShareBtn);
        // Taken before any Open can replace mainTexture, so it holds the texture the widget came
        // with.
        m_kDefaultGiftBagIconTexture = UITexture_GiftIconTex.mainTexture;
    }

    /// <summary>
    /// Spends diamonds to double this round's gold. Clicks are logged but ignored until the
    /// count-up chain has finished and the box guide is done.
    /// </summary>
    void OnClickDoubleGoldBtn()
    {
        DsTrack.Click(DlogSceneName.GameResultUI, DlogButtonName.OnClickDoubleCoin, string.Empty);
        if (isGoldTweenFinish && NewGuideSaveData.HasExcutedBoxGuide)
        {
            Cfg_ItemConfig item = ItemUtil.GetItemByType(mDoubleGoldItemType);
            // The purchase result arrives in the callback; all gold, rank and quest changes happen
            // only when success is true.
            PlayerItemManager.MinusItem(item.ID, mDoubleGoldCost, true, false, FlowReason.Revive,
                success =>
                {
                    if (success)
                    {
                        // Counts the label from the current gold to twice that value over 0.7
                        // seconds with no start delay.
                        StartCoroutine(TweenScore(dEndGoldNum.Value, 2 * dEndGoldNum.Value, UILabel_ResultGoldLab, null, 0.7f, 0.0f));
                        // Gold equal to the old dEndGoldNum was already credited at open, so
                        // adding the same amount again leaves the player credited with double.
                        PlayerItemManager.AddItem(CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Gold), dEndGoldNum.Value, FlowReason.GetGoldInGame);
                        // Must follow the two lines above, which both need the undoubled value.
                        dEndGoldNum.Value = dEndGoldNum.Value * 2;

                        int runDistance = Mathf.RoundToInt(GameRoundInfo.mRunDistance.Value);
                        int playTime = Mathf.RoundToInt(GameRoundInfo.mPlayTime.Value);

                        // Background widens 22 units per extra digit of gold; for example 900 gold
                        // has 3 digits, so width = 153 + 2 × 22 = 197.
                        UISprite_HighScoreBg.width = (int)(153 + (dEndGoldNum.Value.ToString().Length - 1) * 22);

                        // Shifts the multiplier label left 5 units per extra digit, matching the
                        // widening above; 3 digits gives x = -92 - 10 = -102.
                        UILabel_ScoreMultiply.transform.localPosition = new Vector3(-92 - (dEndGoldNum.Value.ToString().Length - 1) * 5, UILabel_ScoreMultiply.transform.localPosition.y, UILabel_ScoreMultiply.transform.localPosition.z);

                        // Re-uploads the same final score with the doubled gold, and SetRankUI
                        // reloads the rank list when the upload returns.
                        RankNetwork.s_Instance.UploadRankScore(dEndScoreFinal.Value, SetRankUI, runDistance, playTime, dEndGoldNum.Value, GameRoundInfo.RedPocketItemCount.Value, SceneUnlockSaveData.SceneLevel);

                        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Get_Bean, dEndGoldNum.Value);
                        // The single-run quest gets the new total, while the cumulative quest gets
                        // only the added half, because the original amount was already reported in
                        // OpenTweenAndReportScore.
                        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Get_Bean, dEndGoldNum.Value/2);
                        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
                        // Clearing the flag and hiding the button prevents a second purchase
                        // during this open.
                        isGoldTweenFinish = false;
                        NGUITools.SetActive(UISprite_DoubleGoldBtn.gameObject, false);
                        DsTrack.Click(DlogSceneName.GameResultUI, DlogButtonName.OnBuyDoubleCoinSuccess, string.Empty);

                    }
                }, COMMERCIAL_BUY_SCENE.Result_Double_Gold);
        }
    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        // Share button visibility follows ShareNet at each open; the UPDATE_SHARE_BTN event can
        // hide it later.
        NGUITools.SetActive(UISprite_ShareBtn.gameObject, ShareNet.Instance.bShowShare);

        // 最先初始化开始动画 延长等待时间
        UIGameResultOrderManager.Instance.StartShow();

        ISingleton<GameController>.Instance.OnGameResultShow();

        // Everything in this lambda runs after the base open animation completes; the lines after
        // this call run immediately.
        base.Open(bShowOpenAnimation, () =>
        {
            // Retry counter captured by the closure, allowing up to 3 retries, so at most 4
            // submissions in total.
            int iReTryTime = 0;
            int iPickExchangeNum = GameRoundInfo.PickExchangeNum.Value;
            if (iPickExchangeNum > 0)
            {
                System.Action<bool> actSubmitExchange = null;
                // Declared as null first so the lambda can pass itself to SubmitExchange when
                // retrying.
                actSubmitExchange = (bool obj) =>
                {
                    if (obj)
                    {
                        // The amount shown is the pick count divided by 10; for example 25 picks
                        // show 2.5.
                        DialogPage.Show(DialogState.Yes, "恭喜游戏中获得" + iPickExchangeNum * 1.0f / 10 + "元话费券(登陆签到可获得更多的话费券)", "提示", null, "确定", "取消", false);
                        DsTrack.Click(DlogSceneName.luckyStar, DlogButtonName.gameResult_pop_tips, string.Empty);
                    }
                    else
                    {
                        if (iReTryTime < 3)
                        {
                            iReTryTime++;
                            CollectExchangeNet.SubmitExchange(iPickExchangeNum, ExchangeUpdateSource.GameCollect, "Dis: " + GameRoundInfo.mRunDistance.Value + ",Time: " + GameRoundInfo.mPlayTime.Value, actSubmitExchange);
                        }
                    }
                };
                CollectExchangeNet.SubmitExchange(iPickExchangeNum, ExchangeUpdateSource.GameCollect, "Dis: " + GameRoundInfo.mRunDistance.Value + ",Time: " + GameRoundInfo.mPlayTime.Value, actSubmitExchange);

            }
            else
            {
                // With nothing picked, a zero-amount request with the ExchangeUse source is still
                // sent, with no callback.
                CollectExchangeNet.SubmitExchange(0, ExchangeUpdateSource.ExchangeUse, "request info");
            }

            // 开始动画播放完成回调
            if (kOnOpenSuccess != null)
                kOnOpenSuccess();

            PlayerController.Instance.OnEndGame();
        });
        // Per-open state is reset here because the same page object is reused across rounds.
        isGoldTweenFinish = false;
        UISprite_GuideMask.enabled = false;
        // Box and build buttons stay hidden until the box guide has run; ShowMysteryBoxGuide makes
        // the box button appear itself.
        NGUITools.SetActive(UIWidget_MysteryBoxButton.gameObject,NewGuideSaveData.HasExcutedBoxGuide);
        NGUITools.SetActive(UIButtonScale_BuildButton.gameObject, NewGuideSaveData.HasExcutedBoxGuide);
        NGUITools.SetActive(UISprite_DoubleGoldBtn.gameObject, true);
        UISprite_GuideBoxFinger.enabled = false;
        TweenPosition_GuideBoxFinger.enabled = false;
        SingletonOnAwake<AudioManager>.Instance.PlayBackgroundMusic(Sound.Bg_Main, true,0.25f);

        // Must run before the count-ups start, since it sets dEndScore, dEndGoldNum and
        // dEndScoreFinal and clears the labels.
        OpenTweenAndReportScore();
        StartCoroutine("SetGiftBagIconUI");

        CheckJumpTimes();
        CheckBoxFreeState();
        CheckBuildTipsState();
    }

    /// <summary>
    /// Reports the no-jump distance achievement only when the player made zero jumps this round.
    /// </summary>
    private void CheckJumpTimes()
    {
        if (PlayerController.Instance.GetJumpTimes() == 0)
        {
            AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Single_Run_Without_Jump, GameRoundInfo.RunDistancesWithoutJump.Value);
        }
    }

    private void CheckBuildTipsState()
    {
        // The build tip appears only when the currently selected scene can be upgraded.
        NGUITools.SetActive(UISprite_BuildCanLevelUpTips.gameObject, SceneUtil.CanUpdateBySceneId(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId));
    }

    public void OnScoreTweenFinish()
    {
        // Counts the score label from 0 to the base score, before the gold is converted.
        StartCoroutine(TweenScore(0, dEndScore.Value, UILabel_HighScoreLab, null, 0.7f));
    }

    /// <summary>
    /// When the final score is 0 there is nothing to add, so it goes straight to the end of the
    /// chain with no effect or count-up.
    /// </summary>
    public void PlayFinalScoreAnim()
    {
        if (dEndScoreFinal.Value == 0)
        {
            OnScoreAdditionTweenFinish();
        }
        else
        {
            PlayScoreEffect(() =>
            {
                if (dEndScoreFinal.Value != 0)
                {
                    TweenScale_HighScoreLab.ResetToBeginning();
                    TweenScale_HighScoreLab.PlayForward();
                }

                // StartCoroutine cannot run on an inactive GameObject, so the count-up is skipped
                // if the page was hidden while the effect flew.
                if (this.gameObject.activeInHierarchy)
                {
                    // Starts counting from base score to final score after a delay equal to the
                    // label's scale tween duration, so the pop plays first.
                    StartCoroutine(TweenScore(dEndScore.Value, dEndScoreFinal.Value, UILabel_HighScoreLab, OnScoreAdditionTweenFinish, 0.7f, TweenScale_HighScoreLab.duration));
                }
            });
        }
    }

    public void OnGoldTweenFinish()
    {
        // Counts gold from 0, then hands off to PlayFinalScoreAnim to add the converted gold to
        // the score.
        StartCoroutine(TweenScore(0, dEndGoldNum.Value, UILabel_ResultGoldLab, PlayFinalScoreAnim, 0.7f));
    }

    public void PlayScoreEffect(System.Action callback)
    {
        #region 比较和UILabel_HighScoreLab的相对位置然后播放动画
        // Target is expressed relative to this page's transform so the effect, created under the
        // gold label's parent, can arc to it.
        Vector3 mHighScoreLabelPosition = NGUIUtils.GetPositionToParent(UILabel_HighScoreLab.transform, transform);
        #endregion

        #region 播放动画特效
        float dDuration = SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengjijingyan_EF);
        // The effect is placed at the gold label, lasts as long as the shengjijingyan_EF effect,
        // and receives the callback that continues the chain.
        Transform effectInstance = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect
        (eEffectType.shengjijingyanqiu_EF, UILabel_ResultGoldLab.transform.parent, dDuration, UILabel_ResultGoldLab.transform.localPosition, Quaternion.identity, callback);
        TweenPositionArc pathScript = effectInstance.GetComponent<TweenPositionArc>();

        if (pathScript)
        {
            // Offset curve that starts and ends at 0 and dips to -0.8 halfway, bending the path
            // into an arc.
            AnimationCurve _curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, -0.8f), new Keyframe(1f, 0));
            pathScript.startPlay(mHighScoreLabelPosition, 0.4f, _curve);
        }
        #endregion				
    }

    public void OnScoreAdditionTweenFinish()
    {
        // The new-high-score badge is shown only when this round beat the saved best.
        if (bHistoryHigh)
        {
            NGUITools.SetActive(UISprite_NewHighScore.gameObject, true);
            UITweener[] twScempts = UISprite_NewHighScore.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < twScempts.Length; i++)
            {
                // Only tweens with the InWindow type are replayed. A TweenScale whose target y
                // scale is 0 is skipped, so only tweens that do not shrink the badge to zero
                // height run.
                if (twScempts[i].tweenType == UITweener.TweenType.InWindow)
                {
                    if (twScempts[i] is TweenScale)
                    {
                        if ((twScempts[i] as TweenScale).to.y == 0)
                        {
                            continue;
                        }
                    }
                    twScempts[i].ResetToBeginning();
                    twScempts[i].PlayForward();
                }
            }
        }
        // A player who has not done the box guide gets it here, once the numbers have finished
        // counting.
        if (!NewGuideSaveData.HasExcutedBoxGuide)
        {
            StartCoroutine(ShowMysteryBoxGuide());
        }
        // Opens the double-gold purchase; set last so it happens only after every earlier step of
        // the chain.
        isGoldTweenFinish = true;
    }

    protected override void OnSkipOpenThreadFinish()
    {
        base.OnSkipOpenThreadFinish();
        // Ends any count-up still running; see m_bSkipTweenNumber.
        m_bSkipTweenNumber = true;
    }


    private void OpenTweenAndReportScore()
    {
        originalScore.Value = GameRoundInfo.Score.Value;
        originalGoldNum.Value = GameRoundInfo.RealGoldNum.Value;
        VarFloat uiRunDistance = GameRoundInfo.mRunDistance;
        int currentHistoricalBestScore = GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore;
        int currentSelectedCharacterId = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
        int currentSelectedPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;

        // Base score is floored; for example 1234.9 becomes 1234.
        dEndScore = new VarInt(Mathf.FloorToInt(originalScore.Value));
        float totalIncreaseGoldMultiply = SingleTon<PetSkillManager>.Instance.GoldMultiply + GDM.getSaveAbleData<GameData>().ItemSocreMulti;
        // Example: 100 raw gold with pet and item multipliers of 0.3 and 0.2 gives floor(100 ×
        // 1.5) = 150.
        dEndGoldNum = new VarInt(Mathf.FloorToInt(originalGoldNum.Value * (1 + totalIncreaseGoldMultiply)));
        // The final score depends on the multiplied gold, so it must be computed after
        // dEndGoldNum.
        dEndScoreFinal.Value = dEndScore.Value + SceneUtil.CalculateGoldToScore(dEndGoldNum.Value);

        // This is the only place the normal reward is credited; the double-gold purchase adds the
        // same amount again.
        PlayerItemManager.AddItem(CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Gold), dEndGoldNum.Value, FlowReason.GetGoldInGame);
        PlayerItemManager.AddItem(CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Diamond), GameRoundInfo.DiamondNum.Value, FlowReason.GetDiamondInGame);

        UILabel_HighScoreLab.text = string.Empty;
        UILabel_ScoreMultiply.text = "*" + GameRoundInfo.GetScoreMulti();
        UILabel_ResultGoldLab.text = string.Empty;

        // Same width rule as after a purchase: for example 150 gold gives 153 + 2 × 22 = 197.
        UISprite_HighScoreBg.width = (int)(153 + (dEndGoldNum.Value.ToString().Length - 1) * 22);

        UILabel_ScoreMultiply.transform.localPosition = new Vector3(-92 - (dEndGoldNum.Value.ToString().Length - 1) * 5, UILabel_ScoreMultiply.transform.localPosition.y, UILabel_ScoreMultiply.transform.localPosition.z);

        NGUITools.SetActive(UISprite_NewHighScore.gameObject, false);
        // Recycles the model from an earlier open before creating one for the currently selected
        // character.
        if (m_kCurrentCharacterModel != null)
        {
            CharacterPreLoader.Instance.RecycleElfModel(m_kCurrentCharacterModel);
            m_kCurrentCharacterModel = null;
        }
        m_kCurrentCharacterModel = CharacterPreLoader.Instance.CreatElfModel(currentSelectedCharacterId, false, false, TweenPosition_CharacterTrans.transform).GetComponent<CharacterModelController>();


        // Strictly greater, so tying the best score does not count as a new record or trigger a
        // save.
        bHistoryHigh = dEndScoreFinal.Value > currentHistoricalBestScore;
        if (bHistoryHigh)
        {
            GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore = dEndScoreFinal.Value;
            GDM.Save(SAVE_DATA_TYPE.GameData);

            EventDispatcher.GameWorld.DispatchEvent("UPDATE_HIGHEST_SCROE", new object[] { });
        }
        int runDistance = Mathf.RoundToInt(uiRunDistance.Value);
        int playTime = Mathf.RoundToInt(GameRoundInfo.mPlayTime.Value);


        // Fills the player's own row from saved data, including any new best just written, before
        // the network answers.
        SetHostRankInfo();
        // The grid stays hidden and the tips label shown until SetRankUI gets a rank list back.
        NGUITools.SetActive(UIGrid_RankGrid.gameObject, false);
        NGUITools.SetActive(UILabel_Tips.gameObject, true);
        RankNetwork.s_Instance.UploadRankScore(dEndScoreFinal.Value, SetRankUI, runDistance, playTime, dEndGoldNum.Value, GameRoundInfo.RedPocketItemCount.Value, SceneUnlockSaveData.SceneLevel);

        DsTrack.Click(DlogSceneName.ReviveCount, ReviveMode.currentGameReviveCount.ToString(), string.Empty);

        DsTrack.MyCustomEventFlow(DlogSceneName.roundflow.ToString(), DlogButtonName.endless.ToString(),
             Mathf.RoundToInt(GameRoundInfo.mPlayTime.Value).ToString());

        DsTrack.MyCustomEventFlow(DlogSceneName.run.ToString(),
                    Mathf.RoundToInt(GameRoundInfo.mRunDistance.Value).ToString(), Mathf.RoundToInt(dEndScoreFinal.Value).ToString());

        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Single_Get_Bean, dEndGoldNum.Value);
        // Both quests get the full gold here; a later purchase reports only the extra half to the
        // cumulative quest.
        DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Get_Bean, dEndGoldNum.Value);
        GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);

    }

    /// <summary>
    /// Called when a score upload returns; it requests the rank list and rebuilds the rows when the
    /// request reports a network connection.
    /// </summary>
    private void SetRankUI()
    {
        UIGrid_RankGrid.Reposition();
        UILabel_Tips.text = "正在读取排行信息";
        RankNetwork.s_Instance.ReqRankList(0, 50, 1, (bool haveNet) =>
            {
                // Set to the network-lost message before the check, so it stays visible only when
                // haveNet is false, because success hides the label.
                UILabel_Tips.text = "网络丢失，排行榜跑到异次元去了~";
                if (haveNet)
                {
                    NGUITools.SetActive(UIGrid_RankGrid.gameObject, true);
                    SetRankInfo();
                    SetHostRankInfo();
                    NGUITools.SetActive(UILabel_Tips.gameObject, false);
                }
            },false,false);
    }

    private void SetHostRankInfo()
    {
        // The label named ID shows the saved best score, not an ID.
        UILabel_RankItemIDLab.text = GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore.ToString();
        UILabel_RankItemNameLab.text = UserInfoManager.NickName.ToString();

        Cfg_CharacterConfig characterconfig = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out characterconfig))
        {
            Cfg_ItemConfig itemConfig = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(characterconfig.ItemId, out itemConfig))
            {
                UISprite_RankItemHead.spriteName = itemConfig.ItemIcon;
            }
        }
        RankData hostRankData = RankDataMgr.s_Instance.MyRankData;
        if (hostRankData != null)
        {
            int hostRank = hostRankData.rank;
            // Ranks 1 to 3 use a medal sprite whose name is built from the rank, e.g. rank 2 gives
            // "UI_ranking_NO2_icon"; other ranks show a number.
            if (hostRank > 0 && hostRank <= 3)
            {
                UISprite_RankItemIcon.spriteName = "UI_ranking_NO" + hostRank + "_icon";
                NGUITools.SetActive(UILabel_RankItemRankLab.gameObject, false);
                NGUITools.SetActive(UISprite_RankItemIcon.gameObject, true);
            }
            else
            {
                // Ranks above 9999999 show the not-ranked text instead of the number; a rank of 0
                // or below falls here and is shown as a number.
                UILabel_RankItemRankLab.text = (hostRank <= 9999999 ? hostRank.ToString() : "未上榜");
                NGUITools.SetActive(UISprite_RankItemIcon.gameObject, false);
                NGUITools.SetActive(UILabel_RankItemRankLab.gameObject, true);
            }
        }
        else
        {
            // With no rank data yet, the row shows rank "0".
            UILabel_RankItemRankLab.text = "0";
            NGUITools.SetActive(UISprite_RankItemIcon.gameObject, false);
            NGUITools.SetActive(UILabel_RankItemRankLab.gameObject, true);
        }
    }

    /// <summary>
    /// Reuses grid children by index and clones m_kRankItem only where a child is missing, so
    /// repeated calls don't grow the grid past MAX_SHOW_RANK_ITEM rows.
    /// </summary>
    private void SetRankInfo()
    {
        for (int i = 0; i < MAX_SHOW_RANK_ITEM; i++)
        {
            RankData rankData = GetMyRangeRankDataByRank(i);
            NewRankItem rankItem = null;
            if (UIGrid_RankGrid.GetChild(i) != null)
            {
                rankItem = UIGrid_RankGrid.GetChild(i).GetComponent<NewRankItem>();
            }
            else
            {
                rankItem = NGUITools.AddChild(UIGrid_RankGrid.gameObject, m_kRankItem.gameObject).GetComponent<NewRankItem>();
            }
            if (rankItem != null)
            {
                if (rankData != null)
                {
                    rankItem.SetRankItem(rankData.score.ToString(), rankData.nick, rankData.rank, rankData.role);
                }
                NGUITools.SetActive(rankItem.gameObject, rankData != null);
            }
            // Row 0 decides the tips label: it stays visible only when the list has no entries.
            if (i == 0)
            {
                NGUITools.SetActive(UILabel_Tips.gameObject, rankData == null);
            }
        }
        UIGrid_RankGrid.Reposition();
    }

    private RankData GetMyRangeRankDataByRank(int rankId)
    {
        List<RankData> rankDatas = RankDataMgr.s_Instance.MyRangeRankList;
        // Indexes outside the list return null, which SetRankInfo treats as "hide this row".
        if (rankId < rankDatas.Count && rankId >= 0)
            return rankDatas[rankId];
        else
            return null;
    }


    #region 商店入口
    object UpdateGiftBagIcon(params object[] objs)
    {
        // Registered for UPDATE_GIFT_SHOP; returns null because the dispatcher's handler type
        // returns an object.
        NGUITools.SetActive(UITexture_GiftIconTex.gameObject, ShouldShowGiftBagIcon() ? true : false);
        return null;
    }

    bool ShouldShowGiftBagIcon()
    {
        // Hidden in operator builds, and otherwise shown only when a gift page exists for the
        // OverGift window.
        return !SkyNet.IsOperatorVersion() &&
            GiftBagMgr.Instance.ExistPopUpGiftPage(eGiftBagInWindows.OverGift) != null;
    }

    IEnumerator SetGiftBagIconUI()
    {
        bool shouldShowGiftBagIcon = ShouldShowGiftBagIcon();
        if (shouldShowGiftBagIcon)
        {
            Texture GiftBagIcon = GiftBagMgr.Instance.resultGiftBagIcon;
            // Falls back to the texture captured in Init when no result icon is available.
            UITexture_GiftIconTex.mainTexture = GiftBagIcon != null ? GiftBagIcon : m_kDefaultGiftBagIconTexture;
        }
        NGUITools.SetActive(UITexture_GiftIconTex.gameObject, shouldShowGiftBagIcon ? true : false);

        // The loop animation starts only if the clip exists, after the same delay used for the
        // guide mask fade.
        if (giftbagAnim != null && giftbagAnim.GetClip("giftbagAnim") != null)
        {
            yield return new WaitForSeconds(m_dShowGuideMaskDuration);
            giftbagAnim.wrapMode = WrapMode.Loop;
            giftbagAnim.Play("giftbagAnim", PlayMode.StopAll);
        }

        yield return null;
    }

    void OnGiftBagIconClick()
    {
        GiftBagMgr.Instance.PopUpGiftPage(eGiftBagInWindows.OverGift, false, false, COMMERCIAL_BUY_SCENE.GameResult_Gift_Push);
    }
    #endregion


    /// <summary>
    /// Linear search of NormalRankDataList for the first entry whose rank field equals rankId;
    /// returns null when the list is null or there is no match.
    /// </summary>
    RankData GetSpecialRankDataByRank(int rankId)
    {
        List<RankData> rankDatas = RankDataMgr.s_Instance.NormalRankDataList;
        if (rankDatas != null)
        {
            for (int i = 0; i < rankDatas.Count; i++)
            {
                if (rankDatas[i].rank == rankId)
                    return rankDatas[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Waits the delay, then drives TweenNumber by hand, one step per frame.
    /// </summary>
    IEnumerator TweenScore(int iOriginalScore, int iEndScore, UILabel kScoreLabel, System.Action kOnScoreFinish, float mTime, float delay = 0)
    {
        yield return new WaitForSeconds(delay);
        // Clears any earlier skip so this new count-up runs instead of ending at once.
        m_bSkipTweenNumber = false;
        var kTweenScore = TweenNumber(iOriginalScore, iEndScore, kScoreLabel, kOnScoreFinish, true, mTime);
        while (kTweenScore.MoveNext())
        {
            yield return null;
        }
    }


    /// <summary>
    /// Raises the label's value at a constant rate so it reaches iEndScore in mTime seconds, then
    /// sets the exact end value and calls kOnScoreFinish.
    /// </summary>
    IEnumerator TweenNumber(int iOriginalScore, int iEndScore, UILabel kLabel, System.Action kOnScoreFinish, bool PlaySound, float mTime)
    {
        // Rate in units per second; for example 0 to 140 over 0.7 s is 200 per second, about 3.3
        // per frame at 60 fps.
        float dSpeed = caculateSpeed(iOriginalScore, iEndScore, mTime);
        float dScore = iOriginalScore;
        float dLastScore = dScore;
        // If the start value is not below the end value, the loop is skipped, and the end value
        // and callback are applied at once.
        while (dScore < iEndScore)
        {
            if (m_bSkipTweenNumber)
                break;
            dScore += Time.deltaTime * dSpeed;
            // Clamping stops the last frame's step from overshooting the target.
            dScore = Mathf.Min(dScore, iEndScore);
            kLabel.text = Mathf.FloorToInt(dScore).ToString();
            // The counting sound plays only on frames where the value rose by at least 1.
            if (dScore - dLastScore >= 1f)
            {
                if (PlaySound)
                {
                    SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic
                        (Sound.ScoreCounting, false, 1.5f, 1.0f, false, null, AudioRolloffMode.Linear);
                }
            }
            dLastScore = dScore;
            yield return null;
        }
        // Puts the exact end value in place even when the loop ended early through a skip.
        dScore = iEndScore;
        kLabel.text = Mathf.FloorToInt(dScore).ToString();
        if (kOnScoreFinish != null)
        {
            kOnScoreFinish();
        }
    }

    float caculateSpeed(int startValue, int endValue, float dTime)
    {
        // Used as units per second by TweenNumber.
        return (float)(endValue - startValue) / dTime;
    }

    public override void OnEscape()
    {
        // Escape is ignored while the page reports it cannot be clicked.
        if (CanClick)
        {
            base.OnEscape();
            OnShopTopBackButtonClick();
        }
    }



    #region 关闭界面
    public override void Close(bool bShowCloseAnimation, System.Action kOnCloseSuccess)
    {
        // Badge and gift animation are stopped before the close animation plays.
        if (giftbagAnim != null)
            giftbagAnim.Stop();
        NGUITools.SetActive(UISprite_NewHighScore.gameObject, false);
        base.Close(bShowCloseAnimation, () =>
        {
            // Dropping the texture reference first lets UnloadUnusedAssets free the gift icon.
            UITexture_GiftIconTex.mainTexture = null;
            Resources.UnloadUnusedAssets();
            if (kOnCloseSuccess != null)
                kOnCloseSuccess();
            // The game is ended only after the close animation finishes and the caller's callback
            // has run.
            ISingleton<GameController>.Instance.EndGame();

            if (m_kCurrentCharacterModel != null)
            {
                CharacterPreLoader.Instance.RecycleElfModel(m_kCurrentCharacterModel);
                m_kCurrentCharacterModel = null;
            }
        });
    }
    #endregion

    public override void OnShopTopBackButtonClick()
    {
        // Back does nothing until the box guide is done; after that it returns to the main page.
        if (NewGuideSaveData.HasExcutedBoxGuide)
        {
            base.OnShopTopBackButtonClick();
            UIManager.Open(UIPage.MainPage);
            DsTrack.Click(DlogSceneName.GameResultUI, DlogButtonName.OnClickBack, string.Empty);
        }
    }

    public void OnClickBuild()
    {
        UIManager.Open(UIPage.UpgradeBuildingPage);
        DsTrack.Click(DlogSceneName.GameResultUI, DlogButtonName.OnClickBuildGameResult, string.Empty);
    }

    public void OnClickBox()
    {
        UIManager.Open(UIPage.MysteryBoxPage);
        DsTrack.Click(DlogSceneName.GameResultUI, DlogButtonName.OnClickMysteryBoxGameResult, string.Empty);
        // Logs the guide-specific click only for players who haven't finished the box guide.
        if (!NewGuideSaveData.HasExcutedBoxGuide)
        {
            DsTrack.Click(DlogSceneName.NewGuide, "点击结算引导宝箱按钮", string.Empty);
        }
    }

    public void OnClickStart()
    {
        // Play-again is ignored until the box guide is done; the current page closes before the
        // game switches to PreGame mode.
        if (NewGuideSaveData.HasExcutedBoxGuide)
        {
            UIManager.CloseCurrentPage(() =>
            {
                ISingleton<GameController>.Instance.EndGame();
                ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.PreGame, null);
                DsTrack.Click(DlogSceneName.GameResultUI, DlogButtonName.OnClickPlayAgain, string.Empty);

            });
        }
    }

    /// <summary>
    /// Sets the mystery-box button to ready or waiting. A free box is ready when its open time is 0
    /// or has passed. Otherwise the button is lit if a silver box is owned and its time has passed,
    /// or a golden box is owned. Failing both, a countdown runs to the earlier pending time.
    /// </summary>
    void CheckBoxFreeState()
    {
        BoxSaveData data = GDM.getSaveAbleData<BoxSaveData>();
        long currentBoxFreeOpenTime = data.m_uiFreeBoxOpenTime;
        var currentTime = ServerTime.Instance.CurrentTimeStamp;
        // An open time of 0 is treated as a free box being available now.
        if (currentBoxFreeOpenTime == 0 || currentTime >= currentBoxFreeOpenTime)
        {
            UISprite_FreeTips.enabled = true;
            UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn_on";
            TweenScale_Icon.PlayForward();
            NGUITools.SetActive(m_kBoxRestTime.gameObject, false);
            NGUITools.SetActive(EffectGenerator_BoxEffect.gameObject, true);
            return;
        }
        UISprite_FreeTips.enabled = false;
        long nextTime = currentBoxFreeOpenTime;
        long currentSilverBoxOpenTime = data.m_uiSilverBoxOpenTime;
        // && binds tighter than ||, so this reads: (silver boxes owned, a silver time is set, and
        // that time has passed) or at least one golden box owned.
        if (data.OwnBoxNum > 0 && currentSilverBoxOpenTime > 0 && currentTime > currentSilverBoxOpenTime
            || data.OwnGoldenBoxNum > 0)
        {
            UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn_on";
            TweenScale_Icon.PlayForward();
            NGUITools.SetActive(m_kBoxRestTime.gameObject, false);
            NGUITools.SetActive(EffectGenerator_BoxEffect.gameObject, true);
            return;
        }
        if (currentSilverBoxOpenTime > 0)
        {
            // The countdown targets whichever of the free-box and silver-box times comes first; a
            // silver time of 0 is ignored.
            nextTime = currentSilverBoxOpenTime < nextTime ? currentSilverBoxOpenTime : nextTime;
        }
        NGUITools.SetActive(m_kBoxRestTime.gameObject, NewGuideSaveData.HasExcutedBoxGuide);
        // When the countdown reaches the target, it calls this method again to re-evaluate the
        // button.
        m_kBoxRestTime.SetTargetTime(nextTime, CheckBoxFreeState);
        TweenScale_Icon.enabled = false;
        UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn";
        NGUITools.SetActive(EffectGenerator_BoxEffect.gameObject, false);
    }

    #region 分享按钮
    void OnClickShareBtn(GameObject go)
    {
        UIManager.Pop(UIPop.SharePopUp);
    }

    object OnUpdateShareBtn(params object[] objs)
    {
        // Registered for UPDATE_SHARE_BTN; it only ever hides the button.
        NGUITools.SetActive(UISprite_ShareBtn.gameObject, false);
        return null;
    }
    #endregion

    /// <summary>
    /// 播放神秘宝箱的动画引导
    /// </summary>
    /// <returns></returns>
    public IEnumerator ShowMysteryBoxGuide()
    {
        // Guide in three steps: scale the box button up along the curve, fade in the dark mask,
        // then shake the box every 2.6 seconds until HasExcutedBoxGuide becomes true.
        float dStartTime = Time.time;
        NGUITools.SetActive(UIWidget_MysteryBoxButton.gameObject, true);
        UISprite_GuideBoxFinger.enabled = false;
        // Starts at zero scale because Open may have hidden the button, and this coroutine is what
        // reveals it.
        UIWidget_MysteryBoxButton.transform.localScale = Vector3.zero;
        while (Time.time - dStartTime <= m_dGuideShowBoxButtonDuration)
        {
            float dRatio = (Time.time - dStartTime) / m_dGuideShowBoxButtonDuration;
            // The curve remaps linear time progress, so the button can overshoot or ease as the
            // curve is drawn.
            dRatio = m_kGuideShowBoxButtonCurve.Evaluate(dRatio);
            Vector3 scale = new Vector3(dRatio, dRatio, dRatio);
            UIWidget_MysteryBoxButton.transform.localScale = scale;

            yield return null;
        }
        // Snaps to full scale, since the last frame of the loop can end just short of ratio 1.
        UIWidget_MysteryBoxButton.transform.localScale = Vector3.one;
        UISprite_GuideMask.enabled = true;
        dStartTime = Time.time;
        // Mask alpha goes linearly from dStartAlpha to dEndAlpha over m_dShowGuideMaskDuration.
        while (Time.time - dStartTime <= m_dShowGuideMaskDuration)
        {
            float dRatio = (Time.time - dStartTime) / m_dShowGuideMaskDuration;
            UISprite_GuideMask.alpha = Mathf.Lerp(dStartAlpha, dEndAlpha, dRatio);
            yield return null;
        }
        // This loop stops only when HasExcutedBoxGuide is set elsewhere; nothing in this class
        // sets it.
        while (!NewGuideSaveData.HasExcutedBoxGuide)
        {
            m_kMysteryBoxShakingAni.Play();
            yield return new WaitForSeconds(2.6f);
            if (!UISprite_GuideBoxFinger.enabled)//第一次播放宝箱动画时 手势图像需要播放动画
            {
                UISprite_GuideBoxFinger.enabled = true;
                TweenPosition_GuideBoxFinger.PlayForward();
            }
        }
    }
}
