/*
 * Caches the widgets the arena battle-result page uses. These include both players' score and
 * multiplier labels, the win, lose and wait markers, the gold and reward labels, and the rank
 * buttons. They also include the model cameras, textures and mount points for both sides, the
 * lucky box controls, the build button and the gift icon. FillUIData fills each null field by
 * looking up a component of the field's type under a fixed object name, keeping Inspector
 * assignments. It runs from Init after the base setup, and again from Editor_SynInspector, the
 * SynInspInterface method, so the references can be refreshed in the editor. Several fields read
 * different component types from one object name.
 */
using UnityEngine;

/// <summary>
/// 竞技场战斗结果类细节部分
/// UI变量名称必须和该页面中的GameObject名称一致,否则无法实现自动关联
/// </summary>
public class PvpResultPageDetail : BasePageUI, SynInspInterface
{
	/// <summary>
	/// 当前界面对象
	/// </summary>
	public PvpResultPage PvpResultPage_PvpResultPage;
	// PageBg
	public UIWidget UIWidget_PageBg;
	// MyScore
	public UILabel UILabel_MyScore;
	// HisScore
	public UILabel UILabel_HisScore;

    /// <summary>
    /// This field is a Transform, found under the object name IsWin_Yes. UIWidget_Lose and
    /// UIWidget_Wait use IsWin_No and IsWin_Wait. These object names are written out in FillUIData
    /// rather than matching the field names.
    /// </summary>
    public Transform UIWidget_Win;
#region 挑战分析相关
    /// <summary>
    /// 等待分析的提示对象
    /// </summary>
    public Transform UIWidget_Wait;

    /// <summary>
    /// 挑战获得金币的数量
    /// </summary>
    public UILabel UILabel_GoldNum;

	/// <summary>
	/// 奖励次数数量
	/// </summary>
	public UILabel uiLabel_reward;

    /// <summary>
    /// 分数的倍数，因为战斗可以加分，并且战胜更高者可以加分
    /// </summary>
    public UILabel UILabel_ScoreMultiply;

    /// <summary>
    /// 战斗资料对方分数的倍数
    /// </summary>
    public UILabel UILabel_HisScoreMultiply;
	
	// IsWin_No
	public Transform UIWidget_Lose;
	// RankButton
	public UIButtonScale uiBtn_RankButtonA;
	/// <summary>
	/// The two rank buttons are UIButtonScale components, found under RankButtonA and RankButtonB.
	/// </summary>
	public UIButtonScale uiBtn_RankButtonB;
	// Upgrade
	public UIButton UIButton_Upgrade;
    /// <summary>
    /// 新纪录提示
    /// </summary>
    public UILabel uiLabel_newRecord;
#endregion

    // MyModelTex
    public Camera PvpModel_MyModelCamera;
    public UITexture UITexture_MyModelTex;
    /// <summary>
    /// 玩家自己的模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_MyModelPos;
    /// <summary>
    /// 玩家自己的宠物模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_MyPetPos;

    /// <summary>
    /// 玩家对手的模型
    /// </summary>
    public UITexture UITexture_HisModelTex;


    /// <summary>
    /// 玩家对手的模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_HisModelPos;

    /// <summary>
    /// 玩家对手的宠物模型用的挂载点
    /// </summary>
    public PvpModelPos PvpModelPos_HisPetPos;

    /// <summary>
    /// 玩家对手的模型用的挂载相机
    /// </summary>
    public Camera PvpModel_HisModelCamera;

    #region 幸运宝箱详情

    /// <summary>
    /// 幸运宝箱按钮
    /// </summary>
    public UIButtonScale UIButtonScale_MysteryBoxButton;
    /// <summary>
    /// 打开幸运宝箱的特效
    /// </summary>
    public EffectGenerator EffecGenerator_BoxEffect;

    /// <summary>
    /// 在进入下一场战斗时，宝箱经过一秒连续放大两次
    /// </summary>
    public TweenScale TweenScale_Icon;

    /// <summary>
    /// 免费标志
    /// </summary>
    public UISprite UISprite_FreeTips;

    /// <summary>
    /// 幸运宝箱背景
    /// </summary>
    public UISprite UISprite_MysteryBoxBackground;

    /// <summary>
    /// 再来一场
    /// </summary>
    public UIButtonScale UIButtonScale_StartButton;

