/*
 * Holds the references the PvP arena page needs: NGUI labels, buttons and sprites, the
 * nearby-player scroll view and grid, cameras and mount points for both players' models and pets,
 * the match-start controls and effect hooks. FillUIData goes through the fields in turn. For each
 * field that is still null, it looks up a component of that field's type under this page's
 * GameObject, using a fixed object name. Fields already assigned in the Inspector are left as they
 * are. The class has no other behaviour; the fields are public so other code can reach the
 * widgets.
 */
using UnityEngine;
/// <summary>
/// 竞技场界面细节类
/// </summary>
public class PvpPageDetail : BasePageUI
{
    #region 竞技场页面
    // PvpPage
    public PvpPage PvpPage_PvpPage;
    // MaxScore
    public UILabel UILabel_MaxScore;
    // MaxWeekScore
    public UILabel UILabel_MaxWeekScore;
    // WinProbability
    public UILabel UILabel_WinProbability;
    // NearbyRank
    public UILabel UILabel_NearbyRank;
    // FaceIcon
    public UISprite m_uiSpIcon;
    /// <summary>
    /// The button is looked up under the FaceIcon name, the same name FillUIData uses for the
    /// m_uiSpIcon sprite above. Both components are therefore expected on one FaceIcon object.
    /// </summary>
    public UIButton UIButton_FaceIcon;

    // PlayTimes
    public UILabel UILabel_PlayTimes;
    // Background
    public UISprite UISprite_Background;
    // PlayButton
    public UIButton UIButton_PlayButton;
    /// <summary>
    /// The play sound, the play button and uiBtn_matchStart are all searched under the PlayButton
    /// name. The click sound and the match-start button therefore come from one object.
    /// </summary>
    public UIPlaySound UIPlaySound_PlayButton;
    // 自己的昵称
    public UILabel UILabel_MyNickName;
    // PlayRecordButton
    public UIButton UIButton_PlayRecordButton;
    /// <summary>
    /// The sound and the record button share the PlayRecordButton name, so both are read from the
    /// same object.
    /// </summary>
    public UIPlaySound UIPlaySound_PlayRecordButton;
    // NearbyScrollView
    public UIScrollView UIScrollView_NearbyScrollView;
    // NearbyPlayerGrid
    public DrarolixTableGrid UIGrid_NearbyPlayerGrid;




    #endregion

    /// <summary>
    /// 玩家自己模型用的挂载相机
    /// </summary>
    public UITexture MyModelTex;
    /// <summary>
    /// This camera is resolved from an object named MyCamera. The opponent's camera is resolved
    /// from HisCamera.
    /// </summary>
    public Camera PvpModel_MyModelCamera;
    /// <summary>
    /// 玩家自己的模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_MyModelPos;
    /// <summary>
    /// 玩家自己的宠物模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_MyPetPos;

    /// <summary>
    /// 玩家对手的模型用的挂载相机
    /// </summary>
    public Camera PvpModel_HisModelCamera;

    /// <summary>
    /// 玩家对手的模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_HisModelPos;

    /// <summary>
    /// 玩家对手的宠物模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_HisPetPos;

    /// <summary>
    /// 玩家对手的模型
    /// </summary>
    public UITexture HisModelTex;

    /// <summary>
    /// 玩家对手的昵称
    /// </summary>
    public UILabel HisNickname;

    /// <summary>
    /// 玩家本周挑战次数
    /// </summary>
    public UILabel PlayLabel;

    /// <summary>
    /// 玩家上周挑战次数
    /// </summary>
    public UILabel CastLabel;

    /// <summary>
    /// 开始匹配的按钮
    /// </summary>
    public UIButton uiBtn_matchStart;

    /// <summary>
    /// 匹配对手成功
    /// </summary>
    public UILabel uiLabel_matchSuccess;

    /// <summary>
    /// 匹配倒计时的显示
    /// </summary>
    public UISprite uiSp_matchSuccess_countDown;

    /// <summary>
    /// 特效挂接点
    /// </summary>
    public Transform ptcHook_bgEffect;

    public Transform ptcHook_vsEffect;

