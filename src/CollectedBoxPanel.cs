using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XUPorterJSON;

//宝箱界面 View
public class CollectedBoxPanel : CollectedBoxPanelDetail
{
	private const float m_dShowGuideMaskDuration        = 0.5f;     // 宝箱引导蒙层出现时间
	private const float m_dGuideShowBoxButtonDuration = 0.3f;					 // 宝箱打开按钮出现时间
	[SerializeField] RestTimeBaseManager mRestTimeBase;

	Silver_Box_State m_kCurrentState;
	Cfg_BoxConfig m_kSilverConfig;
	List<UISprite> m_arrBoxFrame;       // 宝箱框，领取后会取消框
	List<UISprite> m_arrBoxShadow;      // 宝箱阴影，领取后会开启阴影
	List<MysteryBoxGenerator> m_arrBoxes;
	bool checkSoundToLoop;
	float dStartAlpha                       = 0.0f;
	float dEndAlpha                         = 0.6f;         // 宝箱引导蒙层渐变结束值
	[SerializeField] Animation m_kGuideOpenButtonAni;				// 宝箱引导打开宝箱按钮动画
	[SerializeField] Animation m_kGuideDiamondOpenBoxAni;		// 宝箱引导钻石打开宝箱按钮动画
	[SerializeField] AnimationCurve m_kGuideShowBoxButtonCurve; // 宝箱引导打开宝箱按钮出现时间曲线 
	[SerializeField] UISprite m_kGuideMask;                     // 宝箱引导蒙层
	void Awake()
	{
		for (int i = 0; i < ConfigData.Instance.BoxConfigList.Count; i++)
		{
			if (ConfigData.Instance.BoxConfigList[i].BoxType == BOX_TYPE.Silver)
			{
				m_kSilverConfig = ConfigData.Instance.BoxConfigList[i];
				break;
			}
		}

		Init();
		m_arrBoxFrame = new List<UISprite>();
		m_arrBoxFrame.Add(UISprite_BoxFrame1);
		m_arrBoxFrame.Add(UISprite_BoxFrame2);
		m_arrBoxFrame.Add(UISprite_BoxFrame3);
		m_arrBoxShadow = new List<UISprite>();
		m_arrBoxShadow.Add(UISprite_LockedFrame1);
		m_arrBoxShadow.Add(UISprite_LockedFrame2);
		m_arrBoxShadow.Add(UISprite_LockedFrame3);
		m_arrBoxes = new List<MysteryBoxGenerator>();
		m_arrBoxes.Add(MysteryBoxGenerator_BoxContainer1);
		m_arrBoxes.Add(MysteryBoxGenerator_BoxContainer2);
		m_arrBoxes.Add(MysteryBoxGenerator_BoxContainer3);
		InitEvent();
	}

	void InitEvent()
	{
		UIEventListener.Get(UIWidget_BuyBoxButton.gameObject).onClick = OnClickBuyBox;
		UIEventListener.Get(UIWidget_DiamondOpenButton.gameObject).onClick = OnClickDiamondOpenBox;
		UIEventListener.Get(UIWidget_FreeOpenButton.gameObject).onClick = OnClickGetPrize;
		UIEventListener.Get(UIWidget_OpenButton.gameObject).onClick = OnClickOpen;
	}

