/*
 * Runs the post-death revive page. It first decides whether the page opens at all, from the
 * diamond balance, a server flag and the revive count. Open then starts a 2-second countdown ring,
 * after which a close button appears. A chain of calls also runs in order: the progress tween,
 * then ShowMaxRecord, then the avatar run, which compares this run's score with the best score on
 * a 261-unit bar. Paying diamonds, or a cost of zero, leads to ReviveSuccess and a switch to
 * revive mode; otherwise OnGameOver opens a result page. The static CurrentReviveUI records which
 * instance is open, for the static handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CoClass;
using UnityEngine;

public class ReviveUI : BasePageUI
{
	public const float WAIT_TIME = 2f;

	public const PLAYER_ITEM_TYPE mReviveItemType = PLAYER_ITEM_TYPE.Diamond;

	public const CurrencyType mRevivePriceType = CurrencyType.Diamond;

	[SerializeField]
	private UISprite mGemIcon;

	[SerializeField]
	private UILabel mGemNum;

	[SerializeField]
	private UISprite mTimeBg;

	[SerializeField]
	private UISprite mTimeIcon;

	[SerializeField]
	private UISprite mCloseBtn;

	[SerializeField]
	private GameObject mNeedGemReviveObj;

	[SerializeField]
	private GameObject ReviveBtn;

	[SerializeField]
	private UISprite mOwnGemIcon;

	[SerializeField]
	private UILabel mOwmGemLabel;

	[SerializeField]
	private UIPanel mClickTimeOut;

	[SerializeField]
	private Animation m_kReviveButtonAni;

	private GameController mGameControl;

	private PlayerController mPlayerView;

	private CameraController mGameCamera;

	/// <summary>
	/// Set in Open and cleared in Close only when it still points at this instance, so
	/// OnCloseButtonClick knows whether a page must be closed.
	/// </summary>
	public static BasePageUI CurrentReviveUI;

	[SerializeField]
	private GameObject showavatarController;

	[SerializeField]
	private GameObject historymaxrecordcontroller;

	[SerializeField]
	private UISprite s_maxrecord;

	[SerializeField]
	private UILabel l_maxrecord;

	[SerializeField]
	private UILabel l_nowRecord;

	[SerializeField]
	private Animation ani_maxrecord;

	[SerializeField]
	private Animation ani_nowrecord;

	[SerializeField]
	private GameObject go_skip;

	[SerializeField]
	private TweenWidth tw_runprogress;

	[SerializeField]
	private UISprite s_maxrecordmask;

	[SerializeField]
	private Camera runAvartarCamera;

	[SerializeField]
	private UITexture UITexture_runAvartar;

	[SerializeField]
	private ModelPosition PvpModelPos_runAvartar;

	[SerializeField]
	private ModelPosition PvpModelPos_runAvartarPet;

	[SerializeField]
	private UITexture UITexture_bottomAvartar;

	[SerializeField]
	private ModelPosition PvpModelPos_bottomAvartar;

	[SerializeField]
	private ModelPosition PvpModelPos_bottomAvartarPet;

	[SerializeField]
	private Camera bottomAvartarCamera;

	private float curScore;

	private float maxScore;

	private float maxRecordPosition;

	private float targetPosition;

	private Vector3 MaxPosition = new Vector3(261f, -268.74f, 0f);

	private int curMove;

	private int curShowScore;

	private int moveUnit;

	private int addUnit;

	private bool stopCountDown;

	private float dCountTime;

	/// <summary>
	/// Seconds left in the avatar run; StartAvartarRun resets it to 2, and each AvartarRun tick
	/// removes 0.1.
	/// </summary>
	private float limitTime = 5f;

	private bool hasAddEvent;

	private CharacterModelController characterCtrl_runAvatar;

	private CharacterModelController characterCtrl_bottomAvatar;

	public override int BaseUISettingState => BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;

	/// <summary>
	/// Binds the revive, close and timeout-panel taps through the base helper; the skip button is
	/// wired straight to its NGUI listener.
	/// </summary>
	public override void Init()
	{
		base.Init();
		mGameControl = ISingleton<GameController>.Instance;
		mPlayerView = PlayerController.Instance;
		mGameCamera = SingletonOnAwake<CameraController>.Instance;
		AddUIClickEvent(ReviveBtn.gameObject, OnClickRevive);
		AddUIClickEvent(mCloseBtn.gameObject, OnCloseButtonClick);
		AddUIClickEvent(mClickTimeOut.gameObject, OnClickTimeOut);
		UIEventListener uIEventListener = UIEventListener.Get(go_skip.gameObject);
		uIEventListener.onClick = OnSkipAnimation;
	}

	/// <summary>
	/// Static entry point called with the revive cost. It counts as affordable if the diamond items
	/// cover the cost, or if the shortfall times ItemValue is covered by the currency item: cost
	/// 10, own 4, ItemValue 10 needs 60 currency. The page opens when affordable, when the
	/// RevivePackage config is anything but exactly "True" (null or empty included), or on the
	/// operator version. Even then, from the fifth revive on it goes straight to game over.
	/// Otherwise OnCloseButtonClick runs with no page open.
	/// </summary>
	public static void OpenReviveUI(int iNeedGemNum)
	{
		bool flag = false;
		Cfg_ItemConfig itemByType = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Diamond);
		Cfg_ItemConfig currencyItemByCurrencyType = CurrencyHelper.getCurrencyItemByCurrencyType(CurrencyType.Diamond);
		int itemNumById = PlayerItemManager.getItemNumById(itemByType.ID);
		int itemNumById2 = PlayerItemManager.getItemNumById(currencyItemByCurrencyType.ID);
		if (itemNumById >= iNeedGemNum)
		{
			flag = true;
		}
		else
		{
			int num = iNeedGemNum - itemNumById;
			int num2 = num * itemByType.ItemValue;
			if (itemNumById2 >= num2)
			{
				flag = true;
			}
		}
		string config = ServerConfig.GetConfig(ServerConfigType.RevivePackage);
		if (flag || string.IsNullOrEmpty(config) || !config.Equals("True") || SkyNet.IsOperatorVersion())
		{
			if (ReviveMode.currentGameReviveCount < 5)
			{
				UIManager.Open(UIPage.ReviveUI, null);
			}
			else
			{
				OnGameOver();
			}
		}
		else
		{
			OnCloseButtonClick(null);
		}
	}

	/// <summary>
	/// Hides the mask, the runner and the best-score marker so each opening restarts the record
	/// animation from a blank bar.
	/// </summary>
	public void SetRecordUI()
	{
		s_maxrecordmask.gameObject.SetActive(value: false);
		showavatarController.SetActive(value: false);
		historymaxrecordcontroller.SetActive(value: false);
		ShowRunProgressAnimation();
	}

	/// <summary>
	/// ShowMaxRecord is added as the tween's finish callback and removes itself when it runs, so it
	/// fires once per play.
	/// </summary>
	public void ShowRunProgressAnimation()
	{
		tw_runprogress.ResetToBeginning();
		tw_runprogress.enabled = true;
		tw_runprogress.PlayForward();
		tw_runprogress.duration = 0.5f;
		EventDelegate.Add(tw_runprogress.onFinished, ShowMaxRecord);
	}

	/// <summary>
	/// Places the best-score marker and the runner's target on a 261-unit bar scaled by the larger
	/// score. Score 800 against a best of 400 puts the target at 261 and the marker at 130. Score
	/// 300 against a best of 600 puts the marker at 261 and the target at 130.
	/// </summary>
	public void ShowMaxRecord()
	{
		curScore = GameRoundInfo.Score.Value;
		maxScore = (float)GDM.getSaveAbleData<GameData>().m_dHistoryHighestScore;
		l_maxrecord.text = ((int)maxScore).ToString();
		l_nowRecord.text = "0";
		if (curScore >= maxScore)
		{
			targetPosition = 261f;
			maxRecordPosition = (int)(261f * (maxScore / curScore));
			historymaxrecordcontroller.transform.localPosition = new Vector3(maxRecordPosition, -268.74f, 0f);
		}
		else
		{
			maxRecordPosition = 261f;
			targetPosition = (int)(261f * (curScore / maxScore));
			historymaxrecordcontroller.transform.localPosition = new Vector3(maxRecordPosition, -268.74f, 0f);
		}
		showavatarController.transform.localPosition = new Vector3(0f, -268.74f, 0f);
		EventDelegate.Remove(tw_runprogress.onFinished, ShowMaxRecord);
		historymaxrecordcontroller.SetActive(value: true);
		ani_maxrecord.Play();
		ShowAvatarRunAnimation();
	}

	public void ShowAvatarRunAnimation()
	{
		// Builds the render texture and the runner model before the run starts; ModelRandomAnim
		// then repeats every second until Close cancels it.
		AvatarTextureBind();
		InvokeRepeating("ModelRandomAnim", 0f, 1f);
		StartAvartarRun();
	}

	private void StartAvartarRun()
	{
		showavatarController.SetActive(value: true);
		limitTime = 2f;
		curMove = 0;
		curShowScore = 0;
		// The run is split into 20 steps of 0.1 s. A target of 261 gives a step of 13 and a score
		// of 1000 gives 50 per step.
		moveUnit = (int)(targetPosition / 20f);
		addUnit = (int)(curScore / 20f);
		InvokeRepeating("AvartarRun", 0f, 0.1f);
	}

	/// <summary>
	/// Each tick shows the score before adding to it, so the label starts at 0. The mask shows
	/// while the runner is within 70 units of the best-score marker. When time runs out, the exact
	/// score replaces the accumulated count.
	/// </summary>
	private void AvartarRun()
	{
		if (limitTime > 0f)
		{
			limitTime -= 0.1f;
			l_nowRecord.text = curShowScore.ToString();
			curShowScore += addUnit;
			if (Mathf.Abs((float)curMove - maxRecordPosition) < 70f)
			{
				s_maxrecordmask.gameObject.SetActive(value: true);
			}
			else
			{
				s_maxrecordmask.gameObject.SetActive(value: false);
			}
			showavatarController.transform.localPosition = new Vector3(curMove, -268.74f, 0f);
			curMove += moveUnit;
		}
		else
		{
			l_nowRecord.text = ((int)curScore).ToString();
			CancelInvoke("AvartarRun");
		}
	}

	/// <summary>
	/// Resets the countdown and fill, sets both gem icons from the diamond item config, shows the
	/// owned count, and hides the close button until OnTimeOut. It then refreshes the cost label,
	/// restarts the record animation and plays the revive button animation.
	/// </summary>
	public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
	{
		base.Open(bShowOpenAnimation, kOnOpenSuccess);
		CurrentReviveUI = this;
		mTimeIcon.fillAmount = 1f;
		stopCountDown = false;
		dCountTime = 0f;
		Cfg_ItemConfig itemByType = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Diamond);
		if (itemByType == null)
		{
			mGemIcon.spriteName = string.Empty;
			mOwnGemIcon.spriteName = string.Empty;
		}
		else
		{
			mGemIcon.spriteName = itemByType.ItemIcon;
			mOwnGemIcon.spriteName = itemByType.ItemIcon;
		}
		int itemNumById = PlayerItemManager.getItemNumById(itemByType.ID);
		mOwmGemLabel.text = itemNumById.ToString();
		NGUITools.SetActive(mTimeBg.gameObject, state: true);
		NGUITools.SetActive(mCloseBtn.gameObject, state: false);
		m_bStopUIEvent = false;
		UpdateUI();
		SetRecordUI();
		m_kReviveButtonAni.Play();
	}

	public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
	{
		// Always closes without animation, whatever the caller asked.
		base.Close(bShowCloseAnimation: false, kOnCloseSuccess);
		CancelInvoke("ModelRandomAnim");
		if (CurrentReviveUI == this)
		{
			CurrentReviveUI = null;
		}
	}

	/// <summary>
	/// Returns both character models to CharacterPreLoader and detaches the textures from the
	/// cameras and UI widgets.
	/// </summary>
	public void Release()
	{
		if (null != characterCtrl_bottomAvatar)
		{
			CharacterPreLoader.Instance.RecycleElfModel(characterCtrl_bottomAvatar);
			characterCtrl_bottomAvatar = null;
		}
		if (null != characterCtrl_runAvatar)
		{
			CharacterPreLoader.Instance.RecycleElfModel(characterCtrl_runAvatar);
			characterCtrl_runAvatar = null;
		}
		if (null != bottomAvartarCamera.targetTexture)
		{
			bottomAvartarCamera.targetTexture = null;
		}
		if (null != runAvartarCamera.targetTexture)
		{
			runAvartarCamera.targetTexture = null;
		}
		if (null != UITexture_bottomAvartar.mainTexture)
		{
			UITexture_bottomAvartar.mainTexture = null;
		}
		if (null != UITexture_runAvartar.mainTexture)
		{
			UITexture_runAvartar.mainTexture = null;
		}
	}

	/// <summary>
	/// Called once a second by InvokeRepeating; it sets the UIRevive animator float only while a
	/// runner model exists.
	/// </summary>
	private void ModelRandomAnim()
	{
		if (null != characterCtrl_runAvatar)
		{
			characterCtrl_runAvatar.SetFloat(CHARACTER_ANIMATOR_PARAMETER.UIRevive, 3f);
		}
	}

	private IEnumerator PlayCharacterRandom(float waitT)
	{
		yield return new WaitForSeconds(waitT);
		characterCtrl_runAvatar.SetInteger(CHARACTER_ANIMATOR_PARAMETER.UIPVP, 2);
	}

	/// <summary>
	/// The countdown runs for 2 seconds while stopCountDown is false. Mathf.Lerp clamps, so the
	/// fill goes from 0.88 to 0.08 and holds there; at 1 s it is 0.48. At timeout only the close
	/// button appears. Separately, if the revive cost reads 0 on any frame, the page takes the
	/// free-revive path at once.
	/// </summary>
	private void Update()
	{
		if (!stopCountDown)
		{
			dCountTime += Time.deltaTime;
			mTimeIcon.fillAmount = Mathf.Lerp(0.88f, 0.08f, dCountTime / 2f);
			if (dCountTime >= 2f)
			{
				stopCountDown = true;
				OnTimeOut();
			}
		}
		if (ReviveMode.GetCurrentReviveNeedGemNum() == 0)
		{
			stopCountDown = true;
			OnCloseButtonClick(null);
		}
	}

	public void OnClickTimeOut(GameObject go)
	{
		OnTimeOut();
	}

	/// <summary>
	/// Swaps the timer ring for the close button; tapping the timeout panel and pressing escape
	/// lead here too.
	/// </summary>
	public void OnTimeOut()
	{
		NGUITools.SetActive(mTimeBg.gameObject, state: false);
		NGUITools.SetActive(mCloseBtn.gameObject, state: true);
	}

	/// <summary>
	/// Static, so OpenReviveUI can call it with no page open. A cost of 0 means a free revive.
	/// Otherwise the revive page is closed only if one is current, and the run ends.
	/// </summary>
	public static void OnCloseButtonClick(GameObject go)
	{
		if (ReviveMode.GetCurrentReviveNeedGemNum() == 0)
		{
			ReviveSuccess();
		}
		else
		{
			if (null != CurrentReviveUI)
			{
				UIManager.CloseCurrentPage();
			}
			OnGameOver();
		}
	}

	/// <summary>
	/// Counts the finished game, clears item effects and forces a garbage collection. It then opens
	/// the PVP result page (moving PVPManager to GameOver) or the normal result page, and saves the
	/// daily quest data.
	/// </summary>
	public static void OnGameOver(bool bFromReviveUI = true)
	{
		NewGuideSaveData.AddEndGameCount();
		PropItemEffectManager.ClearItemEffect();
		GC.Collect();
		if (PVPManager.IsPvpMode)
		{
			ISingleton<PVPManager>.Instance.ToState(PVPManager.PvpState.GameOver);
			UIManager.Open(UIPage.PvpResultPage, null);
		}
		else
		{
			UIManager.Open(UIPage.GameResultUI, null);
		}
		GDM.Save(SAVE_DATA_TYPE.NewDailyQuestSaveData);
	}

	public void UpdateUI()
	{
		int currentReviveNeedGemNum = ReviveMode.GetCurrentReviveNeedGemNum();
		mGemNum.text = string.Empty + currentReviveNeedGemNum;
		// The cost block shows only when reviving costs something.
		NGUITools.SetActive(mNeedGemReviveObj, currentReviveNeedGemNum > 0);
		int num = (!NewGuideSaveData.IsNewGame) ? GamingTaskData.GetCurrentNeedDis2GetPrize : 0;
	}

	/// <summary>
	/// On failure the audio is unmuted and the countdown resumes where it stopped.
	/// </summary>
	public void OnVideoRewardFinish(bool success)
	{
		if (success)
		{
			ReviveSuccess();
			return;
		}
		SingletonOnAwake<AudioManager>.Instance.Mute(false);
		stopCountDown = false;
	}

	/// <summary>
	/// Jumps the label and runner to their final values and stops the stepping.
	/// </summary>
	public void OnSkipAnimation(GameObject btn)
	{
		l_nowRecord.text = ((int)curScore).ToString();
		CancelInvoke("AvartarRun");
		showavatarController.transform.localPosition = new Vector3((int)targetPosition, -268.74f, 0f);
	}

	/// <summary>
	/// Pauses the countdown while the diamond deduction is pending; the callback revives on success
	/// or resumes the countdown on failure.
	/// </summary>
	public void OnClickRevive(GameObject btn)
	{
		stopCountDown = true;
		int currentReviveNeedGemNum = ReviveMode.GetCurrentReviveNeedGemNum();
		Cfg_ItemConfig itemByType = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Diamond);
		PlayerItemManager.MinusItem(itemByType.ID, currentReviveNeedGemNum, true, false, FlowReason.Revive, delegate(bool success)
		{
			if (success)
			{
				ReviveSuccess();
			}
			else
			{
				stopCountDown = false;
			}
		}, COMMERCIAL_BUY_SCENE.Revive_Not_Enough);
	}

	/// <summary>
	/// The page must close before ReviveAction opens the in-game UI; the player model is rebuilt
	/// for the restarted run.
	/// </summary>
	public static void ReviveSuccess()
	{
		UIManager.CloseCurrentPage();
		SingletonOnAwake<AudioManager>.Instance.Mute(false);
		PlayerController.Instance.InitModel();
		ReviveAction();
	}

	/// <summary>
	/// After switching to revive mode, the in-game UI opens on the boss screen when the death came
	/// from a boss hit, and on the normal gameplay page otherwise.
	/// </summary>
	public static void ReviveAction()
	{
		ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.Revive);
		if (DeathMode.mDeathType != DEATH_TYPE.DieByBossHit)
		{
			UIManager.Open(UIPage.InGameUIMgr, delegate
			{
				UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).Show(InGameUIState.GamePlayPage);
			});
		}
		else
		{
			UIManager.Open(UIPage.InGameUIMgr, delegate
			{
				UIManager.Get<InGameUIMgr>(UIPage.InGameUIMgr).Show(InGameUIState.BossGameUI);
			});
		}
	}

	public override void OnEscape()
	{
		OnTimeOut();
	}

	/// <summary>
	/// Takes a temporary render texture the size of the widget with a 24-bit depth buffer. Any
	/// temporary texture already shown is released first, then the new one is shared by the widget
	/// and the avatar camera.
	/// </summary>
	public void AvatarTextureBind()
	{
		RenderTexture renderTexture = RenderTexture.GetTemporary(UITexture_runAvartar.width, UITexture_runAvartar.height, 24);
		if (UITexture_runAvartar.mainTexture != null)
		{
			RenderTexture.ReleaseTemporary(UITexture_runAvartar.mainTexture as RenderTexture);
			UITexture_runAvartar.mainTexture = null;
		}
		UITexture_runAvartar.mainTexture = renderTexture;
		runAvartarCamera.targetTexture = renderTexture;
		SetupShowAvatar();
	}

	/// <summary>
	/// The runner is scaled 1.45 times and moved to layer 5, Unity's built-in UI layer, so the
	/// avatar camera draws it.
	/// </summary>
	protected void SetupShowAvatar()
	{
		int currentSelectedCharacterId = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
		int currentSelectedPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
		characterCtrl_runAvatar = SetupCharacterModel(currentSelectedCharacterId, PvpModelPos_runAvartar);
		characterCtrl_runAvatar.transform.localScale = new Vector3(1.45f, 1.45f, 1.45f);
		NGUITools.SetLayer(characterCtrl_runAvatar.gameObject, 5);
	}

	/// <summary>
	/// Same texture-binding steps as AvatarTextureBind, for the bottom camera, with the model left
	/// in its Idle state.
	/// </summary>
	protected void SetupBottomAvatar()
	{
		RenderTexture renderTexture = RenderTexture.GetTemporary(UITexture_bottomAvartar.width, UITexture_bottomAvartar.height, 24);
		if (UITexture_bottomAvartar.mainTexture != null)
		{
			RenderTexture.ReleaseTemporary(UITexture_bottomAvartar.mainTexture as RenderTexture);
			UITexture_bottomAvartar.mainTexture = null;
		}
		UITexture_bottomAvartar.mainTexture = renderTexture;
		bottomAvartarCamera.targetTexture = renderTexture;
		int currentSelectedCharacterId = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
		int currentSelectedPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
		characterCtrl_bottomAvatar = SetupCharacterModel(currentSelectedCharacterId, PvpModelPos_bottomAvartar);
		NGUITools.SetLayer(characterCtrl_bottomAvatar.gameObject, 5);
		characterCtrl_bottomAvatar.OnStateEnter("Idle");
	}

	/// <summary>
	/// Reuses the model already under pos when its config ID matches, and only fixes its layer. A
	/// different character is recycled and a new one is created at the origin of pos. Either way
	/// the model ends up on the layer of pos.
	/// </summary>
	protected CharacterModelController SetupCharacterModel(int iCharId, ModelPosition pos)
	{
		CharacterModelController result = null;
		if (null != pos.ActiveModel)
		{
			result = pos.ActiveModel.GetComponent<CharacterModelController>();
			if (result.Config.ID == iCharId)
			{
				NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
			}
			else
			{
				CharacterPreLoader.Instance.RecycleElfModel(result);
				pos.ActiveModel = null;
			}
		}
		if (null == pos.ActiveModel)
		{
			result = CharacterPreLoader.Instance.CreatElfModel(iCharId, false, false, pos.transform, Vector3.zero, Quaternion.identity, Vector3.one);
			pos.ActiveModel = result.transform;
			NGUITools.SetLayer(pos.ActiveModel.gameObject, pos.gameObject.layer);
		}
		return result;
	}
}
