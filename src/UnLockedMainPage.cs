/*
 * Drives the main menu page's buttons, tips, animations and guides. InitEvent must run first: it
 * caches the full-screen collider that Open uses, wires every button's click handler and registers
 * the game-world event listeners. Open then sets each entry's visibility from the new-game flag,
 * activity flags, server config and guide progress, refreshes the tips, and in a non-new game
 * calls CheckPushGift for the gift buttons. The box and package B countdowns call their check
 * methods again when they expire, so the page refreshes itself without user input. Most click
 * handlers check ParentUI.CanClick, open a page or popup and send a tracking click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UnLockedMainPage : UnLockedMainPageDetail
{
	#region 变量

	/// <summary>
	/// Seconds over which ExcuteBuildButtonGuide grows the build button from scale zero along
	/// m_kGuideShowBoxButtonCurve.
	/// </summary>
	private const float m_dGuideShowBoxButtonDuration = 0.5f;
	/// <summary>
	/// Seconds over which the guide mask alpha goes from dStartAlpha to dEndAlpha.
	/// </summary>
	private const float m_dShowGuideMaskDuration = 0.5f;

	[SerializeField]
	private RestTimeBaseManager m_kBoxRestTime; // 礼箱倒计时
	[SerializeField]
	private RestTimeBaseManager m_kGiftBRestTime;

	/// <summary>
	/// Played in a loop by WaitShakeStartButton during a new game and stopped by StartGame while
	/// the operate guide is not done.
	/// </summary>
	[SerializeField]
	private Animation m_kStartButtonAnimation;
	[SerializeField]
	private Animation m_kLuckyStarButtonAnimation;
	[SerializeField]
	private Animation m_kNewPlayerTaskAnimation;
	[SerializeField]
	private Animation m_kLotteryAnimation;
	[SerializeField]
	private Animation m_kFlashSaleAnimation;

	/// <summary>
	/// Active only while RechargeAwardManager.RechargeAwardCount is above zero; see
	/// CheckSettingTipsState.
	/// </summary>
	[SerializeField]
	private GameObject m_kSettingTipAnimation;

	/// <summary>
	/// Cached by InitEvent. Open disables it, and clicking it disables it as well.
	/// </summary>
	private BoxCollider m_kFullScreenCollider = null;
	//皇冠特效
	Transform effectCreator;

	/// <summary>
	/// Holds the flash sale effect so SetFlashSaleIcon creates it at most once; effectCreator does
	/// the same for the package A effect and is cleared after recycling so CheckPushGift can create
	/// it again.
	/// </summary>
	Transform effectFlashSaleCreator;

	/// <summary>
	/// Set by CheckPushGift; true only outside a new game and the operator version, and only when a
	/// package B push config exists.
	/// </summary>
	bool m_bNeedToCheckPackageB = false;

	/// <summary>
	/// Target alpha of the guide mask; its fade starts from dStartAlpha.
	/// </summary>
	private float dEndAlpha = 0.6f;
	#endregion

	#region 初始化
	/// <summary>
	/// The Open handler and the quest tip checks depend on this having run. Each assignment
	/// replaces the listener's onClick delegate, so every button has exactly one handler from here.
	/// </summary>
	public void InitEvent()
	{
		this.m_kFullScreenCollider = this.UIWidget_FullScreenCollider.GetComponent<BoxCollider>();

		UIEventListener.Get(UIButtonScale_StartButton.gameObject).onClick = OnClickStart;
		UIEventListener.Get(UIWidget_CharacterButton.gameObject).onClick = OnClickCharacterButton;
		UIEventListener.Get(UIButtonScale_BShopButton.gameObject).onClick = OnClickShopButton;
		UIEventListener.Get(UIWidget_ASettingButton.gameObject).onClick = OnclickSetting;
		UIEventListener.Get(UISprite_AchievementButton.gameObject).onClick = OnClickAchvBtn;
		UIEventListener.Get(UIButtonScale_APVPButton.gameObject).onClick = OnClickPvp;
		UIEventListener.Get(UIWidget_BuildButton.gameObject).onClick = OnClickBuild;
		UIEventListener.Get(UIButtonScale_MysteryBoxButton.gameObject).onClick = OnClickBox;
		UIEventListener.Get(UIWidget_BWebPageButton.gameObject).onClick = OnClickAddItem;
		UIEventListener.Get(UIButtonScale_CCollectExchangeButton.gameObject).onClick = OnClickCollectExchange;
		UIEventListener.Get(UIButtonScale_DLuckyStarButton.gameObject).onClick = OnClickLuckyStar;
		UIEventListener.Get(UIButtonScale_ENewPlayerButton.gameObject).onClick = OnClickNewPlayerTrain;
		UIEventListener.Get(UIButtonScale_ETaskButton.gameObject).onClick = OnClickMission;
		UIEventListener.Get(UIWidget_PetCharacterButton.gameObject).onClick = OnClickPetPageButton;
		UIEventListener.Get(UIWidget_FLotteryPageButton.gameObject).onClick = OnClickLotteryPageBtn;

		UIEventListener.Get(UIWidget_CPackageAButton.gameObject).onClick = OnClickPackageA;
		UIEventListener.Get(UIWidget_DPackageBButton.gameObject).onClick = OnClickPackageB;
		UIEventListener.Get(UIWidget_PackageBoxButton.gameObject).onClick = OnClickPackageBox;
		UIEventListener.Get(UIButtonScale_GCustomService.gameObject).onClick = OnClickCustomService;
		UIEventListener.Get(UIWidget_AZSocialButton.gameObject).onClick = OnClickSocial;

		UIEventListener.Get(UIWidget_FullScreenCollider.gameObject).onClick = OnClickFullScreenCollider;

		UIEventListener.Get(UIWidget_GSignPageButton.gameObject).onClick = OnClickSigh;
		UIEventListener.Get(UIWidget_HFlashSaleButton.gameObject).onClick = OnClickFlashSale;
		RegistEvent();
	}

	/// <summary>
	/// Turns the collider off so it no longer catches clicks over the page.
	/// </summary>
	public void OnClickFullScreenCollider(GameObject go)
	{
		this.m_kFullScreenCollider.enabled = false;
	}

	#endregion

	#region 公共方法
	/// <summary>
	/// iShopId is forwarded to CheckPackageBox and captured by the package B countdown, so a
	/// refresh on expiry reuses the same id. Calling with no argument passes 0.
	/// </summary>
	public void CheckPushGift(int iShopId = 0)
	{
		// 宝藏礼包显示控制
		Cfg_ShopConfig kCfg = GiftBagMgr.Instance.ExistPopUpGiftPage(eGiftBagInWindows.MainPagePackageA);
		// Package A needs both a popup config and a non-operator version; its effect is created
		// only while effectCreator is null, which keeps repeat calls from stacking effects.
		NGUITools.SetActive(UIWidget_CPackageAButton.gameObject, !SkyNet.IsOperatorVersion() && kCfg != null);
		if (!SkyNet.IsOperatorVersion() && kCfg != null && effectCreator == null)
			effectCreator = EffectControl.Instance.CreateEffect(eEffectType.caozhiyouhui_EF, UIWidget_CPackageAButton.transform, 0);

		// The icon is assigned whenever a config exists, even when the button was just hidden for
		// the operator version.
		if (kCfg != null)
			this.UITexture_PackageAIcon.mainTexture = GiftBagMgr.Instance.GetGiftBagTexture(kCfg);

		// 限时礼包显示控制
		Cfg_ShopConfig kBCfg = PackageBPushMgr.GetPushConfig();
		// Package B is hidden during a new game, in the operator version, and when PackageBPushMgr
		// returns no config.
		m_bNeedToCheckPackageB = !NewGuideSaveData.IsNewGame && !SkyNet.IsOperatorVersion() && kBCfg != null;
		NGUITools.SetActive(this.UIWidget_DPackageBButton.gameObject, m_bNeedToCheckPackageB);
		NGUITools.SetActive(this.m_kGiftBRestTime.gameObject, m_bNeedToCheckPackageB);
		// The deadline is the saved generate time plus 1800 in the same units, for example 10000 +
		// 1800 = 11800. The countdown is armed even when its object was just hidden.
		this.m_kGiftBRestTime.SetTargetTime(GiftBagSaveData.PackageBSavedGenerateTime + 1800, () =>
		{
			CheckPushGift(iShopId);
		});

		if (kBCfg != null)
			this.UITexture_PackageBIcon.mainTexture = GiftBagMgr.Instance.GetGiftBagTexture(kBCfg);

		// 获取礼包显示控制
		NGUITools.SetActive(UIWidget_PackageBoxButton.gameObject, ISingleton<StartSceneContainer>.Instance.CheckPackageBox(iShopId));

		// Deferred to the end of the frame so both grids lay out after this frame's SetActive
		// changes.
		StartCoroutine(RepositionGrid());
	}

	/// <summary>
	/// The gift textures are dropped first so that UnloadUnusedAssets can free them.
	/// </summary>
	public void OnClose()
	{
		this.UITexture_PackageAIcon.mainTexture = null;
		this.UITexture_PackageBIcon.mainTexture = null;

		Resources.UnloadUnusedAssets();
	}

	// 引导修改状态时关掉/打开所有按钮
	public void Open()
	{
		// Read once so that every visibility rule below uses the same value.
		bool bIsNewGame = NewGuideSaveData.IsNewGame;

		// Starts with the full-screen collider off, the same state that clicking it produces.
		this.m_kFullScreenCollider.enabled = false;

		NGUITools.SetActive(this.UIWidget_ASettingButton.gameObject, !bIsNewGame);
		NGUITools.SetActive(this.UIButtonScale_CCollectExchangeButton.gameObject, CollectExchangeNet.Activitying && !bIsNewGame);
		NGUITools.SetActive(this.UIButtonScale_DLuckyStarButton.gameObject.gameObject, LuckyStarNet.Activitying && !LuckyStarNet.HasGoughtLuckyStarReward && !bIsNewGame);
		NGUITools.SetActive(this.UIButtonScale_ENewPlayerButton.gameObject, DailyQuestData.Activitying && !bIsNewGame);
		NGUITools.SetActive(this.UIWidget_HFlashSaleButton.gameObject, !bIsNewGame);
		
		// The opposite of the new-player button's DailyQuestData.Activitying condition. The quest
		// tip methods read this button's activeSelf to decide which count the shared tip shows.
		NGUITools.SetActive(this.UIButtonScale_ETaskButton.gameObject, !DailyQuestData.Activitying && !bIsNewGame);
		NGUITools.SetActive(this.UIWidget_FLotteryPageButton.gameObject, LotteryMgr.Activitying && !bIsNewGame);
		// WebPage and CustomService are enabled by the config string "1", while Social at 191 is
		// enabled by "true".
		NGUITools.SetActive(this.UIWidget_BWebPageButton.gameObject, ServerConfig.GetConfig(ServerConfigType.WebPage).Equals("1") && !bIsNewGame);
		NGUITools.SetActive(UIButtonScale_GCustomService.gameObject, ServerConfig.GetConfig(ServerConfigType.CustomService).Equals("1") && !bIsNewGame);
		NGUITools.SetActive(this.UIWidget_GSignPageButton.gameObject, NewSignNet.bIsActive && !bIsNewGame);
		// Clears any guide mask or finger left from an earlier showing; ExcuteBuildButtonGuide
		// turns them back on when needed.
		CloseBuildGuild();

		// 显示限时抢购
		SetFlashSaleIcon();

		// The lucky star button animates while a reward is claimable or the page has never been
		// seen. Otherwise the clip is set to time 0, sampled and stopped, which puts the button
		// back in its first-frame pose.
		if (LuckyStarNet.Activitying && !bIsNewGame)
		{
			bool bPlayAniamtion = LuckyStarNet.CanGetLuckyStarReward || GDM.getSaveAbleData<GameData>().bHaveSeenLuckyStarPage == false;
			if (bPlayAniamtion)
			{
				m_kLuckyStarButtonAnimation.Play();
			}
			else
			{
				string strAniamtionName = this.m_kLuckyStarButtonAnimation.clip.name;
				this.m_kLuckyStarButtonAnimation[strAniamtionName].speed = 1.0f;
				this.m_kLuckyStarButtonAnimation[strAniamtionName].time = 0.0f;
				this.m_kLuckyStarButtonAnimation.Sample();
				this.m_kLuckyStarButtonAnimation.Stop();
			}
		}

		// The lottery button animates only until today's lottery has been used; after that it gets
		// the same first-frame reset.
		if (LotteryMgr.FreeActivitying && !bIsNewGame)
		{
			bool bPlayAniamtion = GDM.getSaveAbleData<GameData>().bUseTodayLottery == false;
			if (bPlayAniamtion)
			{
				m_kLotteryAnimation.Play();
			}
			else
			{
				string strAniamtionName = this.m_kLotteryAnimation.clip.name;
				this.m_kLotteryAnimation[strAniamtionName].speed = 1.0f;
				this.m_kLotteryAnimation[strAniamtionName].time = 0.0f;
				this.m_kLotteryAnimation.Sample();
				this.m_kLotteryAnimation.Stop();
			}
		}

		NGUITools.SetActive(this.UIButtonScale_BShopButton.gameObject, !bIsNewGame);
		NGUITools.SetActive(this.UISprite_AchievementButton.gameObject, !bIsNewGame);
		NGUITools.SetActive(this.UIButtonScale_MysteryBoxButton.gameObject, !bIsNewGame);
		NGUITools.SetActive(this.UIWidget_BuildButton.gameObject, !bIsNewGame);
		// Chained assignments reset both buttons' transforms. This matters because
		// ExcuteBuildButtonGuide scales the build button and the start animation moves the start
		// button.
		UIWidget_BuildButton.transform.localScale = this.UIButtonScale_StartButton.transform.localScale = Vector3.one;
		UIWidget_BuildButton.transform.localRotation = this.UIButtonScale_StartButton.transform.localRotation = Quaternion.identity;
		UIWidget_BuildButton.transform.localPosition = this.UIButtonScale_StartButton.transform.localPosition = Vector3.zero;

		NGUITools.SetActive(this.UIButtonScale_APVPButton.gameObject, !bIsNewGame && PVPManager.Syned);

		NGUITools.SetActive(UIWidget_AZSocialButton.gameObject, !bIsNewGame && SkyNet.isSocialSDKSupported() && ServerConfig.GetConfig(ServerConfigType.Social).Equals("true"));

		// Hidden here; WaitShakeStartButton turns the finger on after its first shake.
		this.UISprite_GuideFinger.enabled = false;
		this.TweenPosition_GuideFinger.enabled = false;

		// Runs after the task and new-player buttons have their visibility, because
		// CheckQuestTipsState and CheckNewPlayerTaskTipsState branch on the task button's
		// activeSelf.
		CheckAllTips();
		if (bIsNewGame)
		{
			// Started by name so that StartGame can stop it with
			// StopCoroutine("WaitShakeStartButton").
			StartCoroutine("WaitShakeStartButton");

			NGUITools.SetActive(this.UIWidget_CPackageAButton.gameObject, false);
			NGUITools.SetActive(this.UIWidget_DPackageBButton.gameObject, false);
			NGUITools.SetActive(this.m_kGiftBRestTime.gameObject, false);
			NGUITools.SetActive(this.UIWidget_PackageBoxButton.gameObject, false);

			// The effect is recycled and the reference is nulled together, so a later
			// CheckPushGift recreates the effect instead of skipping it.
			EffectControl.Instance.RecycleEffect(eEffectType.caozhiyouhui_EF);
			effectCreator = null;
		}
		else
		{
			// Guide progress is checked in order: the box guide first, then the two build guides,
			// then the new-player task. Only the first unfinished step takes effect.
			if (NewGuideSaveData.HasExcutedBoxGuide == false)
			{
				NGUITools.SetActive(this.UIButtonScale_MysteryBoxButton.gameObject, false);
				NGUITools.SetActive(this.UIWidget_BuildButton.gameObject, false);
			}
			else if (NewGuideSaveData.HasExcutedBuildHouseGuide == false || NewGuideSaveData.HasExcutedBuildAltarGuide == false)
			{
				// If that scene is already unlocked, both build guides are marked done and saved,
				// and no build guide plays.
				bool bIsSceneUnlocked = SceneUtil.IsSceneUnLocked(200002);
				if (bIsSceneUnlocked)
				{
					GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedBuildHouseGuide = true;
					GDM.getSaveAbleData<NewGuideSaveData>().m_bExcuteBuildAltarGuide = true;
					GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
				}
				else if (SceneUtil.CanUpdateBySceneId(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId))
				{
					//如果没有完成建筑按钮引导，需要播放建筑按钮闪动动画
					//开启女神的镇魂歌祭坛的时候播一次(建筑界面建筑按钮闪动动画)
					this.UIWidget_BuildButton.transform.localScale = Vector3.zero;

					// The button starts at scale zero; the coroutine grows it in, then fades in
					// the mask and loops the hints until both build guides are done.
					StartCoroutine(ExcuteBuildButtonGuide());
				}
				else
					NGUITools.SetActive(this.UIWidget_BuildButton.gameObject, false);
			}
			else if (NewGuideSaveData.HasExcuteNewPlayerTaskGuide == false)
			{
				m_kNewPlayerTaskAnimation.Play();
			}
			else
			{
				string strAniamtionName = this.m_kNewPlayerTaskAnimation.clip.name;
				this.m_kNewPlayerTaskAnimation[strAniamtionName].speed = 1.0f;
				this.m_kNewPlayerTaskAnimation[strAniamtionName].time = 0.0f;
				this.m_kNewPlayerTaskAnimation.Sample();
				this.m_kNewPlayerTaskAnimation.Stop();
			}
			// Gift buttons are refreshed only outside a new game; the new-game branch hides them
			// instead.
			CheckPushGift();
		}

		SingletonOnAwake<NewGamePetGuide>.Instance.ShowEggAnimation();
	}

	/// <summary>
	/// Each listener returns null and refreshes only its own tip or button. The lucky star handler
	/// also repositions the right grid at once, because hiding a button leaves a gap.
	/// </summary>
	private void RegistEvent()
	{
		EventDispatcher.GameWorld.Regist("UPDATE_ITEM", (object[] objs) =>
			{
				CheckBuildTipsState();
				return null;
			});

		// 监听到有日常任务可以领取后, 需要刷新日常任务按钮提示
		EventDispatcher.GameWorld.Regist("UPDATE_DAILY_QUEST_SCREEN", (object[] objs) =>
			{
				CheckQuestTipsState();
				return null;
			});

		// 监听到幸运星奖励已经点过之后, 回到主菜单刷新幸运星按钮状态为隐藏
		EventDispatcher.GameWorld.Regist("UPDATE_LUCKY_STAR", (object[] objs) =>
		{
			NGUITools.SetActive(this.UIButtonScale_DLuckyStarButton.gameObject.gameObject, false);

			this.UIGrid_TopRightGrid.Reposition();

			return null;
		});

		// 监听到成就任务奖励可领取后, 需要刷新成就按钮状态
		EventDispatcher.GameWorld.Regist("UPDATE_ACHIEVEMENT_GRID", (object[] objs) =>
		{
			CheckAchvTipsState();
			return null;
		});

		// 监听到新手训练数组完成, 需要刷新新手航海日志按钮状态
		EventDispatcher.GameWorld.Regist("UPDATE_NEW_PLAYER_TASK_GRID", (object[] objs) =>
		{
			CheckNewPlayerTaskTipsState();
			return null;
		});
		// 监听到任务进度更新，无进度入口隐藏
		EventDispatcher.GameWorld.Regist("UPDATE_NEW_PLAYER_TASK_PRO", (object[] objs) =>
		{
			CheckNewPlayerTaskTipsState();
			return null;
		});

		// Subscribed with +=, so the setting tip is refreshed each time a recharge award is
		// received.
		RechargeAwardManager.m_kActOnGetRechargeAward += CheckSettingTipsState;
	}

	#endregion

	#region 私有方法
	/// <summary>
	/// Refreshes every tip from current data; Open calls it after the button visibilities are set.
	/// </summary>
	private void CheckAllTips()
	{
		CheckBoxFreeState();
		CheckBuildTipsState();
		CheckQuestTipsState();
		CheckAchvTipsState();
		CheckNewPlayerTaskTipsState();
		CheckSettingTipsState();
	}
	/// <summary>
	/// Waits for the end of the frame so the grids measure children whose activity changed this
	/// frame.
	/// </summary>
	IEnumerator RepositionGrid()
	{
		yield return new WaitForEndOfFrame();

		this.UITable_TopLeftGrid.Reposition();
		this.UIGrid_TopRightGrid.Reposition();
	}

	// The daily quest button and the new player's camp button share the one tip: it tells of the
	// daily quests while their button shows, else of the camp's tasks.
	private void CheckQuestTipsState()
	{
		if (UIButtonScale_ETaskButton.gameObject.activeSelf)
			NGUITools.SetActive(UISprite_ETaskTips.gameObject, DailyQuestData.Instance.CanGetPrizeQuestNum > 0);
	}

	/// <summary>
	/// The counterpart of CheckQuestTipsState. For example, with daily quests inactive the task
	/// button is hidden, so the shared tip shows only if CanGetNewPlayerTaskNum &gt; 0.
	/// </summary>
	private void CheckNewPlayerTaskTipsState()
	{
		if (!UIButtonScale_ETaskButton.gameObject.activeSelf)
			NGUITools.SetActive(UISprite_ETaskTips.gameObject, DailyQuestData.Instance.CanGetNewPlayerTaskNum > 0);
	}

	/// <summary>
	/// The achievement tip uses the UISprite_QuestTips sprite, which is separate from the task tip
	/// UISprite_ETaskTips.
	/// </summary>
	private void CheckAchvTipsState()
	{
		 NGUITools.SetActive(UISprite_QuestTips.gameObject, AchievementMgr.Instance.CanGetAchvNum > 0);
	}

	private void CheckBuildTipsState()
	{
		NGUITools.SetActive(this.UISprite_BuildCanLevelUpTips.gameObject, SceneUtil.CanUpdateBySceneId(GDM.getSaveAbleData<SceneUnlockSaveData>().CurrentSelectedSceneId));
	}

	private void CheckSettingTipsState()
	{
		NGUITools.SetActive(m_kSettingTipAnimation.gameObject, RechargeAwardManager.RechargeAwardCount > 0);
	}

	// 检查宝箱免费状态，如果可以免费（过了十二点，打开的服务器时间大于打开时间戳，显示按钮动画，认为还有免费次数，加入请求建筑是否解锁的消息
	// 否则认为还过了宝箱的过了今天时间，时间倒计时，不显示光效和播放动画，
	private void CheckBoxFreeState()
	{
		// A free open time of 0 counts as free at once. Otherwise the box is free once the current
		// server time reaches that time (>=).
		BoxSaveData kBoxSaveData = GDM.getSaveAbleData<BoxSaveData>();

		long uiFreeBoxOpenTime = kBoxSaveData.m_uiFreeBoxOpenTime;
		long uiCurrentTime = ServerTime.Instance.CurrentTimeStamp;

		if (uiFreeBoxOpenTime == 0 || uiCurrentTime >= uiFreeBoxOpenTime)
		{
			this.UISprite_FreeTips.enabled = true;
			this.UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn_on";

			this.TweenScale_Icon.PlayForward(false);

			NGUITools.SetActive(this.m_kBoxRestTime.gameObject, false);
			NGUITools.SetActive(this.EffectGenerator_BoxEffect.gameObject, true);
		}
		else
		{
			this.UISprite_FreeTips.enabled = false;

			long uiMinTime = uiFreeBoxOpenTime;
			long uiSilverBoxTime = kBoxSaveData.m_uiSilverBoxOpenTime;
			
			// Without a free open, the button is still highlighted when a silver box is owned and
			// its open time has passed (strict >), or when any golden box is owned.
			if ((kBoxSaveData.OwnBoxNum > 0 && uiSilverBoxTime > 0 && uiCurrentTime > uiSilverBoxTime)
				|| kBoxSaveData.OwnGoldenBoxNum > 0)
			{
				this.UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn_on";

				this.TweenScale_Icon.PlayForward(false);

				NGUITools.SetActive(this.m_kBoxRestTime.gameObject, false);
				NGUITools.SetActive(this.EffectGenerator_BoxEffect.gameObject, true);
			}
			else
			{
				// Counts down to the earlier of the free and silver times, and the silver time
				// counts only when above 0. Example: free at 5000, silver at 4000, now 3000, no
				// golden box: the target is 4000, and at 4000 this method runs again and
				// highlights the button.
				if (uiSilverBoxTime > 0)
					uiMinTime = (uiSilverBoxTime < uiMinTime) ? uiSilverBoxTime : uiMinTime;

				NGUITools.SetActive(this.m_kBoxRestTime.gameObject, true);
				this.m_kBoxRestTime.SetTargetTime(uiMinTime, CheckBoxFreeState);

				// The tween is disabled rather than reversed, so the icon keeps whatever scale it
				// has.
				this.TweenScale_Icon.enabled = false;
				this.UISprite_MysteryBoxBackground.spriteName = "UI_main_box_btn";
				NGUITools.SetActive(this.EffectGenerator_BoxEffect.gameObject, false);
			}
		}
	}
	#endregion

	#region UI响应函数
	private void OnClickCollectExchange(GameObject go)
	{
		UIManager.Pop(UIPop.CollectExchangePopUp);
	}

	/// <summary>
	/// Opens the package A gift page, tagged with PackageAPush as the purchase scene; package C at
	/// 421 does the same with its own values.
	/// </summary>
	public void OnClickPackageA(GameObject go)
	{
		GiftBagMgr.Instance.PopUpGiftPage(eGiftBagInWindows.MainPagePackageA, false, false, COMMERCIAL_BUY_SCENE.PackageAPush);
	}

	public void OnClickPackageB(GameObject go)
	{
		PackageBPushMgr.PopUpGiftPage();
	}

	public void OnClickPackageBox(GameObject go)
	{
		GiftBagMgr.Instance.PopUpGiftPage(eGiftBagInWindows.MainPagePackageC, false, false, COMMERCIAL_BUY_SCENE.PackageCPush);
	}

	/// <summary>
	/// Opens the popup, then resets the button animation to its first frame and stops it, the same
	/// pose Open uses when there is nothing new.
	/// </summary>
	public void OnClickLuckyStar(GameObject go)
	{
		UIManager.Pop(UIPop.LuckyStarPopUp);

		string strAniamtionName = this.m_kLuckyStarButtonAnimation.clip.name;
		this.m_kLuckyStarButtonAnimation[strAniamtionName].speed = 1.0f;
		this.m_kLuckyStarButtonAnimation[strAniamtionName].time = 0.0f;
		this.m_kLuckyStarButtonAnimation.Sample();
		this.m_kLuckyStarButtonAnimation.Stop();
		DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.LuckyStarButton);
	}

	void OnClickAddItem(GameObject go)
	{
		UIManager.Pop(UIPop.WebpagePopUp);
	}

	public void OnClickBox(GameObject go)
	{
		UIManager.Open(UIPage.MysteryBoxPage);
		DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.MysteryBoxPage);
	}

	/// <summary>
	/// If the start scene container is tweening, its finish action is set to null and then to
	/// StartGame alone, so the game starts once the tween ends. Otherwise StartGame runs at once.
	/// </summary>
	public void OnClickStart(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		if (ISingleton<StartSceneContainer>.Instance.m_bTweening)
		{
			ISingleton<StartSceneContainer>.Instance.m_kActOnTweenFinish = null;
			ISingleton<StartSceneContainer>.Instance.m_kActOnTweenFinish += StartGame;
		}
		else
			StartGame();
		DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.Start);
		// An extra new-guide tracking click is sent when the saved end-game count is exactly 1.
		if (GDM.getSaveAbleData<NewGuideSaveData>().m_iEndGameCount == 1)
		{
			DsTrack.Click(DlogSceneName.NewGuide, "新手引导结束后开始游戏");
		}
	}

	/// <summary>
	/// While the operate guide is not done, this stops the start-button shake and its coroutine. It
	/// then closes the current page and switches to PreGame in the close callback.
	/// </summary>
	public void StartGame()
	{
		if (GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide == false)
		{
			this.m_kStartButtonAnimation.Stop();
			StopCoroutine("WaitShakeStartButton");
		}

		UIManager.CloseCurrentPage(() =>
		{
			ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.PreGame, null);
		});
	}

	private void OnClickCharacterButton(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		// The character page opens only after the operate guide is done; before that the click
		// does nothing.
		if (GDM.getSaveAbleData<NewGuideSaveData>().m_bExcutedOperateGuide)
		{
			UIManager.Open(UIPage.NewCharacterPage);
			
			DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.CharacterPage);
		}
	}

	private void OnClickShopButton(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		UIManager.Open(UIPage.ShopPage);
		
		DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.ShopPage);
	}

	private void OnclickSetting(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		UIManager.Pop(UIPop.Setting);
		DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.Setting);
	}

	private void OnClickNewPlayerTrain(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		string strAniamtionName = this.m_kNewPlayerTaskAnimation.clip.name;
		this.m_kNewPlayerTaskAnimation[strAniamtionName].speed = 1.0f;
		this.m_kNewPlayerTaskAnimation[strAniamtionName].time = 0.0f;
		this.m_kNewPlayerTaskAnimation.Sample();
		this.m_kNewPlayerTaskAnimation.Stop();

		Debug.Log(" OnClickNewPlayerTrain(GameObject go)");
		UIManager.Pop(UIPop.NewPlayerTaskPopUp);
	}

	private void OnClickMission(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		UIManager.Pop(UIPop.ActivityPage);
		DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.Mission);
	}

	private void OnClickPvp(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		// Checked in order: network reachability and PVP sync, then EnterBtnIndex 0, then the
		// player id. Each failure shows a dialog and returns before the page opens.
		if (Application.internetReachability == NetworkReachability.NotReachable || !PVPManager.Syned)
		{
			DialogPage.Show(DialogState.Yes, "网络丢失，竞技模式跑到异次元去了~", "提示", null, "确定", "取消");
			return;
		}

		if (PVPManager.EnterBtnIndex == 0)
		{
			DialogPage.Show(DialogState.Yes, "PK系统维护中，稍后再来。", "提示", null, "确定", "取消");
			return;
		}

		if (!CheckPlayId())
			return;

		UIManager.Open(UIPage.PvpPage);
		
		DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.PVPPage);
	}

	/// <summary>
	/// Static, so other screens can call it too. It returns false and shows a dialog when the SDK
	/// player id is null or empty.
	/// </summary>
	public static bool CheckPlayId()
	{
		if (String.IsNullOrEmpty(SkyNetSDKController.PlayerId))
		{
			DialogPage.Show(DialogState.Yes, "网络异常，请重进游戏再试", "提示", null, "确定", "取消");
			return false;
		}
		return true;
	}

	/// <summary>
	/// After the operate guide, an id above 0 opens the pet page. Without a pet, a nonzero hatch
	/// timestamp that has passed grants the first pet, an earlier time shows a dialog, and a zero
	/// timestamp does nothing more. The PetPage tracking click is sent on every click that passes
	/// CanClick.
	/// </summary>
	void OnClickPetPageButton(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		NewGuideSaveData kNewGuideSaveData = GDM.getSaveAbleData<NewGuideSaveData>();

		if (kNewGuideSaveData.m_bExcutedOperateGuide)
		{
			// 如果当前没有宠物, 则点击是孵蛋倒计时
			int iCurrentSelectedPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
			if (iCurrentSelectedPetId > 0)
				UIManager.Open(UIPage.PetPage);
			else
			{
				DsTrack.Click(DlogSceneName.PetPage, DlogButtonName.ClickPetEgg);

				// 没有通过网络请求计算下次时间
				if (kNewGuideSaveData.m_iGeneratePetTimeStamp != 0)
				{
					if (ServerTime.Instance.CurrentTimeStamp > kNewGuideSaveData.m_iGeneratePetTimeStamp)
						//	这里由于时间的和风暴存档的问题放到界面激活的情况去处理，防止时间流逝
						SingletonOnAwake<NewGamePetGuide>.Instance.OnGetFirstPet();
					else
						DialogPage.Show(DialogState.Yes, "倒计时结束可以获得一个可爱的宠物哦", "提示", null, "确定", "取消");
				}
			}
		}
		
		DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.PetPage);
	}

	public void OnClickCustomService(GameObject go)
	{
		string mPhoneNum = "4000000000";
		SkyNet.CallPhoneNum(mPhoneNum);
	}

	public void OnClickSocial(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;
		SkyNet.CallSocialSDK();
	}

	/// <summary>
	/// Requests the friend list first. The page opens only on success, and the open callback then
	/// shows the friend UI with argument 1.
	/// </summary>
	public void OnClickFriend(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		if (!CheckPlayId())
			return;

		FriendSysNetwork.Instance.RequestFriendList((bool success) =>
		{
			if (success)
			{
				UIManager.Open(UIPage.Friend, () =>
				{
					UIManager.Get<FriendUIMgr>(UIPage.Friend).Show(1);
				});
			}
			else
			{
				DialogPage.Show(DialogState.Yes, "网络异常，请重试", "提示", null, "确定", "取消");
			}
		});
	}

	void OnClickChengHao(GameObject go)
	{

	}
	#endregion


	/// <summary>
	/// Daily data is regenerated on a new day before the flags are read. The button needs: not a
	/// new game, the sale active, not every gift character and pet owned, and the sale not yet
	/// bought.
	/// </summary>
	public void SetFlashSaleIcon()
	{
		if (FlashSaleMgr.Instance.IsNewDay)
			FlashSaleMgr.Instance.GenerateUIData();

		bool bActivate = (!NewGuideSaveData.IsNewGame && FlashSaleMgr.Instance.Activitying
						  && !FlashSaleMgr.Instance.isOwnAllGiftCharacter()
						  && !FlashSaleMgr.Instance.isOwnAllGiftPet()
						  && !GDM.getSaveAbleData<ActivitySaveData>().isBuyFlashSale);

		NGUITools.SetActive(this.UIWidget_HFlashSaleButton.gameObject, bActivate);
        
		// The tip and the effect are created at most once, while the button is active, the sale
		// has not been clicked yet and no effect exists.
		if(bActivate && effectFlashSaleCreator == null && !FlashSaleMgr.Instance.isFirstClick)
		{
			NGUITools.SetActive(UISprite_flashSaleTips.gameObject, true);
			effectFlashSaleCreator = EffectControl.Instance.CreateEffect(eEffectType.flashSale_EF, UIWidget_HFlashSaleButton.transform, 0f);

		}
		// The animation runs only until the first click; otherwise it is put back to its first
		// frame and stopped.
		if (bActivate && !FlashSaleMgr.Instance.isFirstClick)
		{
			m_kFlashSaleAnimation.Play();
		}
		else
		{
			string strAniamtionName = m_kFlashSaleAnimation.clip.name;
			m_kFlashSaleAnimation[strAniamtionName].speed = 1.0f;
			m_kFlashSaleAnimation[strAniamtionName].time = 0.0f;
			m_kFlashSaleAnimation.Sample();
			m_kFlashSaleAnimation.Stop();
		}
	}
	private void OnClickSigh(GameObject go)
	{
		if(!ParentUI.CanClick)
			return;

		UIManager.Pop(UIPop.SignPopUp);
	}

	/// <summary>
	/// Sets isFirstClick, so later SetFlashSaleIcon calls neither replay the animation nor turn the
	/// tip back on.
	/// </summary>
	private void OnClickFlashSale(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		UIManager.Pop(UIPop.FlashSalePopUp);

		string strAniamtionName = this.m_kFlashSaleAnimation.clip.name;
		this.m_kFlashSaleAnimation[strAniamtionName].speed = 1.0f;
		this.m_kFlashSaleAnimation[strAniamtionName].time = 0.0f;
		this.m_kFlashSaleAnimation.Sample();
		this.m_kFlashSaleAnimation.Stop();

		FlashSaleMgr.Instance.isFirstClick = true;
		NGUITools.SetActive(UISprite_flashSaleTips.gameObject, false);
	}

	/// <summary>
	/// While the build house guide is unfinished, an extra new-guide tracking click is sent as
	/// well.
	/// </summary>
	public void OnClickBuild(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;
	
		UIManager.Open(UIPage.UpgradeBuildingPage);
		DsTrack.Click(DlogSceneName.MainPage,DlogButtonName.BuildButton);
		if(NewGuideSaveData.HasExcutedBuildHouseGuide == false)
		{
			DsTrack.Click(DlogSceneName.NewGuide, "点击主界面引导的建筑按钮");
		}
	}

	public void OnClickAchvBtn(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		UIManager.Pop(UIPop.AchvPopUp);

		DsTrack.Click(DlogSceneName.MainPage, DlogButtonName.AchvPage);
	}

	public void OnClickLotteryPageBtn(GameObject go)
	{
		if (!ParentUI.CanClick)
			return;

		UIManager.Open(UIPage.LotteryPage);
	}

	#region 建造引导


	/// <summary>
	/// Turns off the mask, the build finger and its tween; ExcuteBuildButtonGuide is the code that
	/// turns them back on.
	/// </summary>
	public void CloseBuildGuild()
	{
		this.UISprite_GuideMask.enabled = false;
		this.UISprite_BuildGuideFinger.enabled = false;
		this.TweenPosition_BuildGuideFinger.enabled = false;
	}
	
	[SerializeField]
	private AnimationCurve m_kGuideShowBoxButtonCurve;

	[SerializeField] private Animation m_kMysteryBoxShakingAni;
	/// <summary>
	/// Alpha the guide mask fades from; with dEndAlpha 0.6 the mask reaches 0.3 halfway through its
	/// 0.5 s fade.
	/// </summary>
	float dStartAlpha = 0f;

	/// <summary>
	/// Has three phases. First the build button scales in, using the elapsed/0.5 ratio mapped
	/// through the curve; at 0.25 s the curve is evaluated at 0.5. Then the mask fades in. Finally,
	/// while either build guide is unfinished, it shakes the box every 2.6 s and turns the finger
	/// on once. It ends only when both build guide flags are true.
	/// </summary>
	IEnumerator ExcuteBuildButtonGuide()
	{
		// 缩放显示建筑按钮
		float dStartTime = Time.time;
		NGUITools.SetActive(this.UIWidget_BuildButton.gameObject, true);
		UIWidget_BuildButton.transform.localScale = Vector3.zero;
		while (Time.time - dStartTime <= m_dGuideShowBoxButtonDuration)
		{
			float dRatio = (Time.time - dStartTime) / m_dGuideShowBoxButtonDuration;
			dRatio = m_kGuideShowBoxButtonCurve.Evaluate(dRatio);
			Vector3 scale = new Vector3(dRatio, dRatio, dRatio);
			UIWidget_BuildButton.transform.localScale = scale;
			yield return null;
		}

		// 显示遮罩
		this.UISprite_GuideMask.enabled = true;
		dStartTime = Time.time;
		while (Time.time - dStartTime <= m_dShowGuideMaskDuration)
		{
			float dRatio = (Time.time - dStartTime) / m_dShowGuideMaskDuration;
			this.UISprite_GuideMask.alpha = Mathf.Lerp(dStartAlpha, dEndAlpha, dRatio);
			yield return null;
		}

		while (NewGuideSaveData.HasExcutedBuildHouseGuide == false || NewGuideSaveData.HasExcutedBuildAltarGuide == false)
		{
			m_kMysteryBoxShakingAni.Play();

			yield return new WaitForSeconds(2.6f);

			if (this.UISprite_BuildGuideFinger.enabled == false)
			{
				this.UISprite_BuildGuideFinger.enabled = true;
				this.TweenPosition_BuildGuideFinger.PlayForward(false);
			}
		}
	}

	/// <summary>
	/// Waits 1.5 s, then replays the start animation every 2.6 s with no exit condition. StartGame
	/// stops it by name. The finger is turned on after the first cycle, while its tween is still
	/// disabled.
	/// </summary>
	IEnumerator WaitShakeStartButton()
	{
		yield return new WaitForSeconds(1.5f);

		while (true)
		{
			this.m_kStartButtonAnimation.Play();

			yield return new WaitForSeconds(2.6f);

			if (this.TweenPosition_GuideFinger.enabled == false)
			{
				this.UISprite_GuideFinger.enabled = true;
				this.TweenPosition_GuideFinger.PlayForward(false);
			}
		}
	}
	#endregion
}
