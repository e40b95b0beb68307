/*
 * Drives the settings popup. It loads the two music switches, account ID, version and nickname
 * from saved data and the SDK, and reacts to toggles, renaming, code redemption and purchase
 * restore. Granted items come from products matched in ProductInfoConfigList. A mail badge follows
 * the pending recharge award count through a static event. Changes are written into GameData in
 * memory and saved to disk when the popup closes.
 */
using System;
using System.Collections.Generic;
using CoClass;
using SkyNetSDK;
using UnityEngine;

public class SettingUI : BasePopUI
{
	[SerializeField]
	private UIButton mRenameBtn;

	[SerializeField]
	private CustomTroggle mGameMusicTog;

	[SerializeField]
	private CustomTroggle mBackgroundTog;

	[SerializeField]
	private UILabel mAccountIdTxt;

	[SerializeField]
	private UILabel mVersionTxt;

	[SerializeField]
	private UILabel mNickNameLab;

	[SerializeField]
	private GameObject mCDKeyButton;

	[SerializeField]
	private GameObject mRestoreButton;

	[SerializeField]
	private GameObject mFreeOrNotButton;

	[SerializeField]
	private UIGrid mGrid;

	[SerializeField]
	private UILabel mFreeOrNotLabel;

	[SerializeField]
	private UISprite mCloseButton;

	[SerializeField]
	private UIButton BindingWechatBtn;

	[SerializeField]
	private UISprite BindingWechatWarning;

	[SerializeField]
	private GameObject mMailTips;

	[SerializeField]
	private GameObject b_phomeNumber;

	private bool addEventListener;

	public override int BaseUISettingState => BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask;

	/// <summary>
	/// Sets button visibility before mGrid.Reposition so the layout only spaces the visible
	/// buttons.
	/// </summary>
	public override void Init()
	{
		base.Init();
		NGUITools.SetActive(mCDKeyButton, state: true);
		NGUITools.SetActive(mRestoreButton, state: false);
		NGUITools.SetActive(mFreeOrNotButton, state: false);
		mGrid.Reposition();
		UpdateFreeOrNotLabel();
		AddUIClickEvent(mCloseButton.gameObject, OnClickClose);
		AddUIClickEvent(mGameMusicTog.gameObject, OnClickGameMusicTroggle);
		AddUIClickEvent(mBackgroundTog.gameObject, OnClickBackgroundMusicTroggle);
		AddUIClickEvent(b_phomeNumber.gameObject, OnCallPhone);
		CheckRechargeAward();
		RechargeAwardManager.m_kActOnGetRechargeAward += CheckRechargeAward;
	}

	public void OnCallPhone(GameObject obj)
	{
		string text = "4000000000";
		SkyNet.CallPhoneNum(text);
	}

	private void CheckRechargeAward()
	{
		NGUITools.SetActive(mMailTips.gameObject, RechargeAwardManager.RechargeAwardCount > 0);
	}

	/// <summary>
	/// Fills the UI before the base open so the switches and labels are correct when the popup
	/// appears.
	/// </summary>
	public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
	{
		UpdateUI();
		base.Open(bShowOpenAnimation, kOnOpenSuccess);
	}

	private void UpdateFreeOrNotLabel()
	{
		if (SkyNetSDKController.m_bFreeVersion)
		{
			mFreeOrNotLabel.text = "当前免费";
		}
		else
		{
			mFreeOrNotLabel.text = "当前非免费";
		}
	}

	public void OnClickRestoreBtn()
	{
		SkyNet.CheckPurchasedItems();
	}

	public void OnClickFreeOrNotButton()
	{
		SkyNetSDKController.m_bFreeVersion = !SkyNetSDKController.m_bFreeVersion;
		UpdateFreeOrNotLabel();
	}

	public void OnClickMail()
	{
		UIManager.Pop(UIPop.MailPopup);
	}

	public void OnRestoreFail()
	{
		DialogPage.Show(DialogState.Yes, "当前无可恢复购买内容!", "提示");
	}