    /// <summary>
    /// Only the base initialization runs here. Init does not call FillUIData itself, unlike the
    /// record, result and reward detail classes in this document.
    /// </summary>
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Each lookup sits behind its own null check, so a reference wired in the Inspector is never
    /// replaced by the name search. Calling the method again only retries fields that are still
    /// null. The type parameter picks which component is taken from the named object. This is why
    /// one name can feed several fields of different types.
    /// </summary>
    public override void FillUIData()
    {
        if (PvpPage_PvpPage == null)
        {
            PvpPage_PvpPage = NGUIUtils.FindUIObject<PvpPage>(gameObject, "PvpPage");
        }
        if (UILabel_MaxScore == null)
        {
            UILabel_MaxScore = NGUIUtils.FindUIObject<UILabel>(gameObject, "MaxScore");
        }
        if (UILabel_MaxWeekScore == null)
        {
            UILabel_MaxWeekScore = NGUIUtils.FindUIObject<UILabel>(gameObject, "MaxWeekScore");
        }
        if (UILabel_WinProbability == null)
        {
            UILabel_WinProbability = NGUIUtils.FindUIObject<UILabel>(gameObject, "WinProbability");
        }
        if (UILabel_NearbyRank == null)
        {
            UILabel_NearbyRank = NGUIUtils.FindUIObject<UILabel>(gameObject, "NearbyRank");
        }
        if (UIButton_FaceIcon == null)
        {
            UIButton_FaceIcon = NGUIUtils.FindUIObject<UIButton>(gameObject, "FaceIcon");
        }
        if (UILabel_PlayTimes == null)
        {
            UILabel_PlayTimes = NGUIUtils.FindUIObject<UILabel>(gameObject, "PlayTimes");
        }
        if (UISprite_Background == null)
        {
            UISprite_Background = NGUIUtils.FindUIObject<UISprite>(gameObject, "Background");
        }
        if (UIButton_PlayButton == null)
        {
            UIButton_PlayButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "PlayButton");
        }
        if (UIPlaySound_PlayButton == null)
        {
            UIPlaySound_PlayButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "PlayButton");
        }
        // 自己的昵称
        if (UILabel_MyNickName == null)
        {
            // The search name is nickname, which does not match the field name. Renaming that
            // object in the page would leave this label null.
            UILabel_MyNickName = NGUIUtils.FindUIObject<UILabel>(gameObject, "nickname");
        }
        if (UIButton_PlayRecordButton == null)
        {
            UIButton_PlayRecordButton = NGUIUtils.FindUIObject<UIButton>(gameObject, "PlayRecordButton");
        }
        if (UIPlaySound_PlayRecordButton == null)
        {
            UIPlaySound_PlayRecordButton = NGUIUtils.FindUIObject<UIPlaySound>(gameObject, "PlayRecordButton");
        }
        if (UIScrollView_NearbyScrollView == null)
        {
            UIScrollView_NearbyScrollView = NGUIUtils.FindUIObject<UIScrollView>(gameObject, "NearbyScrollView");
        }
        if (UIGrid_NearbyPlayerGrid == null)
        {
            UIGrid_NearbyPlayerGrid = NGUIUtils.FindUIObject<DrarolixTableGrid>(gameObject, "NearbyPlayerGrid");
        }
        if (PvpModel_MyModelCamera == null)
        {
            // The two model cameras are found under MyCamera and HisCamera. Their render textures
            // are looked up separately as MyModelTex and HisModelTex.
            PvpModel_MyModelCamera = NGUIUtils.FindUIObject<Camera>(gameObject, "MyCamera");
        }
        if (PvpModelPos_MyModelPos == null)
        {
            PvpModelPos_MyModelPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "MyModelPos");
        }
        if (PvpModelPos_MyPetPos == null)
        {
            PvpModelPos_MyPetPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "MyPetPos");
        }
        if (PvpModelPos_HisModelPos == null)
        {
            PvpModelPos_HisModelPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "HisModelPos");
        }
        if (PvpModelPos_HisPetPos == null)
        {
            PvpModelPos_HisPetPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "HisPetPos");
        }
        if (PvpModel_HisModelCamera == null)
        {
            PvpModel_HisModelCamera = NGUIUtils.FindUIObject<Camera>(gameObject, "HisCamera");
        }
        if (HisNickname == null)
        {
            HisNickname = NGUIUtils.FindUIObject<UILabel>(gameObject, "HisNickname");
        }
        if (MyModelTex == null)
        {
            MyModelTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "MyModelTex");
        }
        if (HisModelTex == null)
        {
            HisModelTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "HisModelTex");
        }
        if (m_uiSpIcon == null)
        {
            // This sprite is found under the FaceIcon name, shared with UIButton_FaceIcon.
            m_uiSpIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "FaceIcon");
        }
        if (PlayLabel == null)
        {
            PlayLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "PlayLabel");
        }
        if (CastLabel == null)
        {
            CastLabel = NGUIUtils.FindUIObject<UILabel>(gameObject, "CastLabel");
        }
        if (uiBtn_matchStart == null)
        {
            // This uses the same PlayButton name as UIButton_PlayButton. When neither is set in
            // the Inspector, both fields are filled from that one object.
            uiBtn_matchStart = NGUIUtils.FindUIObject<UIButton>(gameObject, "PlayButton");
        }
        if (uiLabel_matchSuccess == null)
        {
            uiLabel_matchSuccess = NGUIUtils.FindUIObject<UILabel>(gameObject, "MatchSuccess");
        }
        if (uiSp_matchSuccess_countDown == null)
        {
            uiSp_matchSuccess_countDown = NGUIUtils.FindUIObject<UISprite>(gameObject, "CountDown");
        }
        if (ptcHook_bgEffect == null)
        {
            // The name passed here includes a leading exclamation mark, so the hook object's name
            // must carry it too.
            ptcHook_bgEffect = NGUIUtils.FindUIObject<Transform>(gameObject, "!BgEffect");
        }
    }
}