    /// <summary>
    /// This tween, UIButtonScale_StartButton and m_kStartButtonAnimation are all looked up under
    /// the StartButton name. One object therefore supplies the scaling, movement and animation of
    /// the replay button.
    /// </summary>
    public TweenPosition TweenPosition_StartButton;

    /// <summary>
    /// 打开幸运宝箱的倒计时
    /// </summary>
    [SerializeField]
    protected RestTimeBaseManager m_kBoxRestTime = null;

    /// <summary>
    /// 动画控制中心
    /// </summary>
    [SerializeField]
    protected Animation m_kStartButtonAnimation = null;
    #endregion

    #region 竞技场建筑按钮

    /// <summary>
    /// This widget is found under BuildButton. Its level-up hint sprite is found under
    /// BuildCanLevelUpTips.
    /// </summary>
    public UIWidget UIWidget_BuildButton;

    public UISprite UISprite_BuildCanLevelUpTips;
    #endregion

  #region 领取礼包按钮
    /// <summary>
    /// 礼包图标
    /// </summary>
    public UITexture UITexture_GiftIconTex;
    /// <summary>
    /// The gift texture, the button and uiAnim_giftBag are all taken from the object named
    /// GiftIconTex.
    /// </summary>
    public UIButton UIButton_GiftIconTex;
    /// <summary>
    /// 礼包图标动画
    /// </summary>
    public Animation uiAnim_giftBag;
#endregion

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
		base.Init();
        // FillUIData runs after base.Init. When Init returns, every field whose object name was
        // found is set.
        FillUIData();
    }

    /// <summary>
    /// 编辑器模式下刷新数据
    /// </summary>
    public void Editor_SynInspector()
    {
        // This re-runs the same null-guarded lookup. In the editor, fields left empty get filled
        // while fields already set keep their values.
        FillUIData();
    }

    /// <summary>
    /// 数据缓存
    /// </summary>
    public override void FillUIData()
    {
        // Every assignment is guarded by a null check, so repeated calls only search for fields
        // that are still unset.
        if (PvpResultPage_PvpResultPage == null)
        {
            PvpResultPage_PvpResultPage = NGUIUtils.FindUIObject<PvpResultPage>(gameObject, "PvpResultPage");
        }
        if (UIWidget_PageBg == null)
        {
            UIWidget_PageBg = NGUIUtils.FindUIObject<UIWidget>(gameObject, "PageBg");
        }
        if (UILabel_MyScore == null)
        {
            UILabel_MyScore = NGUIUtils.FindUIObject<UILabel>(gameObject, "MyScore");
        }
        if (UILabel_HisScore == null)
        {
            UILabel_HisScore = NGUIUtils.FindUIObject<UILabel>(gameObject, "HisScore");
        }
        if (UILabel_GoldNum == null)
        {
            UILabel_GoldNum = NGUIUtils.FindUIObject<UILabel>(gameObject, "GoldNum");
        }
        if (uiLabel_reward == null)
        {
            uiLabel_reward = NGUIUtils.FindUIObject<UILabel>(gameObject, "RewardLabel");
        }
        if (UIWidget_Win == null)
        {
            UIWidget_Win = NGUIUtils.FindUIObject<Transform>(gameObject, "IsWin_Yes");
        }
        if (UIWidget_Lose == null)
        {
            UIWidget_Lose = NGUIUtils.FindUIObject<Transform>(gameObject, "IsWin_No");
        }
        if (UIWidget_Wait == null)
        {
            // The wait marker is resolved with the win and lose markers, so all three states of
            // the result area are available together.
            UIWidget_Wait = NGUIUtils.FindUIObject<Transform>(gameObject, "IsWin_Wait");
        }
        if (uiLabel_newRecord == null)
        {
            uiLabel_newRecord = NGUIUtils.FindUIObject<UILabel>(gameObject, "NewRecord");
        }

        if (UITexture_MyModelTex == null)
        { 
            UITexture_MyModelTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "MyModelTex");
        }
        if (PvpModelPos_MyModelPos == null)
        {
            PvpModelPos_MyModelPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "MyModelPos");
        }
        if (PvpModelPos_MyPetPos == null)
        {
            PvpModelPos_MyPetPos = NGUIUtils.FindUIObject<PvpModelPos>(gameObject, "MyPetPos");
        }
        if (UITexture_HisModelTex == null)
        {
            UITexture_HisModelTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "HisModelTex");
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
        if (PvpModel_MyModelCamera == null)
        {
            // The player's camera is searched under MyCamera. The opponent's camera, just above,
            // is searched under HisCamera.
            PvpModel_MyModelCamera = NGUIUtils.FindUIObject<Camera>(gameObject, "MyCamera");
        }
        if (uiBtn_RankButtonA == null)
        {
            uiBtn_RankButtonA = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "RankButtonA");
        }
        if (uiBtn_RankButtonB == null)
        {
            uiBtn_RankButtonB = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "RankButtonB");
        }
        if (UIButtonScale_MysteryBoxButton == null)
        {
            UIButtonScale_MysteryBoxButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "MysteryBoxButton");
        }
        if (EffecGenerator_BoxEffect == null)
        {
            EffecGenerator_BoxEffect = NGUIUtils.FindUIObject<EffectGenerator>(gameObject, "BoxEffect");
        }
        if (TweenScale_Icon == null)
        {
            // The lucky box's scaling tween is found under the object name Icon, not under
            // MysteryBoxButton.
            TweenScale_Icon = NGUIUtils.FindUIObject<TweenScale>(gameObject, "Icon");
        }
        if (UISprite_FreeTips == null)
        {
            UISprite_FreeTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "FreeTips");
        }
        if (UISprite_MysteryBoxBackground == null)
        {
            UISprite_MysteryBoxBackground = NGUIUtils.FindUIObject<UISprite>(gameObject, "MysteryBoxBackground");
        }
        if (UIButtonScale_StartButton == null)
        {
            UIButtonScale_StartButton = NGUIUtils.FindUIObject<UIButtonScale>(gameObject, "StartButton");
        }
        if (TweenPosition_StartButton == null)
        {
            TweenPosition_StartButton = NGUIUtils.FindUIObject<TweenPosition>(gameObject, "StartButton");
        }
        if (UIWidget_BuildButton == null)
        {
            UIWidget_BuildButton = NGUIUtils.FindUIObject<UIWidget>(gameObject, "BuildButton");
        }
        if (UISprite_BuildCanLevelUpTips == null)
        {
            UISprite_BuildCanLevelUpTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuildCanLevelUpTips");
        }
        if (UISprite_BuildCanLevelUpTips == null)
        {
            UISprite_BuildCanLevelUpTips = NGUIUtils.FindUIObject<UISprite>(gameObject, "BuildCanLevelUpTips");
        }
        if (m_kBoxRestTime == null)
        {
            // The name passed includes two leading exclamation marks. The field is protected but
            // marked SerializeField, so it can be set in the Inspector, and then it is not
            // searched for.
            m_kBoxRestTime = NGUIUtils.FindUIObject<RestTimeBaseManager>(gameObject, "!!RestTimeBase");
        }
        if (m_kStartButtonAnimation == null)
        {
            // The Animation comes from the same StartButton object as the replay button's scale
            // and position tweens.
            m_kStartButtonAnimation = NGUIUtils.FindUIObject<Animation>(gameObject, "StartButton");
        }
        if (UILabel_ScoreMultiply == null)
        {
            UILabel_ScoreMultiply = NGUIUtils.FindUIObject<UILabel>(gameObject, "ScoreMultiply");
        }
        if (UILabel_HisScoreMultiply == null)
        {
            UILabel_HisScoreMultiply = NGUIUtils.FindUIObject<UILabel>(gameObject, "HisScoreMultiply");
        }
        if (UITexture_GiftIconTex == null)
		{
			UITexture_GiftIconTex = NGUIUtils.FindUIObject<UITexture>(gameObject, "GiftIconTex"); 
		}
		if (UIButton_GiftIconTex == null)
		{
			UIButton_GiftIconTex = NGUIUtils.FindUIObject<UIButton>(gameObject, "GiftIconTex"); 
		}
		if (uiAnim_giftBag == null)
		{
			// The gift bag animation is the third component read from the GiftIconTex object.
			uiAnim_giftBag = NGUIUtils.FindUIObject<Animation>(gameObject, "GiftIconTex");
		} 
    }
}
