using System;
using UnityEngine;

/// <summary>
/// The player's character. In the town it stands idle and shows the selected character (and the
/// carousel of the character page); in a run it moves forward toward -z, where RoadPackage lays
/// the road, at a growing speed, changes between the three lanes of eTrack_X_State
/// (RoadController.g_MaxOffsetX apart), jumps, slides, stumbles on a side hit and dies on a
/// head-on hit.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Height of the character's chest above its feet, where things aim at the player.
    /// </summary>
    public const float PlayerHigh = 1.2f;

    public const float START_SPEED = 10f;
    public const float MAX_SPEED = 22f;
    /// <summary>
    /// Speed gained each second of running, so the top speed comes after two minutes.
    /// </summary>
    public const float ACCELERATION = 0.1f;

    public const float CHANGE_TRACK_TIME = 0.2f;
    public const float DEFAULT_JUMP_HEIGHT = 2f;
    public const float DEFAULT_GRAVITY = 50f;
    public const float SLIDE_TIME = 0.8f;
    /// <summary>
    /// A slide asked for in the air pulls the character down this fast.
    /// </summary>
    public const float SLIDE_FALL_SPEED = 30f;

    /// <summary>
    /// In a run the character faces -z, where the road goes on.
    /// </summary>
    static readonly Quaternion RUN_ROTATION = Quaternion.Euler(0f, 180f, 0f);

    private static PlayerController m_kInstance;

    [HideInInspector]
    public Transform mTranSelf;

    public CharacterAnimModel mCharacterAnimModel;

    /// <summary>
    /// The character's body on the player's own object, where the obstacles' triggers reach
    /// OnTriggerEnter.
    /// </summary>
    private CapsuleCollider m_kCharacterController;

    [SerializeField]
    private CharacterPosModelController m_kCharacterPosModelController;

    [SerializeField]
    private Renderer m_kShadowRender;

    [SerializeField]
    private Transform m_kSpineTran;

    [SerializeField]
    private Transform m_kBaseEffectRoot;

    [SerializeField]
    private Transform m_kBottom;

    [HideInInspector]
    public eTrack_X_State mTrack_X_State = eTrack_X_State.Center;

    public Action m_kOnPlayerDeath;

    public Action OnStumble;

    private Vector3 m_vctIdlePos;
    private Quaternion m_qtnIdleRotation;

    private Vector3 m_vctRunStartPos;
    private float m_dSpeed;

    private eTrack_X_State m_kPreTrack_X_State = eTrack_X_State.Center;
    private float m_dChangeTrackStartX;
    private float m_dChangeTrackTime = CHANGE_TRACK_TIME;

    private float m_dJumpHeight = DEFAULT_JUMP_HEIGHT;
    private float m_dGravity = DEFAULT_GRAVITY;
    private float m_dVerticalSpeed;
    private bool m_bGrounded = true;
    private bool m_bSlideOnLand;
    private float m_dSlideTime;
    private int m_iJumpTimes;

    private float m_dDefaultColliderHeight;
    private Vector3 m_vctDefaultColliderCenter;

    private bool m_bDead;
    private int m_iMaxLife = 1;
    private int m_iCurLife = 1;

    public static PlayerController Instance
    {
        get { return m_kInstance; }
    }

    public int CurLife
    {
        get { return m_iCurLife; }
    }

    public int MaxLife
    {
        get { return m_iMaxLife; }
    }

    public Vector3 IdlePlayerPos
    {
        get { return m_vctIdlePos; }
    }

    public Quaternion IdlePlayerRotation
    {
        get { return m_qtnIdleRotation; }
    }

    public bool IsDead
    {
        get { return m_bDead; }
    }

    void Awake()
    {
        m_kInstance = this;
        mTranSelf = transform;
        m_vctIdlePos = mTranSelf.position;
        m_qtnIdleRotation = mTranSelf.rotation;
        m_kCharacterController = GetComponent<CapsuleCollider>();
        if (m_kCharacterController == null)
        {
            // Feet on the road: the capsule stands on the object's origin.
            m_kCharacterController = gameObject.AddComponent<CapsuleCollider>();
            m_kCharacterController.center = new Vector3(0f, m_kCharacterController.height * 0.5f, 0f);
        }
        m_dDefaultColliderHeight = m_kCharacterController.height;
        m_vctDefaultColliderCenter = m_kCharacterController.center;
    }

    #region 模型
    /// <summary>
    /// Shows the selected character, if another is shown.
    /// </summary>
    public void InitModel()
    {
        SetCharacterModel(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, true);
    }

    public void SetCharacterModel(int iCharId, bool bPlaySound)
    {
        mCharacterAnimModel.SetModel(iCharId, bPlaySound);
    }

    /// <summary>
    /// Back to the town: the character stands idle at its place before the main page.
    /// </summary>
    public void InitIdlePlayer()
    {
        mTranSelf.position = m_vctIdlePos;
        mTranSelf.rotation = m_qtnIdleRotation;
        mTrack_X_State = eTrack_X_State.Center;
        m_bDead = false;
        InitModel();
        ResetCharacterControllerCollider();
        SetShadowState(true);
        mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BDeath, false);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TForceIdle);
        if (mCharacterAnimModel.mChacheModelGo != null)
        {
            mCharacterAnimModel.mChacheModelGo.SetIdleState(true, true);
        }
    }

    public void SetShadowState(bool bShow)
    {
        if (m_kShadowRender != null)
        {
            m_kShadowRender.enabled = bShow;
        }
    }

    /// <summary>
    /// The level-up tips over the character show on the main page while one of its properties can
    /// be raised with the items owned.
    /// </summary>
    public void ShowWarning(bool bShow)
    {
        if (mCharacterAnimModel.mChacheModelGo != null)
        {
            int iCharId = GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId;
            mCharacterAnimModel.mChacheModelGo.SetLevelUpTipsState(bShow && CharacterUtil.CanUpgradeAnyProperty(iCharId));
        }
    }

    public void AddGameEffect(eEffectType kType, float dLastTime, EffectBindPoint kBindPoint)
    {
        Transform kParent = kBindPoint == EffectBindPoint.SpineTran ? m_kSpineTran
            : kBindPoint == EffectBindPoint.Bottom ? m_kBottom : m_kBaseEffectRoot;
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(kType, kParent, dLastTime);
    }
    #endregion

    #region 角色页
    public void GenerateAllCharacterForCharacterPage(int iCharId, Action kOnGenerateFinish)
    {
        CharacterModelController kCurrent = mCharacterAnimModel.mChacheModelGo;
        if (kCurrent.Config.ID == iCharId)
        {
            m_kCharacterPosModelController.GenerateAllCharacters(kCurrent, mCharacterAnimModel.transform, kOnGenerateFinish);
        }
        else
        {
            m_kCharacterPosModelController.GenerateAllCharacters(kCurrent, iCharId, mCharacterAnimModel.transform, kOnGenerateFinish);
        }
        // No idle switching or sounds while the page shows the carousel; ClearAllCharacters
        // restores them.
        kCurrent.SetIdleState(false, false);
    }

    public void ClearAllCharacters()
    {
        m_kCharacterPosModelController.ClearAllCharacters();
        mCharacterAnimModel.mChacheModelGo.SetIdleState(true, false);
    }

    public int MoveUICharacter(bool bLeft, Action kOnCenterOnFinish)
    {
        return m_kCharacterPosModelController.Move(bLeft, kOnCenterOnFinish);
    }

    /// <summary>
    /// The character centred on the character page becomes the player's model.
    /// </summary>
    public void OnSelectCharacter()
    {
        mCharacterAnimModel.mChacheModelGo = m_kCharacterPosModelController.CenterCharacter;
    }

    public void OnUpgradeCharacter()
    {
        CharacterModelController kCenter = m_kCharacterPosModelController.CenterCharacter;
        if (kCenter != null)
        {
            Quaternion quat = Quaternion.Euler(new Vector3(-90, 0, 0));
            SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.shengji_EF, kCenter.transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengji_EF), Vector3.zero, quat, null);
        }
    }

    public void PlayLevelUp()
    {
        CharacterModelController kCenter = m_kCharacterPosModelController.CenterCharacter;
        if (kCenter != null)
        {
            kCenter.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TCelebrate);
        }
    }

    public void OnShowPickMe()
    {
        CharacterModelController kCenter = m_kCharacterPosModelController.CenterCharacter;
        if (kCenter != null)
        {
            kCenter.SetFloat(CHARACTER_ANIMATOR_PARAMETER.UIAniThresholds, 0f);
            kCenter.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TUIAnimation);
        }
    }
    #endregion

    #region 游戏流程
    /// <summary>
    /// PreGame: the character is put at the start of the road in the middle lane with full life
    /// and starts its idle-to-run clip; the pet flies over to it.
    /// </summary>
    public void OnStartGame()
    {
        InitModel();
        m_vctRunStartPos = m_vctIdlePos;
        mTranSelf.position = m_vctRunStartPos;
        mTranSelf.rotation = RUN_ROTATION;
        mTrack_X_State = eTrack_X_State.Center;
        m_kPreTrack_X_State = eTrack_X_State.Center;
        m_dChangeTrackStartX = m_vctRunStartPos.x;
        m_dChangeTrackTime = CHANGE_TRACK_TIME;
        m_dSpeed = START_SPEED;
        PlayerProperty.mMoveSpeed.Value = m_dSpeed;
        m_dVerticalSpeed = 0;
        m_bGrounded = true;
        m_bSlideOnLand = false;
        m_dSlideTime = 0;
        m_iJumpTimes = 0;
        m_bDead = false;
        ResetGravity();
        ResetJumpHeight();
        ResetCharacterControllerCollider();
        // The pick triggers as a run begins: normal reach, the prop-only ones off.
        CharacterPickItemController.ResetAllPickController();

        Cfg_CharacterConfig kConfig = null;
        ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out kConfig);
        m_iMaxLife = kConfig != null ? Mathf.Max(1, kConfig.Life) : 1;
        m_iCurLife = m_iMaxLife;

        mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BDeath, false);
        mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.RunningBlendThresholds, 0f);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TIdle2Run);
        // Without a pet (id 0) there is no pet model to fly over.
        if (GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId > 0)
        {
            StartCoroutine(NewGamePet.Instance.MovePetThread());
        }
    }

    /// <summary>
    /// Running: the camera starts following.
    /// </summary>
    public void StartRun()
    {
        SingletonOnAwake<CameraController>.Instance.UpdateFollowTrans(mTranSelf.position, mTranSelf.forward, 0);
    }

    /// <summary>
    /// The result page shows: the run is over for the character.
    /// </summary>
    public void OnEndGame()
    {
        m_dSpeed = 0;
        PlayerProperty.mMoveSpeed.Value = 0;
        NewGamePet.Instance.OnEndGame();
    }

    public int GetJumpTimes()
    {
        return m_iJumpTimes;
    }

    /// <summary>
    /// One running frame: forward by the speed, sideways toward the lane, up and down by the jump;
    /// the round counts the distance and the camera follows.
    /// </summary>
    public void MoveForward(float dDeltaTime)
    {
        if (m_bDead)
        {
            return;
        }
        m_dSpeed = Mathf.Min(MAX_SPEED, m_dSpeed + ACCELERATION * dDeltaTime);
        // Magic energy sprints the character on at a multiple of its speed while it lasts.
        float dSpeed = PropItemEffectManager.GetItemEffect<MagicEnergyEffect>() != null ? m_dSpeed * MagicEnergyEffect.SPEED_MULTI : m_dSpeed;
        PlayerProperty.mMoveSpeed.Value = dSpeed;
        float dDistance = dSpeed * dDeltaTime;

        Vector3 pos = mTranSelf.position;
        pos.z -= dDistance;

        // Lane change: x eases from where it started to the lane's x over CHANGE_TRACK_TIME.
        m_dChangeTrackTime = Mathf.Min(CHANGE_TRACK_TIME, m_dChangeTrackTime + dDeltaTime);
        pos.x = Mathf.Lerp(m_dChangeTrackStartX, GetTrackX(mTrack_X_State), m_dChangeTrackTime / CHANGE_TRACK_TIME);

        if (!m_bGrounded)
        {
            m_dVerticalSpeed -= m_dGravity * dDeltaTime;
            pos.y += m_dVerticalSpeed * dDeltaTime;
            // Down on the road, not at the start of a jump in a frame that took no time.
            if (pos.y <= m_vctRunStartPos.y && m_dVerticalSpeed <= 0)
            {
                pos.y = m_vctRunStartPos.y;
                OnLand();
            }
        }

        if (m_dSlideTime > 0)
        {
            m_dSlideTime -= dDeltaTime;
            if (m_dSlideTime <= 0)
            {
                ResetCharacterControllerCollider();
            }
        }

        mTranSelf.position = pos;
        GameRoundInfo.OnRun(dDistance, dDeltaTime, m_iJumpTimes == 0);
        SingletonOnAwake<CameraController>.Instance.UpdateFollowTrans(pos, mTranSelf.forward, m_bGrounded ? 1f : 0.5f);
    }

    float GetTrackX(eTrack_X_State kState)
    {
        // Left is +1 in eTrack_X_State; on the road running toward -z it lies at +x.
        return m_vctRunStartPos.x + (int)kState * RoadController.g_MaxOffsetX;
    }

    /// <summary>
    /// One lane to the left or the right; at the edge of the road nothing happens.
    /// </summary>
    public void ChangeTrack(bool bLeft)
    {
        int iMovement = bLeft ? 1 : -1;
        int iNewTrack = (int)mTrack_X_State + iMovement;
        if (m_bDead || iNewTrack > (int)eTrack_X_State.Left || iNewTrack < (int)eTrack_X_State.Right)
        {
            return;
        }
        m_kPreTrack_X_State = mTrack_X_State;
        mTrack_X_State = (eTrack_X_State)iNewTrack;
        m_dChangeTrackStartX = mTranSelf.position.x;
        m_dChangeTrackTime = 0;

        // 0 is the clip of a move to the left.
        mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.ChangeTrackThresholds, bLeft ? 0f : 1f);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TChangeTrack);
        NewGamePet.Instance.OnChangeTrack(-iMovement, CHANGE_TRACK_TIME);
    }

    public bool IsChangingTrack
    {
        get { return m_dChangeTrackTime < CHANGE_TRACK_TIME; }
    }

    public void Jump()
    {
        if (m_bDead || !m_bGrounded)
        {
            return;
        }
        mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.FJumpHeight, m_dJumpHeight);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TJump);
        OnJump(m_dJumpHeight);
    }

    /// <summary>
    /// Starts the flight of a jump of fJumpHeight: the speed up that gravity brings to zero at that
    /// height. The animator's Jump state calls it too, which only starts the same flight again.
    /// </summary>
    public void OnJump(float fJumpHeight)
    {
        if (m_bGrounded)
        {
            m_iJumpTimes++;
            NewGamePet.Instance.OnJump();
        }
        m_bGrounded = false;
        m_dVerticalSpeed = (float)System.Math.Sqrt(2f * m_dGravity * fJumpHeight);
        if (m_dSlideTime > 0)
        {
            m_dSlideTime = 0;
            ResetCharacterControllerCollider();
        }
    }

    void OnLand()
    {
        m_bGrounded = true;
        m_dVerticalSpeed = 0;
        mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BJumpOnLand, true);
        ResetGravity();
        ResetJumpHeight();
        ResetAniSpeed();
        if (m_bSlideOnLand)
        {
            m_bSlideOnLand = false;
            Slide();
        }
    }

    /// <summary>
    /// On the ground the character slides under the obstacles for SLIDE_TIME; in the air it drops
    /// fast and slides on landing.
    /// </summary>
    public void Slide()
    {
        if (m_bDead)
        {
            return;
        }
        if (!m_bGrounded)
        {
            m_bSlideOnLand = true;
            m_dVerticalSpeed = Mathf.Min(m_dVerticalSpeed, -SLIDE_FALL_SPEED);
            mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BJump2Slide, true);
            return;
        }
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TSlide);
        m_dSlideTime = SLIDE_TIME;
        SetSlideCharacterControllerCollider();
        NewGamePet.Instance.OnSlide();
    }

    public bool IsSliding
    {
        get { return m_dSlideTime > 0; }
    }

    /// <summary>
    /// While sliding the collider is half as high and sits on the ground.
    /// </summary>
    public void SetSlideCharacterControllerCollider()
    {
        m_kCharacterController.height = m_dDefaultColliderHeight * 0.5f;
        m_kCharacterController.center = new Vector3(m_vctDefaultColliderCenter.x, m_dDefaultColliderHeight * 0.25f, m_vctDefaultColliderCenter.z);
    }

    public void ResetCharacterControllerCollider()
    {
        m_kCharacterController.height = m_dDefaultColliderHeight;
        m_kCharacterController.center = m_vctDefaultColliderCenter;
    }

    public void ResetGravity()
    {
        m_dGravity = DEFAULT_GRAVITY;
    }

    public void ResetJumpHeight()
    {
        m_dJumpHeight = DEFAULT_JUMP_HEIGHT;
    }

    public void ResetAniSpeed()
    {
        mCharacterAnimModel.ResetAniSpeed();
    }

    /// <summary>
    /// A tap in the boss mode: one more hit in the fight animation.
    /// </summary>
    public void AttackBoss()
    {
        int iClick = mCharacterAnimModel.GetInteger(CHARACTER_ANIMATOR_PARAMETER.ClickAttackBossNum);
        mCharacterAnimModel.SetInteger(CHARACTER_ANIMATOR_PARAMETER.ClickAttackBossNum, iClick + 1);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TFight);
    }
    #endregion

    #region 碰撞与死亡
    /// <summary>
    /// An obstacle hit while changing lane throws the character back to its lane (a stumble);
    /// any other hit kills it. Flying (MagicFly, also after a revive), sprinting on magic energy or
    /// behind a shield, the character passes obstacles unharmed. A step of the guide road stands the
    /// run still at it.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (m_bDead || !IsRunning() || IsProtected)
        {
            return;
        }
        RoadGuideItem kGuideStep = collider.GetComponent<RoadGuideItem>();
        if (kGuideStep != null)
        {
            ((RunningMode)ISingleton<GameController>.Instance.GetGameModeByModeType(GAME_MODE_TYPE.Running)).StartGuideStep(kGuideStep);
            return;
        }
        ObstacleItem kObstacle = collider.GetComponentInParent<ObstacleItem>();
        if (kObstacle == null)
        {
            return;
        }
        if (IsChangingTrack)
        {
            Stumble();
        }
        else
        {
            Death(DEATH_TYPE.DeathBounce);
        }
    }

    /// <summary>
    /// A hit of the boss: the attack pets take it while they can (PetManager.GetHurt), else the
    /// character loses iHurt life, which the boss page's life bar shows (NEWBOSS_GET_HURT); with no
    /// life left it dies by the boss's hit. Flying or behind a shield it is not hit.
    /// </summary>
    public void HurtByBoss(int iHurt)
    {
        if (m_bDead || IsProtected || ISingleton<PetManager>.Instance.GetHurt(iHurt))
        {
            return;
        }
        m_iCurLife = Mathf.Max(0, m_iCurLife - iHurt);
        EventDispatcher.GameWorld.DispatchEvent("NEWBOSS_GET_HURT");
        if (m_iCurLife == 0)
        {
            Death(DEATH_TYPE.DieByBossHit);
        }
    }

    public bool IsProtected
    {
        get
        {
            return PropItemEffectManager.GetItemEffect<MagicFlyItemEffect>() != null
                   || PropItemEffectManager.GetItemEffect<MagicEnergyEffect>() != null
                   || PropItemEffectManager.GetItemEffect<ShieldItemEffect>() != null;
        }
    }

    bool IsRunning()
    {
        GameController kGameController = ISingleton<GameController>.Instance;
        return kGameController.IsCurrentModeType(GAME_MODE_TYPE.Running)
               || kGameController.IsCurrentModeType(GAME_MODE_TYPE.BossMode)
               || kGameController.IsCurrentModeType(GAME_MODE_TYPE.MonsterMode);
    }

    public void Stumble()
    {
        mTrack_X_State = m_kPreTrack_X_State;
        m_dChangeTrackStartX = mTranSelf.position.x;
        m_dChangeTrackTime = 0;
        mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.StumbleThresholds, 0f);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TStumble);
        SingletonOnAwake<CameraController>.Instance.Shake();
        if (OnStumble != null)
        {
            OnStumble();
        }
    }

    /// <summary>
    /// Ends the run's life: the death is recorded for the revive page, the listeners hear it and
    /// the game goes into Death. A second death before a revive is ignored.
    /// </summary>
    public void Death(DEATH_TYPE kDeathType)
    {
        if (m_bDead)
        {
            return;
        }
        m_bDead = true;
        m_iCurLife = 0;
        DeathMode.mDeathType = kDeathType;

        mCharacterAnimModel.SetFloat(CHARACTER_ANIMATOR_PARAMETER.DeathThresholds, (float)kDeathType);
        mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BDeath, true);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TDeath);
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.Hr_death_bodyfall);

        if (m_kOnPlayerDeath != null)
        {
            m_kOnPlayerDeath();
        }
        ISingleton<GameController>.Instance.ChangeMode(GAME_MODE_TYPE.Death);
    }

    /// <summary>
    /// Up again where it fell, on the ground, in its lane, with full life.
    /// </summary>
    public void Revive()
    {
        m_bDead = false;
        m_iCurLife = m_iMaxLife;
        m_bGrounded = true;
        m_dVerticalSpeed = 0;
        m_bSlideOnLand = false;
        m_dSlideTime = 0;
        m_dChangeTrackTime = CHANGE_TRACK_TIME;
        Vector3 pos = mTranSelf.position;
        pos.x = GetTrackX(mTrack_X_State);
        pos.y = m_vctRunStartPos.y;
        mTranSelf.position = pos;
        ResetCharacterControllerCollider();
        mCharacterAnimModel.SetBool(CHARACTER_ANIMATOR_PARAMETER.BDeath, false);
        mCharacterAnimModel.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TRevive);
    }
    #endregion
}