	/// <summary>
	/// productIds is split on underscores. Each configured product whose ID appears is granted once
	/// and its name appended with a comma: "a_b" with both configured gives "NameA,NameB". The
	/// trailing comma is trimmed. If nothing matched, no dialog is shown and nothing is saved.
	/// </summary>
	public void OnRestoreSuccess(string productIds)
	{
		string[] array = productIds.Split('_');
		List<string> list = new List<string>(array);
		string text = string.Empty;
		for (int i = 0; i < ConfigData.Instance.ProductInfoConfigList.Count; i++)
		{
			if (list.Contains(ConfigData.Instance.ProductInfoConfigList[i].ProductID))
			{
				text = text + ConfigData.Instance.ProductInfoConfigList[i].ProductName + ",";
				PlayerItemManager.AddItemsByProductInfo(ConfigData.Instance.ProductInfoConfigList[i], FlowReason.RestoreBoughted);
			}
		}
		if (text.Contains(","))
		{
			text = text.Substring(0, text.Length - 1);
			DialogPage.Show(DialogState.Yes, "已成功恢复已购道具：" + text, "提示");
			GDM.Save(SAVE_DATA_TYPE.GameData);
		}
	}

	public void UpdateUI()
	{
		// Assigning IsOn also updates each switch's On/Off visuals.
		mGameMusicTog.IsOn = GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic;
		Debug.Log("isOpenGameEffectsMusic:" + GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic);
		mBackgroundTog.IsOn = GDM.getSaveAbleData<GameData>().isOpenBackgroundMusic;
		Debug.Log("isOpenBackgroundMusic:" + GDM.getSaveAbleData<GameData>().isOpenBackgroundMusic);
		mAccountIdTxt.text = SkyNetSDKController.PlayerId;
		mVersionTxt.text = GlobalConfig.GetVersion;
		mNickNameLab.text = UserInfoManager.NickName;
		UpdateRenameBtnUI();
		// Removing before adding keeps a single subscription however often the popup is opened.
		SkyNetSDKController.RedeemSuccessEvent -= OnRedeemSuccess;
		SkyNetSDKController.RedeemSuccessEvent += OnRedeemSuccess;
	}

	/// <summary>
	/// Searches the whole list, so the last product with a matching ID wins; an unknown ID only
	/// shows a dialog naming it.
	/// </summary>
	private void OnRedeemSuccess(string productId)
	{
		Cfg_ProductInfoConfig cfg_ProductInfoConfig = null;
		for (int i = 0; i < ConfigData.Instance.ProductInfoConfigList.Count; i++)
		{
			if (ConfigData.Instance.ProductInfoConfigList[i].ProductID.Equals(productId))
			{
				cfg_ProductInfoConfig = ConfigData.Instance.ProductInfoConfigList[i];
			}
		}
		if (cfg_ProductInfoConfig != null)
		{
			PlayerItemManager.AddItemsByProductInfo(cfg_ProductInfoConfig, FlowReason.CDKeyGainItem, showGetRewardDialog: true);
		}
		else
		{
			DialogPage.Show(DialogState.Yes, "未找到正确的物标识：" + productId, "提示");
		}
	}

	private void UpdateRenameBtnUI()
	{
		// Once bIsRename is saved as true, the rename button stays hidden.
		if (GDM.getSaveAbleData<GameData>().bIsRename)
		{
			mRenameBtn.gameObject.SetActive(value: false);
		}
		else
		{
			mRenameBtn.gameObject.SetActive(value: true);
		}
	}

	public void OnClickRename()
	{
		IsNetEable(haveNet: true);
		DsTrack.Click(DlogSceneName.SettingUI, DlogButtonName.OnClickRename);
	}

