/*
 * Runs the mystery box page: it shows the free, golden and collected box panels and moves the
 * camera down to the prize view and back. Until the box guide is done, Open hides the free and
 * golden panels and starts the collected panel's guide; after that, it shows all three panels.
 * ShowPrize and OnPrizeBackToMain each stop running coroutines and start a camera move shaped by
 * m_kCameraCurve between y 0 and m_dYDistance. They then hand off to the prize panel or back to
 * the box panels. The back button and Escape leave the page only once the box guide has run.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// 神秘宝箱界面
/// </summary>
public class MysteryBoxPage : BasePageUI 
{
    /// <summary>
    /// 银箱子
    /// </summary>
    [SerializeField]
    private CollectedBoxPanel mCollectedBoxPanel;

    /// <summary>
    /// 免费宝箱
    /// </summary>
    [SerializeField]
    private FreeBoxPanel mFreeBoxPanel;

    /// <summary>
    /// 金宝箱
    /// </summary>
    [SerializeField]
    private GoldenBoxPanel mGoldenBoxPanel;

    /// <summary>
    /// 抽奖界面
    /// </summary>
    [SerializeField]
    private MysteryGotPrizePanel mMysteryGotPrizePanel;

    /// <summary>
    /// 摄像机移动曲线
    /// </summary>
    [SerializeField]
    private AnimationCurve m_kCameraCurve;

    /// <summary>
    /// 3D摄像机
    /// </summary>
    [SerializeField]
    private Camera m_k3dUICamera;

    /// <summary>
    ///  Y位置
    /// </summary>
    [SerializeField]
    private float m_dYDistance = -1136;

    /// <summary>
    /// 摄像机向下移动时间
    /// </summary>
    [SerializeField]
    private float m_dCameraMoveEnterTime = 0.7f;

    /// <summary>
    /// 摄像机收回到UI时间
    /// </summary>
    [SerializeField]
    private float m_dCameraMoveOutTime = 0.5f;

    /// <summary>
    /// 获取UI设置
    /// </summary>
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.ShowTopShopUI;
        }
    }

    /// <summary>
    /// 修改当前UI的深度
    /// </summary>
    public override int CameraDepth
    {
        get
        {
            return base.CameraDepth;
        }
        set
        {
            base.CameraDepth = value;
            // The 3D camera is kept one above the page depth, so 5 gives 6, and it renders after
            // the page camera.
            m_k3dUICamera.depth = value + 1;
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// 打开宝箱界面
    /// </summary>
    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);

        // 当宝箱引导步骤结束之后
        if(NewGuideSaveData.HasExcutedBoxGuide)
        {
            NGUITools.SetActive(mFreeBoxPanel.gameObject, true);
            NGUITools.SetActive(mGoldenBoxPanel.gameObject, true);
            mFreeBoxPanel.OnShow();
            mGoldenBoxPanel.OnShow();

            mFreeBoxPanel.transform.localScale = Vector3.one;
            mGoldenBoxPanel.transform.localScale = Vector3.one;
        }
        else
        {
            // During the guide at least one collected box must exist, so 0 becomes 1 while 3 stays
            // 3. The count is saved before the guide starts.
            GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum = Mathf.Max(1, GDM.getSaveAbleData<BoxSaveData>().OwnBoxNum);
            GDM.Save(SAVE_DATA_TYPE.BoxSaveData);

            NGUITools.SetActive(mFreeBoxPanel.gameObject, false);
            NGUITools.SetActive(mGoldenBoxPanel.gameObject, false);

            mCollectedBoxPanel.StartExcuteGuideBox();
        }

        mCollectedBoxPanel.OnShow();

        // The camera's world y is reset to 0, so reopening the page starts from the main view even
        // if the prize view was left.
        var v = mCamera.transform.position;
        v.y = 0;
        mCamera.transform.position = v;

        //dlog 打开宝箱界面
        DsTrack.Click(DlogSceneName.boxsys, DlogButtonName.boxPageShow);
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    public void ShowPrize(int iBoxId, bool bUseCurrencySkip)
    {
        // 避免出现声音的延迟
        StopAllCoroutines();
        // StopAllCoroutines first cancels any camera move still running, so two moves never
        // compete for the camera.
        StartCoroutine(ShowPrizeThread(iBoxId, bUseCurrencySkip));

        SingletonOnAwake<AudioManager>.Instance.StopMusic(Sound.sound_7_01_1, SoundType.GameEffectsMusic);
        SingletonOnAwake<AudioManager>.Instance.StopMusic(Sound.sound_7_01_2, SoundType.GameEffectsMusic);
    }

    /// <summary>
    /// 展示奖励线程
    /// </summary>
    private IEnumerator ShowPrizeThread(int iBoxId, bool bUseCurrencySkip)
    {
        mMysteryGotPrizePanel.HideEveryThing();

        float dStartTime = Time.time;

        // 使摄像机往下移动
        while(Time.time - dStartTime <= m_dCameraMoveEnterTime)
        {
            // The ratio goes from 0 to 1 over m_dCameraMoveEnterTime, and the curve shapes it.
            // With the default -1136, a curve value of 0.5 gives y = -568.
            float dRatio = (Time.time - dStartTime) / m_dCameraMoveEnterTime;

            float dValue = m_kCameraCurve.Evaluate(dRatio);

            float dY = Mathf.Lerp(0, m_dYDistance, dValue);

            mCamera.transform.localPosition = new Vector3(0, dY, 0);

            yield return null;
        }

        // The last loop frame can stop short of the end, so the camera is snapped to the exact
        // target.
        mCamera.transform.localPosition = new Vector3(0, m_dYDistance, 0);

        // The coroutine then waits on whatever the prize panel's ShowPrize returns.
        yield return mMysteryGotPrizePanel.ShowPrize(iBoxId, bUseCurrencySkip);
    }

    /// <summary>
    /// 摄像机返回到银箱子界面
    /// </summary>
    public void OnPrizeBackToMain(BOX_TYPE kBoxType, bool bGuide)
    {
        StopAllCoroutines();
        StartCoroutine(OnPrizeBackToMainThread(kBoxType, bGuide));
    }

    /// <summary>
    /// 摄像机返回线程
    /// </summary>
    private IEnumerator OnPrizeBackToMainThread(BOX_TYPE kBoxType, bool bGuide)
    {
        float dStartTime = Time.time;

        // 提前刷新宝箱面板
        mFreeBoxPanel.OnShow();
        // Both card panels are refreshed before the camera starts moving up, so they already show
        // current state when they come into view.
        mGoldenBoxPanel.OnShow();

        mCollectedBoxPanel.HideSawEffect();

        // 使摄像机往上移动
        while (Time.time - dStartTime <= m_dCameraMoveOutTime)
        {
            float dRatio = (Time.time - dStartTime) / m_dCameraMoveOutTime;

            float dValue = m_kCameraCurve.Evaluate(dRatio);

            // The same curve is run in reverse, from m_dYDistance back to 0 over
            // m_dCameraMoveOutTime.
            float dY = Mathf.Lerp(m_dYDistance, 0, dValue);

            mCamera.transform.localPosition = new Vector3(0, dY, 0);

            yield return null;
        }

        mCamera.transform.localPosition = Vector3.zero;

        // After the guide, the free and golden panels pop in one after the other, each scaled from
        // 0 to 1 over 0.2 s.
        if (bGuide)
        {
            NGUITools.SetActive(mFreeBoxPanel.gameObject, true);
            mFreeBoxPanel.transform.localScale = Vector3.zero;
            yield return pTween.To(0.2f, (float obj)=> {
                mFreeBoxPanel.transform.localScale = new Vector3(obj, obj, obj);
            }, () => {
                mFreeBoxPanel.transform.localScale = Vector3.one;
            });

            NGUITools.SetActive(mGoldenBoxPanel.gameObject, true);
            mGoldenBoxPanel.transform.localScale = Vector3.zero;
            yield return pTween.To(0.2f, (float obj) => {
                mGoldenBoxPanel.transform.localScale = new Vector3(obj, obj, obj);
            }, () => {
                mGoldenBoxPanel.transform.localScale = Vector3.one;
            });
        }

        // A silver box waits on the collected panel's finish routine; any other type just
        // refreshes that panel.
        if (kBoxType == BOX_TYPE.Silver)
        {
            yield return mCollectedBoxPanel.OnOpenPrizeFinish();
        }
        else
        {
            mCollectedBoxPanel.OnShow();
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void OnShopTopBackButtonClick()
    {
        // 当前置任务完成之后这样执行返回设置
        if(NewGuideSaveData.HasExcutedBoxGuide)
        {
            // Before the box guide is done, the back button does nothing and the player stays on
            // the page.
            base.OnShopTopBackButtonClick();
            UIManager.Open(UIPage.MainPage);
        }
    }

    /// <summary>
    /// 返回按键
    /// </summary>
    public override void OnEscape()
    {
        base.OnEscape();
        // Escape reuses the back-button path, so it too leaves only after the guide.
        OnShopTopBackButtonClick();
    }
}
