/*
 * Moves the pet model next to the player and runs its behaviour from a static state value that
 * Update reads each frame. Public calls pick the state: Init and RestoreSettingModel place the pet
 * at the idle spot, ToRunPos starts fighting, and ToClearPos parks it beside the run point. The
 * two Guide methods run a timed, scripted entry and exit. In FightState a cooldown counts down
 * while IsSkillPause allows it, then the WaitToClear coroutine fires the attack and returns to
 * FightState after two seconds. ToRunPos, ToClearPos and the Guide methods change state only while
 * m_PetModelCtrl is set.
 */
using UnityEngine;
using System.Collections;

public class GamePet : MonoBehaviour {

    /// <summary>
    /// Instance caches this after the first successful lookup and looks again for as long as it
    /// stays null.
    /// </summary>
    private static GamePet instance;
    public UnityEngine.Transform petRunPos;
    [HideInInspector]
    public int m_iCurrentShowPetId;
    [HideInInspector]
    public PetModelController m_PetModelCtrl;
    private Cfg_PetConfig m_PetConfig;
    private Transform m_CacheTrans;

    public Transform[] petPos;
    private Vector3 ClearPos = Vector3.zero;

    bool FirstRun = false;

    /// <summary>
    /// Seconds left before the next pet attack in FightState. It is set to 10 when a run starts and
    /// to the configured cooldown after each attack.
    /// </summary>
    float SkillCD = 0;
    
    /// <summary>
    /// Countdown for the guide entry in GuideMoveState, reused for the final leg of the guide exit
    /// in GuideReMoveState; both legs start from 3.5.
    /// </summary>
    private float GuideMoveTime = 3.5f;
    /// <summary>
    /// Countdown for the slow approach in GuideReMoveStateBefore; GuideToReMovePos sets it to 3.0.
    /// </summary>
    private float GuideRemoveTime = 1.5f;

    public enum PetStateEnum
    {
        None = 0,
        ClearState,
        FightState,
        GuideMoveState,
        GuideReMoveStateBefore,
        GuideReMoveState,
    }

    /// <summary>
    /// Static, so every GamePet shares this state and callers can read it through PetState without
    /// an instance.
    /// </summary>
    private static PetStateEnum m_PetState = PetStateEnum.None;
   
    public static GamePet Instance
    {
        get
        {
            if (null == instance)
            {
                instance = Utils.FindObject<GamePet>();
            }

            return instance;
        }
    }

    public static PetStateEnum PetState
    {
        get { return m_PetState; }
    }
    void Awake()
    {
        m_CacheTrans = transform;
    }

    /// <summary>
    /// Shows the saved pet and places it at the player's idle spot, offset by (0.5, 0, -0.7).
    /// ToIdlePos does nothing unless SetTempModel found a config.
    /// </summary>
    public void Init()
    {
        SetTempModel(GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
        ToIdlePos(new Vector3(0.5f, 0, -0.7f));
    }

    /// <summary>
    /// Returns at once when the id is already shown. m_iCurrentShowPetId starts at 0, so a first
    /// call with id 0 also returns. An id missing from PetConfigDic still becomes the current id
    /// but leaves m_PetConfig as it was.
    /// </summary>
    public void SetTempModel(int PetID, bool bPlayPetChangeSound = false)
    {
        if (PetID == m_iCurrentShowPetId)
        {
            return;
        }

        if (m_PetModelCtrl != null && m_iCurrentShowPetId != -1)
        {
            m_PetModelCtrl = null;
   
        }

        if (ConfigData.Instance.PetConfigDic.ContainsKey(PetID))
        {
            m_PetConfig = ConfigData.Instance.PetConfigDic[PetID];
            if (m_PetModelCtrl != null)
            {
                m_PetModelCtrl.SetIdleState(true);
            }
            if (bPlayPetChangeSound)
            {
                PetUtil.PlayPetSound(PetID);
            }
        }

        m_iCurrentShowPetId = PetID;
    }

    /// <summary>
    /// True means the fight cooldown may count down, since Update only subtracts time while this
    /// returns true. It returns false in Death, MagicFly and pause modes. It also returns false
    /// while the player's track belongs to a reward or boss road, or to the road just before or
    /// after one.
    /// </summary>
    bool IsSkillPause()
    {
        if (ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.Death) ||
            ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.MagicFly) ||
            ISingleton<GameController>.Instance.IsCurrentModeType(GAME_MODE_TYPE.GamePauseMode))
        {
            return false;
        }