	/// <summary>
	/// The validator rejects an empty nickname with a message and accepts anything else. The submit
	/// handler calls the server only when the name actually changed. Codes 7002 and 7003 get their
	/// own tips and any other nonzero code shows the number. On 0 the dialog is force-closed; then
	/// the name is stored, bIsRename is set, GameData is saved and the UI refreshed.
	/// </summary>
	private void IsNetEable(bool haveNet)
	{
		InputDialogPage.Show(DialogState.Yes | DialogState.Close, UserInfoManager.NickName, "个人资料", 6, delegate(string arg1, Action<bool, string> arg2)
		{
			if (string.IsNullOrEmpty(arg1))
			{
				if (arg2 != null)
				{
					arg2(arg1: false, "昵称不能为空");
				}
			}
			else if (arg2 != null)
			{
				arg2(arg1: true, string.Empty);
			}
		}, delegate(string obj)
		{
			if (obj != UserInfoManager.NickName)
			{
				UserInfoManager.Rename(obj, delegate(int errorCode, string nickName)
				{
					switch (errorCode)
					{
					case 7002:
						UIManager.Get<InputDialogPage>(UIPop.InputDialogPage).SetWrongTips("昵称格式错误，请重试");
						break;
					case 7003:
						UIManager.Get<InputDialogPage>(UIPop.InputDialogPage).SetWrongTips("您输入的昵称存在敏感字，请重试");
						break;
					default:
						if (errorCode != 0)
						{
							UIManager.Get<InputDialogPage>(UIPop.InputDialogPage).SetWrongTips("Error:" + errorCode);
						}
						else
						{
							UIManager.UnPop(UIManager.Get<InputDialogPage>(UIPop.InputDialogPage), delegate
							{
								GDM.getSaveAbleData<GameData>().m_strLocalNickName = nickName;
								GDM.getSaveAbleData<GameData>().bIsRename = true;
								GDM.Save(SAVE_DATA_TYPE.GameData);
								UpdateUI();
							}, force: true);
						}
						break;
					}
				});
			}
		});
	}

	private void NetCallBack(string name)
	{
		UpdateRenameBtnUI();
		mNickNameLab.text = name;
	}

	public void OnClickBingWechat()
	{
		SkyNet.WeChatGetUserInfo();
	}

	public void OnClickCDKeyBtn()
	{
		SkyNet.ShowSkyNetRedeemView();
	}

	/// <summary>
	/// Copies the switch's current state into the save and the audio manager, then logs a tracking
	/// click.
	/// </summary>
	public void OnClickGameMusicTroggle(GameObject go)
	{
		GDM.getSaveAbleData<GameData>().isOpenGameEffectsMusic = mGameMusicTog.IsOn;
		SingletonOnAwake<AudioManager>.Instance.SetMusicState(SoundType.GameEffectsMusic, mGameMusicTog.IsOn);
		DsTrack.Click(DlogSceneName.SettingUI, (!mGameMusicTog.IsOn) ? DlogButtonName.OpenBGM : DlogButtonName.CloseBGM);
	}

	public void OnClickBackgroundMusicTroggle(GameObject go)
	{
		GDM.getSaveAbleData<GameData>().isOpenBackgroundMusic = mBackgroundTog.IsOn;
		SingletonOnAwake<AudioManager>.Instance.SetMusicState(SoundType.BackgroundMusic, mBackgroundTog.IsOn);
		DsTrack.Click(DlogSceneName.SettingUI, (!mBackgroundTog.IsOn) ? DlogButtonName.OpenSE : DlogButtonName.CloseSE);
	}

	public void OnClickClose(GameObject go)
	{
		NormalClose();
	}

	/// <summary>
	/// Wraps the caller's callback so GameData is saved after it runs, once the base close
	/// completes.
	/// </summary>
	public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
	{
		base.Close(bShowCloseAnimation, delegate
		{
			if (kOnCloseSuccess != null)
			{
				kOnCloseSuccess();
			}
			GDM.getSaveAbleData<GameData>().Save();
		});
	}

	public override void OnEscape()
	{
		NormalClose();
	}
}
