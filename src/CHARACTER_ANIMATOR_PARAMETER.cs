/// <summary>
/// Holds the Animator parameter names as static readonly strings, so code passes these fields
/// instead of literal names to calls such as SetBool, GetFloat and SetInteger. Each value equals
/// its field name, so it must match the name used in the Animator controller. The struct has no
/// instance state, and only its static fields are used.
/// </summary>
public struct CHARACTER_ANIMATOR_PARAMETER
{
    public static readonly string TJump = "TJump";
    public static readonly string TSlide = "TSlide";
    public static readonly string BJump2Slide = "BJump2Slide";//某次跳跃后是否需要滑滑梯
    public static readonly string BOnLand = "BOnLand";
    public static readonly string TIdle2Run = "TIdle2Run";//idle到跑步的切换标记
    public static readonly string TRevive = "TRevive";//复活标记
    public static readonly string TForceIdle = "TForceIdle";//强制idle标记，与某个动画片段的退出绑定
    public static readonly string TStumble = "TStumble";//踉跄标记
    public static readonly string BBossing = "BBossing";//boss模式持续标记
    /// <summary>
    /// CharacterStateMachine sets this to false each time the Jump state is entered.
    /// </summary>
    public static readonly string BJumpOnLand = "BJumpOnLand";//标记跳跃已坠地
    public static readonly string BDeath = "BDeath";//死亡标记
    public static readonly string DeathThresholds = "DeathThresholds";//死亡BlendTree的参数
    public static readonly string TDeath = "TDeath";//死亡事件
    public static readonly string RunningBlendThresholds = "RunningBlendThresholds";//跑步状态blendTree的值
    public static readonly string IdleThresholds = "IdleThresholds";//idle状态blendTree的值
    /// <summary>
    /// Rounded to an int when the Fight state exits. After at least one click it steps 0, 1, 2 and
    /// back to 0; with no clicks it is reset to 0.
    /// </summary>
    public static readonly string FightThresholds = "FightThresholds";//FightIdle状态blendTree的值
    public static readonly string StumbleThresholds = "StumbleThresholds";
    /// <summary>
    /// Rounded to an int when ChangeTrack is entered: 0 picks the left track-change sound and any
    /// other value the right one.
    /// </summary>
    public static readonly string ChangeTrackThresholds = "ChangeTrackThresholds";
    public static readonly string JumpThresholds = "JumpThresholds";
    public static readonly string TChangeTrack = "TChangeTrack";
    public static readonly string ClickAttackBossNum = "ClickAttackBossNum";//战斗点击次数
    public static readonly string SlideThresholds = "SlideThresholds";//0是检录纸，1是报纸
    public static readonly string TMagicFly = "TMagicFly";//魔法飞行
    public static readonly string TDoubleJump = "TDoubleJump";//二段跳
    public static readonly string HangTimeThresholds = "HangTimeThresholds";//飘空时长
    /// <summary>
    /// Read when the Jump state is entered and handed to both the animation model and
    /// PlayerController.OnJump.
    /// </summary>
    public static readonly string FJumpHeight = "FJumpHeight";//跳跃高度
    public static readonly string UIAniThresholds = "UIAniThresholds";//UI元素动画
    public static readonly string TUIAnimation = "TUIAnimation";//UI元素动画播放
    public static readonly string SwitchSceneThresholds = "SwitchSceneThresholds";//场景切换blendtree
    public static readonly string THammer = "THammer";
    public static readonly string HammerThresholds = "HammerThresholds";
    public static readonly string BHammer2Exit = "BHammer2Exit";
    public static readonly string TSpringJump = "TSpringJump";
    public static readonly string TCelebrate = "TCelebrate";
    public static readonly string TFight = "TFight";
    public static readonly string TFightEnd = "TFightEnd";
    public static readonly string UIPVP = "UIPVP";
    public static readonly string UIRevive = "UIRevive";
}