        Road_Base_Type Type = RoadController.Instance.CurrentPlayerStayTrack.mBelongRoadData.m_kBaseType;
        if (Type == Road_Base_Type.Reward ||
            Type == Road_Base_Type.Boss ||
            Type == Road_Base_Type.PreReward ||
            Type == Road_Base_Type.PreBoss ||
            Type == Road_Base_Type.AfterReward ||
            Type == Road_Base_Type.AfterBoss)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Started and stopped by name so ToIdlePos can cancel it. Without that, the delayed assignment
    /// could put the pet back into FightState after it was sent to idle.
    /// </summary>
    IEnumerator WaitToClear()
    {
        FireClear();

        yield return new WaitForSeconds(2f);

        m_PetState = PetStateEnum.FightState;
    }

    private void FireClear()
    {
        m_PetModelCtrl.StartFire();
    }

    public void RestoreSettingModel()
    {
        SetTempModel(GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
        ToIdlePos(new Vector3(0.5f, 0, -0.7f));
    }

    public void ToRunPos()
    {
        if (null != m_PetModelCtrl)
        {
            m_PetState = PetStateEnum.FightState;
            m_PetModelCtrl.SetBool(PET_ANIMATOR_PARAMETER.BGaming, true);
            m_PetModelCtrl.SetFlyState();

            // The first attack of a run comes after 10 seconds of counted time, not after the
            // configured cooldown.
            SkillCD = 10;
        }
    }

    public void GuideToRunPos()
    {
        // Teleports the pet 5 units left of and 5 units above the player before the guide flight,
        // even when no model controller is set.
        m_CacheTrans.position = new Vector3(PlayerController.Instance.transform.position.x -5f,
                                                    PlayerController.Instance.transform.position.y + 5, PlayerController.Instance.transform.position.z);

        if (null != m_PetModelCtrl)
        {
            m_PetState = PetStateEnum.GuideMoveState;

            m_PetModelCtrl.SetBool(PET_ANIMATOR_PARAMETER.BGaming, true);
            m_PetModelCtrl.SetFlyState();

            SkillCD = 10;

            GuideMoveTime = 3.5f;
        }
    }

    public void GuideToReMovePos()
    {
        if (null != m_PetModelCtrl)
        {
            // This only starts the exit. Update then spends GuideRemoveTime (3.0 s) drifting in
            // GuideReMoveStateBefore and GuideMoveTime (3.5 s) in GuideReMoveState.
            m_PetState = PetStateEnum.GuideReMoveStateBefore;

            GuideMoveTime = 3.5f;
            GuideRemoveTime = 3.0f;
        }
    }
    void Update()
    {
         
        if (m_PetState == PetStateEnum.GuideMoveState)
        {
            Vector3 movePos = petRunPos.position;
           
            // z comes from the target, so depth snaps at once while x and y ease in. A factor of 3
            // × deltaTime moves about 6% of the remaining gap per frame at 50 fps.
            Vector3 localPos = new Vector3(transform.position.x, transform.position.y, movePos.z);
            localPos = Vector3.Lerp(localPos, movePos, 3.0f * Time.deltaTime);
            m_CacheTrans.position = localPos;
             
            m_CacheTrans.rotation = petRunPos.rotation;

            if (null != m_PetModelCtrl)
            {
                m_PetModelCtrl.GuideSetFlyState();
            }

            GuideMoveTime -= Time.deltaTime;
            if (GuideMoveTime <= 0)
            {
                m_PetState = PetStateEnum.FightState;

                if (null != m_PetModelCtrl)
                {
                    m_PetModelCtrl.SetFlyState();
                }

                // Sent once, when the entry countdown crosses zero and the state switches to
                // FightState.
                EventDispatcher.GameWorld.DispatchEvent("GUIDE_PET_ATTACK_START");
            }
        }
        else if (m_PetState == PetStateEnum.GuideReMoveStateBefore)
        {
            Vector3 movePos = petRunPos.position;

            Vector3 localPos = new Vector3(transform.position.x, transform.position.y, movePos.z);
            // Eases more slowly (0.5 × deltaTime) than the entry, so the pet drifts toward the run
            // point during the 3-second wait.
            localPos = Vector3.Lerp(localPos, movePos, 0.5f * Time.deltaTime);
            m_CacheTrans.position = localPos;

            m_CacheTrans.rotation = petRunPos.rotation;

            if (null != m_PetModelCtrl)
            {
                m_PetModelCtrl.GuideSetFlyState();
            }

            GuideRemoveTime -= Time.deltaTime;
            if (GuideRemoveTime <= 0)
            {
                if (null != m_PetModelCtrl)
                {
                    m_PetState = PetStateEnum.GuideReMoveState;
                }
            }
        }
        else if (m_PetState == PetStateEnum.GuideReMoveState)
        {
            Vector3 movePos = petRunPos.position;
            // The exit target is 3 units left of and 1 unit above the run point.
            movePos.x -= 3.0f;
            movePos.y += 1.0f;

            Vector3 localPos = new Vector3(transform.position.x, transform.position.y, movePos.z);
            // Slerp treats both positions as vectors from the world origin, so the pet follows an
            // arc rather than a straight line.
            localPos = Vector3.Slerp(localPos, movePos, 0.5f * Time.deltaTime);
            m_CacheTrans.position = localPos;

            m_CacheTrans.rotation = petRunPos.rotation;

            GuideMoveTime -= Time.deltaTime;
            if (GuideMoveTime <= 0)
            {
                if (null != m_PetModelCtrl)
                {
                    // Sets the saved selection to -1. The state stays GuideReMoveState, so this
                    // repeats every later frame, but SetTempModel returns early once -1 is shown.
                    GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId = -1;
                    Instance.SetTempModel(GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
                }
            }
        }
        else if (m_PetState == PetStateEnum.FightState)
        {
            Vector3 petRunPos2;
        
            petRunPos2 = petRunPos.position;
        
            // y and z come from the run point, so only x eases toward it, at 4 × deltaTime per
            // frame.
            Vector3 localPos = new Vector3(m_CacheTrans.position.x, petRunPos2.y, petRunPos2.z);
            localPos = Vector3.Lerp(localPos, petRunPos2, 4.0f * Time.deltaTime);
            m_CacheTrans.position = localPos;
            
            m_CacheTrans.rotation = petRunPos.rotation;

            // Pets whose configured cooldown is 0 or less never attack here.
            if (PetUtil.GetCurrentSkillCDTime(GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId) > 0)
            {
                if (IsSkillPause())
                {
                    SkillCD -= Time.deltaTime;
                }

                if (SkillCD <= 0)
                {
                    // Started by name to match the StopCoroutine call in ToIdlePos.
                    StartCoroutine("WaitToClear");
                    SkillCD = PetUtil.GetCurrentSkillCDTime(GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId);
                }
            }
        }
        else if (m_PetState == PetStateEnum.ClearState)
        {
            Vector3 petRunPos2 = petRunPos.position;
            
            // The clear spot is 0.346 right of and 0.5 above the run point. z snaps while x and y
            // ease.
            Vector3 petClearPos = new Vector3(petRunPos2.x + 0.346f, petRunPos.position.y + 0.5f, petRunPos.position.z);
            Vector3 localPos = new Vector3(transform.position.x, transform.position.y, petClearPos.z);
            localPos = Vector3.Lerp(localPos, petClearPos, 4.0f * Time.deltaTime);
            m_CacheTrans.position = localPos;
            
            m_CacheTrans.rotation = petRunPos.rotation;
        }
    }

    /// <summary>
    /// Does nothing until a pet config has been loaded. Otherwise it places the pet relative to the
    /// player's idle pose and sets state None so Update stops moving it. It also cancels any
    /// pending WaitToClear.
    /// </summary>
    public void ToIdlePos(Vector3 releativePos)
    {
        if (m_PetConfig == null)
        {
            return;
        }

        m_CacheTrans.position = PlayerController.Instance.IdlePlayerPos + releativePos;

        m_CacheTrans.rotation = PlayerController.Instance.IdlePlayerRotation;

        m_PetState = PetStateEnum.None;

        if (null != m_PetModelCtrl)
        {
            m_PetModelCtrl.SetIdleState(true);
            m_PetModelCtrl.SetBool(PET_ANIMATOR_PARAMETER.BGaming, false);
        }

        StopCoroutine("WaitToClear");

        FirstRun = false;
    }

    public void ToClearPos()
    {
        if (null != m_PetModelCtrl)
        {
            m_PetState = PetStateEnum.ClearState;
            // Resets the model to unit scale before it takes the clear pose.
            m_PetModelCtrl.transform.localScale = Vector3.one;

            if (null != m_PetModelCtrl)
            {
                m_PetModelCtrl.SetIdleState(true);
                m_PetModelCtrl.SetBool(PET_ANIMATOR_PARAMETER.BGaming, true);
            }

        }
    }




}
