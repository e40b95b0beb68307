/*
 * Drives the selected pet companion through idle, fly-in and follow states. Awake records the
 * static instance and the scene-placed pose. MovePetThread blends the pet from that pose to an
 * offset beside the player over IDLE_2_FLY_TIME, then sets Flying so that LateUpdate re-snaps it
 * to the player each frame. Lane changes slide that shared offset with one restartable coroutine,
 * and skill triggers move an effect from the pet to the player before calling back with the skill
 * id. OnEndGame reloads the idle pet and restores the recorded pose; the pet-page methods hand
 * work to NewPetPosController and take its centre pet as the current model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewGamePet : MonoBehaviour
{
    /// <summary>
    /// Length in seconds of the Idle2Fly blend. A ratio is derived from it each frame, and once
    /// elapsed time passes it the state becomes Flying.
    /// </summary>
    private const float IDLE_2_FLY_TIME = 0.833f;

    [SerializeField]
    private Transform m_kPetModelContainer;

    [SerializeField]
    private Renderer m_kShadowRender;

    [SerializeField]
    private NewPetPosController m_kNewPetPosController;

    /// <summary>
    /// Per-axis easing for the fly-in. Each curve maps the 0..1 blend ratio to the fraction of that
    /// axis's distance covered, so the axes can arrive at different rates.
    /// </summary>
    [SerializeField]
    private AnimationCurve m_kXPosCurve;

    [SerializeField]
    private AnimationCurve m_kYPosCurve;

    [SerializeField]
    private AnimationCurve m_kZPosCurve;

    /// <summary>
    /// Extra height above the straight pet-to-player line of a skill effect, sampled by the same
    /// 0..1 progress.
    /// </summary>
    [SerializeField]
    private AnimationCurve m_kSkillHighCurve;

    private Transform m_CacheTran;

    private Vector3 m_vctStartPos;

    private Vector3 m_vctLocalScale;

    private Quaternion m_qtnStartRotation;

    private NewPetModelController m_kCurrentPetModel;

    private NEW_GAME_PET_STATE m_kCurrentState;

    /// <summary>
    /// Player-relative point where the pet hovers while Flying. Lane changes move only x, between
    /// -0.5 and 0.5.
    /// </summary>
    private Vector3 m_vctOffSet2Player;

    /// <summary>
    /// Kept so that a new lane change can stop the running slide before starting another.
    /// </summary>
    private IEnumerator m_kLerpOffSet2Player;

    private static NewGamePet _instance;

    private void Awake()
    {
        // The last NewGamePet to wake becomes Instance. The pose captured here is what OnEndGame
        // restores and IdlePetPos reports, so it must be the scene pose before any flight.
        _instance = this;
        m_CacheTran = base.transform;
        m_vctStartPos = m_CacheTran.localPosition;
        m_qtnStartRotation = m_CacheTran.localRotation;
        m_vctLocalScale = m_CacheTran.localScale;
    }

    public void InitIdlePet()
    {
        m_kCurrentState = NEW_GAME_PET_STATE.Idle;
        // The offset is reset to the x = -0.5 end, the same value LerpOffSet2Player targets when
        // bLeft is false.
        m_vctOffSet2Player = new Vector3(-0.5f, 0.8f, 0.3f);
        int curId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
        // The shadow swap runs even when the model is kept below.
        if (m_kCurrentPetModel != null)
        {
            m_kCurrentPetModel.EnableShadow = true;
            m_kShadowRender.enabled = false;
        }
        // The same pet is already loaded, so it is not recreated and the guide reset at the end is
        // skipped.
        if (m_kCurrentPetModel != null && m_kCurrentPetModel.Config.ID == curId)
            return;
        // With no selected pet (id 0 or less), any previous model reference stays and only the
        // guide is reset.
        if (curId > 0)
        {
            m_kCurrentPetModel = NewPetPreLoader.Instance.CreatPetModel(curId, true, false, m_kPetModelContainer, default(Vector3), default(Quaternion), default(Vector3));
            m_kCurrentPetModel.EnableShadow = true;
            m_kShadowRender.enabled = false;
        }
        SingletonOnAwake<NewGamePetGuide>.Instance.OnInitIdlePet();
    }

    public void TriggerPreStartGame()
    {
        // The pet whose config ID is 70004 does not receive the pre-start trigger.
        if (m_kCurrentPetModel!=null && m_kCurrentPetModel.Config.ID != 70004)
        {
            m_kCurrentPetModel.SetTrigger(NEW_PET_ANIMATOR_PARAMETER.TPreStartGame);
        }
    }

    public void TriggerFireSkill(eEffectType effectType,float effectDuration,Action<int> OnOverCallBack,int iSkillId,bool bIsReviveSkill = false)
    {
        // Both models are needed because the coroutine lerps between their positions on every
        // frame.
        if (m_kCurrentPetModel != null&&PlayerController.Instance.mCharacterAnimModel)
        {
            m_kCurrentPetModel.SetTrigger(NEW_PET_ANIMATOR_PARAMETER.TFireSkill);
            Transform effect = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(effectType, m_kCurrentPetModel.transform, effectDuration, default(Vector3), default(Quaternion), null);
            StartCoroutine(PlayPetSkillEffectPathAnim(effectDuration, effect, OnOverCallBack, iSkillId,bIsReviveSkill));
        }
    }

    private IEnumerator PlayPetSkillEffectPathAnim(float duration,Transform effect, Action<int> OnOverCallBack,int iSkillId,bool bIsReviveSkill)
    {
        float timer = 0f;
        // For revive skills the end point is shifted 1 forward and 0.5 down, scaled by progress,
        // so the shift starts at zero at the pet.
        Vector3 vReviveAdjust = bIsReviveSkill ? Vector3.forward * 1f + Vector3.down * 0.5f : Vector3.zero;
        while (timer < duration)
        {
            timer += Time.deltaTime;
            // Both endpoints are re-read each frame so the path tracks moving pet and player. For
            // example, at timer = duration/2 the point is halfway, raised by the curve value at
            // 0.5.
            Vector3 v3 = Vector3.Lerp(m_kCurrentPetModel.transform.position, PlayerController.Instance.mCharacterAnimModel.transform.position+Vector3.up*PlayerController.PlayerHigh, timer / duration);
            effect.position = v3+Vector3.up*m_kSkillHighCurve.Evaluate(timer/duration)+ vReviveAdjust * (timer / duration);
            yield return null;
        }
        Quaternion quat = Quaternion.Euler(new Vector3(-90, 0, 0));
        // Once the path ends, an effect is spawned on the player rotated -90 degrees about X and
        // 0.7 back, and then the callback receives the skill id.
        Transform ts = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.shengji_EF, PlayerController.Instance.mCharacterAnimModel.transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengji_EF),Vector3.back*0.7f, quat, null);
        OnOverCallBack(iSkillId);
    }

    public IEnumerator MovePetThread()
    {
        // Idle2Fly keeps LateUpdate from overwriting the transform during the blend. Target
        // position and rotation are sampled once here, so the blend aims where the player was at
        // the start; Flying then follows the live target.
        m_kCurrentState = NEW_GAME_PET_STATE.Idle2Fly;
        m_kShadowRender.enabled = false;
        float dTime = Time.time;
        Vector3 vctTargetPos = GetTargetPos();
        Quaternion qtnTargetRotation = GetTargetRotation();
        // The final loop frame usually ends with a ratio below 1, so OnEndMovePetThread applies
        // this scale exactly.
        Vector3 vctTargetScale = new Vector3(0.7f,0.7f,0.7f);
        m_kCurrentPetModel.EnableShadow = false;
        while (Time.time - dTime <= IDLE_2_FLY_TIME)
        {
            // For example, 0.4165 s elapsed gives a ratio of 0.5, and each axis becomes start +
            // delta × curve(0.5). Rotation and scale lerp linearly instead.
            float dRatio = (Time.time - dTime) / IDLE_2_FLY_TIME;
            m_CacheTran.localRotation = Quaternion.Lerp(m_qtnStartRotation, qtnTargetRotation,dRatio);
            float dX = m_vctStartPos.x + (vctTargetPos.x - m_vctStartPos.x) * m_kXPosCurve.Evaluate(dRatio);
            float dY = m_vctStartPos.y + (vctTargetPos.y - m_vctStartPos.y) * m_kYPosCurve.Evaluate(dRatio);
            float dZ = m_vctStartPos.z + (vctTargetPos.z - m_vctStartPos.z) * m_kZPosCurve.Evaluate(dRatio);
            m_CacheTran.localPosition = new Vector3(dX, dY, dZ);
            m_CacheTran.localScale = Vector3.Lerp(m_vctLocalScale,vctTargetScale,dRatio);
            yield return null;
        }
        OnEndMovePetThread();
    }

    /// <summary>
    /// Sets Flying without touching position; the next LateUpdate places the pet.
    /// </summary>
    public void OnEndMovePetThread()
    {
        m_kCurrentState = NEW_GAME_PET_STATE.Flying;
        m_CacheTran.localScale = new Vector3(0.7f,0.7f,0.7f);
    }

    /// <summary>
    /// Runs after the frame's Update calls so the pet follows the player's updated transform. Only
    /// the Flying state moves the pet here.
    /// </summary>
    private void LateUpdate()
    {
        if (m_kCurrentPetModel != null)
        {
            switch (m_kCurrentState)
            {
                case NEW_GAME_PET_STATE.Flying:
                    m_CacheTran.localRotation = GetTargetRotation();
                    m_CacheTran.localPosition = GetTargetPos();
                    break;
            }
        }
    }

    private Vector3 GetTargetPos()
    {
        // TransformPoint carries the offset through the player's transform, so the hover point
        // turns and scales with the player.
        return PlayerController.Instance.mTranSelf.TransformPoint(m_vctOffSet2Player);
    }

    private Quaternion GetTargetRotation()
    {
        return PlayerController.Instance.mTranSelf.localRotation;
    }

    public void OnJump()
    {
        if (m_kCurrentPetModel != null)
        {
            m_kCurrentPetModel.SetTrigger(NEW_PET_ANIMATOR_PARAMETER.TJump);
        }
    }

    public void OnSlide()
    {
    }

    public void OnChangeTrack(int movement,float changeTrackTime)
    {
        if (m_kCurrentPetModel != null)
        {
            // Movement of 0 or more sets the blend float to 0, and negative movement sets it to 1.
            m_kCurrentPetModel.SetFloat(NEW_PET_ANIMATOR_PARAMETER.ChangeTrackThresholds, movement >= 0 ? 0f : 1f);
            m_kCurrentPetModel.SetTrigger(NEW_PET_ANIMATOR_PARAMETER.TChangeTrack);
            // Stopping the old slide keeps two coroutines from writing the offset at once.
            if (m_kLerpOffSet2Player != null)
            {
                StopCoroutine(m_kLerpOffSet2Player);
            }
            // The pet slides toward x = 0.5 when the player is in the Left lane and the offset is
            // not yet there, or when the offset is mid-slide between 0 and 0.5; the else branch
            // mirrors this. If neither matches, the offset stays: for example, offset 0.5 with the
            // player neither Left nor Right.
            if ((PlayerController.Instance.mTrack_X_State == eTrack_X_State.Left && m_vctOffSet2Player.x < 0.5f) || (m_vctOffSet2Player.x > 0f && m_vctOffSet2Player.x < 0.5f))
            {
                m_kLerpOffSet2Player = LerpOffSet2Player(changeTrackTime, true);
                StartCoroutine(m_kLerpOffSet2Player);
            }
           else if ((PlayerController.Instance.mTrack_X_State == eTrack_X_State.Right && m_vctOffSet2Player.x > -0.5f) || (m_vctOffSet2Player.x < 0f && m_vctOffSet2Player.x > -0.5f))
            {
                m_kLerpOffSet2Player = LerpOffSet2Player(changeTrackTime, false);
                StartCoroutine(m_kLerpOffSet2Player);
            }
        }
    }

    private IEnumerator LerpOffSet2Player(float changeTrackTime,bool bLeft)
    {
        float dTime = Time.time;
        Vector3 StartValue = m_vctOffSet2Player;
        Vector3 EndValue = bLeft ? new Vector3(0.5f, 0.8f, 0.3f) : new Vector3(-0.5f, 0.8f, 0.3f);
        while (Time.time - dTime <= changeTrackTime)
        {
            float dRatio = (Time.time - dTime) / changeTrackTime;
            m_vctOffSet2Player = Vector3.Lerp(StartValue, EndValue, dRatio);
            yield return null;
        }
        // Snaps to the exact end because the last loop ratio is below 1.
        m_vctOffSet2Player = EndValue;
    }

    public void OnStartGame()
    {
        if (m_kCurrentPetModel != null)
        {
            m_kCurrentPetModel.OnStartGame();
        }
    }

    public void OnEndGame()
    {
        // InitIdlePet sets Idle first, which stops LateUpdate from following, before the recorded
        // pose is restored.
        InitIdlePet();
        m_CacheTran.localPosition = m_vctStartPos;
        m_CacheTran.localRotation = m_qtnStartRotation;
        m_CacheTran.localScale = m_vctLocalScale;
        if(m_kCurrentPetModel!=null)
        {
            m_kCurrentPetModel.SetTrigger(NEW_PET_ANIMATOR_PARAMETER.TForceIdle);
        }

    }

    public static NewGamePet Instance
    {
        get
        {
            return _instance; 
        }
    }

    public void GenerateAllPetForPetPage(Action kOnGenerateFinish = null)
    {
        // This and the next method dereference m_kCurrentPetModel, so a pet must be loaded. On the
        // page the model's idle is fixed and silent.
        m_kNewPetPosController.GenerateAllPets(m_kCurrentPetModel, m_kPetModelContainer, kOnGenerateFinish);
        m_kCurrentPetModel.SetIdleState(false, false);
    }

    public void ClearAllPetForPetPage()
    {
        m_kNewPetPosController.ClearAllPets();
        // Leaving the page re-enables random idle but keeps it silent.
        m_kCurrentPetModel.SetIdleState(true, false);
    }

    public void Move(bool bLeft, Action kOnCenterOnFinish)
    {
        m_kNewPetPosController.Move(bLeft, kOnCenterOnFinish);
    }

    public void OnSelcetPet()
    {
        // The next InitIdlePet compares this model's config ID with the saved selection to decide
        // whether to reload.
        m_kCurrentPetModel = m_kNewPetPosController.CenterPet;
    }

    public void OnPlayShowAni()
    {
        if (m_kNewPetPosController.CenterPet != null)
        {
            m_kNewPetPosController.CenterPet.SetTrigger(NEW_PET_ANIMATOR_PARAMETER.TSelectShow);
        }
    }

    public void OnUpgradePet()
    {
        if (m_kNewPetPosController.CenterPet != null)
        {
            Quaternion quat = Quaternion.Euler(new Vector3(-90, 0, 0));
            Transform ts = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.shengji_EF, m_kNewPetPosController.CenterPet.transform, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shengji_EF), Vector3.zero, quat, null);
            if (ts != null)
            {
                // Every particle system under the spawned effect is started explicitly.
                foreach (ParticleSystem ps in ts.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.Play();
                }
            }
        }
    }

    /// <summary>
    /// //////////////////new tween scene logic start
    /// </summary>
    public Vector3 IdlePetPos
    {
        get
        {
            return m_vctStartPos;
        }
    }

    /// <summary>
    /// Tween-scene sequence: hide the model and reset the guide, re-show the model once playback
    /// starts if a pet is selected, and show the egg at the end if none is.
    /// </summary>
    public void OnTweenSceneStart()
    {
        if(m_kCurrentPetModel!=null)
        {
            NGUITools.SetActive(m_kCurrentPetModel.gameObject, false);
        }
        SingletonOnAwake<NewGamePetGuide>.Instance.OnInitIdlePet();
    }

    public void OnTweenScenePlayAniStart()
    {
        if (GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId > 0)
        {
            NGUITools.SetActive(m_kCurrentPetModel.gameObject, true);
        }
    }

    public void OnTweenSceneFinish()
    {
        if (GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId == 0)
        {
            SingletonOnAwake<NewGamePetGuide>.Instance.ShowEggAnimation();
        }
    }
    /// <summary>
    /// //////////////////new tween scene logic end
    /// </summary>

    public void SetPosition(Vector3 vctpos)
    {
        m_CacheTran.localPosition = vctpos;
    }

    public void ShowWarning(bool show)
    {
        if(m_kCurrentPetModel!=null)
        {
            // The tip shows only when requested and PetUtil reports an upgradable property.
            m_kCurrentPetModel.SetLevelUpTipsState(show && PetUtil.CurPetHaveUpdateProperty());
        }
    }
}