	void OnClickBuyBox(GameObject go)
	{
		if (m_kCurrentState == Silver_Box_State.Empty)
		{
			Cfg_ItemConfig kCurrency = CurrencyHelper.getCurrencyItemByCurrencyType(m_kSilverConfig.BuyCurrencyType);
			PlayerItemManager.MinusItem(kCurrency.ID, m_kSilverConfig.BuyCurrencyValue, true, false, FlowReason.BuySilverBox, (bool obj) =>
			{
				if (obj)
				{
					GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum += 1;
					GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
					DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.BuySilverBoxSuccess, string.Empty);
					StateExit(Silver_Box_State.Empty, new Action(() =>
					{
						StateEnter(Silver_Box_State.Ready);
					}));
				}
			}, COMMERCIAL_BUY_SCENE.BuyBox);
			DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.BuySilverBox, string.Empty);
		}
	}

	void OnClickDiamondOpenBox(GameObject go)
	{
		if (m_kCurrentState == Silver_Box_State.Opening)
		{
			Action<bool> callback = (bool obj) =>
			{
				if (obj)
				{
					m_kGuideMask.enabled = false;
					StateExit(Silver_Box_State.Opening, new Action(() =>
					{
						UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).ShowPrize(m_kSilverConfig.ID, true);
					}));
					m_kCurrentState = Silver_Box_State.Empty;
					GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum -= 1;
					GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime = 0;
					GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
					this.enabled = false;
					DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Open_SilverBox, 1, true);
					AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_SilverBox, 1, false);
					AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box, 1, false);
					GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
				}
			};
			Cfg_ItemConfig kCurrency = CurrencyHelper.getCurrencyItemByCurrencyType(m_kSilverConfig.SkipCurrencyType);
			if (!NewGuideSaveData.HasExcutedBoxGuide)
			{
				Cfg_ItemConfig config = PlayerItemManager.getItemConfigById(kCurrency.ID);
				if (config == null)
				{
					Debug.LogError("cannot find item config by item id = " + kCurrency.ID);
				}
				if (callback != null)
				{
					callback(config != null);
				}
			}
			else
			{
				PlayerItemManager.MinusItem(kCurrency.ID, m_kSilverConfig.SkipCurrencyValue, true, false, FlowReason.SkipSilverBox, callback, COMMERCIAL_BUY_SCENE.SkipSilverBox);
			}

			DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.DiamondOpenSilverBox, string.Empty);
		}
	}

	void OnClickGetPrize(GameObject go)
	{
		if (m_kCurrentState == Silver_Box_State.Opened)
		{
			StateExit(Silver_Box_State.Opened, new Action(() =>
			{
				UIManager.Get<MysteryBoxPage>(UIPage.MysteryBoxPage).ShowPrize(m_kSilverConfig.ID, false);
			}));
			m_kCurrentState = Silver_Box_State.Empty;
			GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum -= 1;
			GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime = 0;
			GDM.Save(SAVE_DATA_TYPE.BoxSaveData);
			this.enabled = false;
			DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.GetSilverBoxPrize, string.Empty);
			if (!NewGuideSaveData.HasExcutedBoxGuide)
			{
				DsTrack.Click(DlogSceneName.NewGuide, "点击引导宝箱立即打开", string.Empty);
			}
			DailyQuestData.Instance.FinishQuest(DAILY_QUEST_TYPE.Addive_Open_SilverBox, 1, true);
			AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_SilverBox, 1, false);
			AchievementMgr.Instance.FinishAchv(ACHV_TYPE.Addive_Open_Box, 1, false);
			GDM.Save(SAVE_DATA_TYPE.NewAchievementSaveData);
		}
	}

	void OnClickOpen(GameObject go)
	{
		if (m_kCurrentState == Silver_Box_State.Ready)
		{
			GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime = ServerTime.Instance.CurrentTimeStamp + m_kSilverConfig.OpenNeedTime;
			StateExit(Silver_Box_State.Ready, new Action(() =>
			{
				StateEnter(Silver_Box_State.Opening);
			}));
			DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.StartOpenSilverBox, string.Empty);

			if (!NewGuideSaveData.HasExcutedBoxGuide)
			{
				DsTrack.Click(DlogSceneName.NewGuide, "点击引导宝箱打开", string.Empty);
			}
		}
	}

	public void HideSawEffect()
	{
		MysteryBoxGenerator_BoxContainer.CurrentBoxController.HideSawAndEffect();
		int BoxNum = GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum;
		if (BoxNum <= 0)
		{
			MysteryBoxGenerator_BoxContainer.CurrentBoxController.ShowSilverBox(true);
		}
	}

	public IEnumerator OnOpenPrizeFinish()
	{
		int iTotalCount = GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum;
		MysteryBoxGenerator[] arrGenerator = {
			MysteryBoxGenerator_BoxContainer,
			MysteryBoxGenerator_BoxContainer1,
			MysteryBoxGenerator_BoxContainer2,
			MysteryBoxGenerator_BoxContainer3 };
		iTotalCount = Mathf.Min(iTotalCount, arrGenerator.Length - 1);
		int index = 0;
		UISprite_GuideFinger.enabled = false;
		TweenPosition_GuideFinger.enabled = false;
		this.StopCoroutine("ExcuteGuideBox");
		this.StopCoroutine("ExcuteGuideDiamondOpenBox");
		while (iTotalCount > 0)
		{
			MysteryBoxGenerator kJumpGenerator = arrGenerator[index];
			MysteryBoxGenerator kJumpFromGenerator = arrGenerator[index + 1];
			float dStartTime = Time.time;
			Transform kTranJump = kJumpGenerator.transform;
			Transform kTranJumpFrom = kJumpFromGenerator.transform;
			Vector3 startPos = kTranJumpFrom.position;
			Vector3 endPos = kTranJump.position;
			Quaternion startRotation = kTranJumpFrom.rotation;
			Quaternion endRotation = kTranJump.rotation;
			Vector3 startScale = kTranJumpFrom.localScale;
			Vector3 endScale = kTranJump.localScale;
			NGUITools.SetActive(kJumpFromGenerator.gameObject, false);
			NGUITools.SetActive(kJumpGenerator.gameObject, true);

			kJumpGenerator.CurrentBoxController.PlayAnimation("BoxJump" + (index + 1));

			while (kJumpGenerator.CurrentBoxController.IsPlayingAnimation)
			{
				yield return null;
			}
			kTranJump.position = endPos;
			kTranJump.rotation = endRotation;
			kTranJump.localScale = endScale;
			iTotalCount--;
			index++;
			yield return null;
		}
		yield return null;
		CheckState();
		StateEnter(m_kCurrentState);
	}

	public void OnShow()
	{
		this.enabled = true;
		UISprite_GuideFinger.enabled = false;
		TweenPosition_GuideFinger.enabled = false;
		m_kGuideMask.enabled = false;
		CheckState();
		StateEnter(m_kCurrentState);
	}

	void CheckState()
	{
		int uiNum = GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum;
		if (uiNum <= 0)
		{
			m_kCurrentState = Silver_Box_State.Empty;
		}
		else
		{
			long openTime = GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime;
			if (openTime == 0)
			{
				m_kCurrentState = Silver_Box_State.Ready;
			}
			else
			{
				long currentTime = ServerTime.Instance.CurrentTimeStamp;
				if (currentTime < openTime)
				{
					m_kCurrentState = Silver_Box_State.Opening;
				}
				else
				{
					m_kCurrentState = Silver_Box_State.Opened;
				}
			}
		}
	}
	/// <summary>
	/// tween to new state
	/// </summary>
	void StateExit(Silver_Box_State state, Action callBack)
	{
		UISprite_GuideFinger.enabled = false;
		TweenPosition_GuideFinger.enabled = false;
		StopAllCoroutines();
		
		switch (state)
		{
			case Silver_Box_State.Empty:
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				{
					Vector3 scale = new Vector3(1 - dRatio, 1 - dRatio, 1 - dRatio);
					UIWidget_BuyBoxButton.transform.localScale = scale;
				}, () =>
				{
				  NGUITools.SetActive(UIWidget_BuyBoxButton.gameObject, false);
					UIWidget_BuyBoxButton.transform.localScale = Vector3.one;
					if (callBack != null)
					{
						callBack();
					}
				}));
				break;
			case Silver_Box_State.Ready:
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				{
					Vector3 scale = new Vector3(1 - dRatio, 1 - dRatio, 1 - dRatio);
					UIWidget_OpenButton.transform.localScale = scale;
				}, () =>
				{
					NGUITools.SetActive(UIWidget_OpenButton.gameObject, false);
					UIWidget_OpenButton.transform.localScale = Vector3.one;
					if (callBack != null)
					{
						callBack();
					}
				}));
				break;
			case Silver_Box_State.Opening:
				MysteryBoxGenerator_BoxContainer.CurrentBoxController.StopAnimation();
				MysteryBoxGenerator_BoxContainer.CurrentBoxController.HideSawAndEffect();
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				 {
					 Vector3 scale = new Vector3(1 - dRatio, 1 - dRatio, 1 - dRatio);
					 UIWidget_DiamondOpenButton.transform.localScale = scale;
					 mRestTimeBase.transform.localScale = scale;
				 }, () =>
				 {
					 NGUITools.SetActive(UIWidget_DiamondOpenButton.gameObject, false);
					 NGUITools.SetActive(mRestTimeBase.gameObject, false);
					 UIWidget_DiamondOpenButton.transform.localScale = Vector3.one;
					 mRestTimeBase.transform.localScale = Vector3.one;
					 if (callBack != null)
					 {
						 callBack();
					 }
				 }));
				break;
			case Silver_Box_State.Opened:
				MysteryBoxGenerator_BoxContainer.CurrentBoxController.HideBoxLightEffect();
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				 {
					 Vector3 scale = new Vector3(1 - dRatio, 1 - dRatio, 1 - dRatio);
					 UIWidget_FreeOpenButton.transform.localScale = scale;
				 }, () =>
				 {
					 NGUITools.SetActive(UIWidget_FreeOpenButton.gameObject, false);
					 UIWidget_FreeOpenButton.transform.localScale = Vector3.one;
					 if (callBack != null)
					 {
						 callBack();
					 }
				 }));
				break;
		}
	}

	void StateEnter(Silver_Box_State state)
	{
		m_kCurrentState = state;
		NGUITools.SetActive(UIWidget_BuyBoxButton.gameObject, state == Silver_Box_State.Empty);
		NGUITools.SetActive(UIWidget_DiamondOpenButton.gameObject, state == Silver_Box_State.Opening);
		NGUITools.SetActive(UIWidget_FreeOpenButton.gameObject, state == Silver_Box_State.Opened);
		NGUITools.SetActive(UIWidget_OpenButton.gameObject, state == Silver_Box_State.Ready);

		NGUITools.SetActive(mRestTimeBase.gameObject, state == Silver_Box_State.Opening);

		MysteryBoxGenerator_BoxContainer.CurrentBoxController.ShowSilverBox(state == Silver_Box_State.Empty);


		if (state == Silver_Box_State.Opened)
		{
			UISprite_MiddleSprite.spriteName = "UI_box_free_green_bg";
			for (int i = 0; i < m_arrBoxFrame.Count; i++)
			{
				m_arrBoxFrame[i].spriteName = "UI_box_box_frame";
			}
		}
		else
		{
			UISprite_MiddleSprite.spriteName = "UI_box_free_bg";
			for (int i = 0; i < m_arrBoxFrame.Count; i++)
			{
				m_arrBoxFrame[i].spriteName = "UI_box_box_frameA";
			}
		}

		int iRemainCount = GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum;
		for (int i = 0; i < m_arrBoxFrame.Count; i++)
		{
			m_arrBoxShadow[i].enabled = i >= iRemainCount - 1;
			NGUITools.SetActive(m_arrBoxes[i].gameObject, i < iRemainCount - 1);
		}
		switch (state)
		{
			case Silver_Box_State.Empty:
				Cfg_ItemConfig kCurrency = CurrencyHelper.getCurrencyItemByCurrencyType(m_kSilverConfig.BuyCurrencyType);
				UISprite_BuyBox_PriceIcon.spriteName = kCurrency.ItemIcon;
				UILabel_BuyBox_PriceValue.text = m_kSilverConfig.BuyCurrencyValue.ToString();
				MysteryBoxGenerator_BoxContainer.CurrentBoxController.StopAnimation();
				UIWidget_BuyBoxButton.transform.localScale = Vector3.zero;
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				{
					Vector3 scale = new Vector3(dRatio, dRatio, dRatio);
					UIWidget_BuyBoxButton.transform.localScale = scale;
				}, () =>
				{
					UIWidget_BuyBoxButton.transform.localScale = Vector3.one;
				}));
				break;
			case Silver_Box_State.Opened:
				MysteryBoxGenerator_BoxContainer.CurrentBoxController.PlayAnimation(MysteryBoxController.BreatheAni);
				AudioManager.Instance.StopMusic(Sound.sound_7_01_1, SoundType.GameEffectsMusic);
				AudioManager.Instance.StopMusic(Sound.sound_7_01_2, SoundType.GameEffectsMusic);
				checkSoundToLoop = false;

				UIWidget_FreeOpenButton.transform.localScale = Vector3.zero;
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				{
					Vector3 scale = new Vector3(dRatio, dRatio, dRatio);
					UIWidget_FreeOpenButton.transform.localScale = scale;
				}, () =>
				{
					UIWidget_FreeOpenButton.transform.localScale = Vector3.one;
				}));
				break;
			case Silver_Box_State.Opening:
				bool bHasExcuted = NewGuideSaveData.HasExcutedBoxGuide;
				NGUITools.SetActive(UILabel_OpenBox_PriceValue.gameObject, bHasExcuted);
				NGUITools.SetActive(UISprite_OpenBox_PriceIcon.gameObject, bHasExcuted);
				NGUITools.SetActive(UILabel_OpenBox_Detail.gameObject, bHasExcuted);
				NGUITools.SetActive(UILabel_OpenBox_GuildDetail.gameObject, !bHasExcuted);
				NGUITools.SetActive(UIWidget_DiamondOpenButton.gameObject, true);
				NGUITools.SetActive(mRestTimeBase.gameObject, true);
				long openTime = GDM.getSaveAbleData<BoxSaveData>().m_uiSilverBoxOpenTime;

				kCurrency = CurrencyHelper.getCurrencyItemByCurrencyType(m_kSilverConfig.SkipCurrencyType);
			
				UISprite_OpenBox_PriceIcon.spriteName = kCurrency.ItemIcon;
				UILabel_OpenBox_PriceValue.text = m_kSilverConfig.SkipCurrencyValue.ToString();

				AudioManager.Instance.PlayGameEffectsMusic(Sound.sound_7_01_1, false, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
				checkSoundToLoop = true;
  
				mRestTimeBase.SetTargetTime(openTime, ChangePanelState2Opened);
				MysteryBoxGenerator_BoxContainer.CurrentBoxController.HideSawAndEffect();

				((Component)mRestTimeBase).transform.localScale = Vector3.zero;
				UIWidget_DiamondOpenButton.transform.localScale = Vector3.zero;
				StartCoroutine(pTween.To(0.4f, (float dRatio) =>
				{
					Vector3 scale = Vector3.zero;
					if (dRatio <= 0.5f)
					{
						scale = new Vector3(dRatio * 2, dRatio * 2, dRatio * 2);
						mRestTimeBase.transform.localScale = scale;
					}
					else
					{
						float temRatio = (dRatio - 0.5f) * 2;
						scale = new Vector3(temRatio, temRatio, temRatio);
						UIWidget_DiamondOpenButton.transform.localScale = scale;
					}
				}, () =>
				{
					UIWidget_DiamondOpenButton.transform.localScale = Vector3.one;
					mRestTimeBase.transform.localScale = Vector3.one;
					MysteryBoxGenerator_BoxContainer.CurrentBoxController.PlayAnimation(MysteryBoxController.SilverOpeningAni);
					if (!NewGuideSaveData.HasExcutedBoxGuide)
					{
						NGUITools.SetActive(UIWidget_OpenButton.gameObject, false);
						this.StartCoroutine("ExcuteGuideDiamondOpenBox");
					}
					LocalPushManager.CheckSilverBoxState();
				}));
				break;
			case Silver_Box_State.Ready:
				NGUITools.SetActive(m_kGuideOpenButtonAni.gameObject, NewGuideSaveData.HasExcutedBoxGuide);
				UIWidget_OpenButton.transform.localScale = Vector3.zero;
				StartCoroutine(pTween.To(0.2f, (float dRatio) =>
				 {
					 Vector3 scale = new Vector3(dRatio, dRatio, dRatio);
					 UIWidget_OpenButton.transform.localScale = scale;
				 }, () =>
				 {
					 UIWidget_OpenButton.transform.localScale = Vector3.one;
				 }));
				break;
		}
	}

	void ChangePanelState2Opened()
	{
		m_kCurrentState = Silver_Box_State.Opened;
		StateExit(Silver_Box_State.Opening, new Action(() =>
		  {
			  StateEnter(Silver_Box_State.Opened);
		  }));
	}

	void Update()
	{
		if (checkSoundToLoop)
		{
			if (!AudioManager.Instance.IsPlaying(Sound.sound_7_01_1))
			{
				checkSoundToLoop = false;

				AudioManager.Instance.PlayGameEffectsMusic(Sound.sound_7_01_2, true, 1.5f, 1f, false, null, AudioRolloffMode.Linear);
			}
		}
	}

	public void StartExcuteGuideBox()
	{
		StartCoroutine("ExcuteGuideBox");
	}

	public void OnDisable()
	{
		if (AudioManager.Instance != null)
		{
			AudioManager.Instance.StopMusic(Sound.sound_7_01_1, SoundType.GameEffectsMusic);
			AudioManager.Instance.StopMusic(Sound.sound_7_01_2, SoundType.GameEffectsMusic);
		}
	}

	// 执行宝箱引导
	public IEnumerator ExcuteGuideBox()
	{
		yield return new WaitForSeconds(0.4f);
		m_kGuideMask.enabled = true;
		m_kGuideMask.alpha = 0;
		UISprite_GuideFinger.enabled = false;
		float dStartTime = Time.time;
		while (Time.time - dStartTime <= m_dShowGuideMaskDuration)
		{
			float dRatio = (Time.time - dStartTime) / m_dShowGuideMaskDuration;
			m_kGuideMask.alpha = Mathf.Lerp(dStartAlpha, dEndAlpha, dRatio);
			yield return null;
		}

		dStartTime = Time.time;
		NGUITools.SetActive(m_kGuideOpenButtonAni.gameObject, true);
		((Component)m_kGuideOpenButtonAni).transform.localScale = Vector3.zero;
		while (Time.time - dStartTime <= m_dGuideShowBoxButtonDuration)
		{
			float dRatio = (Time.time - dStartTime) / m_dGuideShowBoxButtonDuration;
			dRatio = m_kGuideShowBoxButtonCurve.Evaluate(dRatio);
			Vector3 scale = new Vector3(dRatio, dRatio, dRatio);
			((Component)m_kGuideOpenButtonAni).transform.localScale = scale;
			yield return null;
		}
		((Component)m_kGuideOpenButtonAni).transform.localScale = Vector3.one;

		yield return new WaitForSeconds(0.8f);

		while (!NewGuideSaveData.HasExcutedBoxGuide)
		{
			m_kGuideOpenButtonAni.Play();
			yield return new WaitForSeconds(2.6f);
			if (!UISprite_GuideFinger.enabled)
			{
				UISprite_GuideFinger.enabled = true;
				TweenPosition_GuideFinger.PlayForward(false);
			}
		}
	}

	public IEnumerator ExcuteGuideDiamondOpenBox()
	{
		UISprite_GuideFinger.enabled = false;
		while (!NewGuideSaveData.HasExcutedBoxGuide)
		{
			m_kGuideDiamondOpenBoxAni.Play();
			yield return new WaitForSeconds(2.6f);
			if (!UISprite_GuideFinger.enabled)
			{
				UISprite_GuideFinger.enabled = true;
				TweenPosition_GuideFinger.PlayForward(false);
			}
		}
	}
}
