/*
 * Popup that shows the player's score and a share picture, with buttons for WeChat and QQ. Each
 * share button captures a centered square of the UI camera as a JPG and passes it to SkyNet. The
 * SDK's success event grants a one-time daily reward, and its fail event shows a dialog.
 */
using UnityEngine;
using System;
public class SharePopUp : SharePopUpDetail
{
    //通用分享的图片
    Texture m_kDefaultShareTexture;
    string mPicPath = string.Empty;

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        InitEvent();
        m_kDefaultShareTexture = UITexture_SharePicBg.mainTexture;
    }

    void InitEvent()
    {
        AddUIClickEvent(UISprite_CloseButton.gameObject, OnClickClose);
        AddUIClickEvent(UISprite_ShareWechatBtn.gameObject, OnClickShareWechatBtn);
        AddUIClickEvent(UISprite_ShareQQBtn.gameObject, OnClickShareQQBtn);

        // Removing before adding keeps a single subscription even if InitEvent runs more than
        // once.
        SkyNetSDKController.OnShareSuccessEvent -= OnShareSuccess;
        SkyNetSDKController.OnShareSuccessEvent += OnShareSuccess;

        SkyNetSDKController.OnShareFailEvent -= OnShareFail;
        SkyNetSDKController.OnShareFailEvent += OnShareFail;

        // When the server picture is unavailable, the default texture stays.
        Texture tex = ShareNet.Instance.mShareTex;
        if (tex != null)
        {
            UITexture_SharePicBg.mainTexture = tex;
        }
    }

    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        base.Close(bShowCloseAnimation, delegate
        {
            UITexture_SharePicBg.mainTexture = m_kDefaultShareTexture;
            // Runs after the default texture is restored, so the server texture is no longer
            // referenced when unused assets are unloaded.
            Resources.UnloadUnusedAssets();
            if (kOnCloseSuccess != null)
            {
                kOnCloseSuccess();
            }
        });
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        DsTrack.Click(DlogSceneName.Share, DlogButtonName.OnClickShareBtn);
        // The tip text depends on whether today's share reward was already used.
        UILabel_TipsLab.text = GDM.getSaveAbleData<GameData>().bUseTodayShare ? "快向好友分享你的高分吧！" : "分享成功即可获得5钻石奖励";
        UILabel_HighScoreNum.text = "我的得分：" + Mathf.FloorToInt(GameRoundInfo.Score.Value).ToString();
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    void OnClickClose()
    {
        UIManager.UnPop(this);
    }

    const int DIAMOND_REWARD_ID = 50117;
    /// <summary>
	/// 点击微信分享按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickShareWechatBtn(GameObject go)
    {
		DsTrack.Click(DlogSceneName.Share, DlogButtonName.OnClickWechatBtn);
        byte[] picByte = GetScreenshotSharePic();
        if (picByte == null) {
            Debug.LogError("OnClickShareWechatBtn : picByte == null.");
            return;
        }

        SkyNet.ShareScorePictureToWechat(picByte, "Title", "fieldText", "msgDescription");
    }

    /// <summary>
	/// 点击qq分享按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickShareQQBtn(GameObject go)
    {
		DsTrack.Click(DlogSceneName.Share, DlogButtonName.OnClickQQShareBtn);
        byte[] picByte = GetScreenshotSharePic();
        if (picByte == null) {
            Debug.LogError("OnClickShareQQBtn : picByte == null.");
            return;
        }

        SkyNet.ShareScorePictureToQQ(picByte, "msgAppName", "msgTitle", "msgSummary");
    }

	//根据当前屏幕截取分享的图片
	byte[] GetScreenshotSharePic()
	{
        // The side is Screen.height*512/1136 in integer math, centered on the screen. For
        // 1920x1080 the side is 486 and the origin is (717, 297); a height of 1136 gives exactly
        // 512.
        Rect rect = new Rect(Screen.width / 2 - Screen.height * 512 / 1136 / 2, Screen.height / 2 - Screen.height * 512 / 1136 / 2, Screen.height * 512 / 1136, Screen.height * 512 / 1136);
		Texture2D picTexture = CaptureCamera(UICamera__Camera.cachedCamera, rect);

		byte[] picByte = picTexture.EncodeToJPG();

		return picByte;
	}

	//截取区域摄像机的画面
    Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        // The camera renders into a full-screen render texture and the rect is read from it.
        // targetTexture and the active texture are cleared before the render texture is destroyed.
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 0);
        camera.targetTexture = rt;
        camera.Render();

        RenderTexture.active = rt;
		Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        camera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(rt);

        return screenShot;
    }


    void OnShareSuccess()
    {
        // The reward is granted only if today's share is unused. The flag is set and saved inside
        // the grant callback; otherwise a dialog closes the popup when confirmed.
        if (!GDM.getSaveAbleData<GameData>().bUseTodayShare)
        {
            PlayerItemManager.AddItemsByRewardId(DIAMOND_REWARD_ID, FlowReason.SharePage, true, true, delegate()
            {
                NormalClose();
                EventDispatcher.GameWorld.DispatchEvent("UPDATE_SHARE_BTN");
                GDM.getSaveAbleData<GameData>().bUseTodayShare = true;
                GDM.Save(SAVE_DATA_TYPE.GameData);
            });
        }
        else 
        {
            DialogPage.Show(DialogState.Yes, "分享成功！", "提示", (bool bYes) => { if (bYes)NormalClose(); });
        }
        DsTrack.Click(DlogSceneName.Share, DlogButtonName.ShareSucess);
    }

    void OnShareFail()
    {
        DialogPage.Show(DialogState.Yes, "分享失败", "提示");
    }
}
