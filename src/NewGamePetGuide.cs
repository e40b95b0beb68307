/*
 * Runs the egg guide for a player without a pet. ShowEggAnimation shows the egg only when no pet
 * is selected and at least two games have ended. It then uses a saved timestamp to choose between
 * a countdown and a clickable egg, and OnEndTime switches from the countdown to the clickable
 * state. OnGetFirstPet unlocks and selects FIRST_GET_PET_ID, saves it, and calls
 * NewGamePet.InitIdlePet, which can call OnInitIdlePet here to hide every guide visual.
 */
using UnityEngine;

public class NewGamePetGuide : SingletonOnAwake<NewGamePetGuide>
{
    private const int BREAK_EGG_NEED_TIME = 0;

    public const int FIRST_GET_PET_ID = 70001;

    [SerializeField]
    private Animation m_kEggAni;

    [SerializeField]
    private RestTimeBaseManager m_kRestTimeBaseMgr;

    [SerializeField]
    private UISprite m_kCanClickTips;

    [SerializeField]
    private Renderer m_kShadowRender;

    [SerializeField]
    private UISprite m_kGuideFinger;

    [SerializeField]
    private TweenPosition m_kGuideFingerTween;

    [SerializeField]
    private Transform EffectPos;

    public void ShowEggAnimation()
    {
        NewGuideSaveData kNewGuideSaveData = GDM.getSaveAbleData<NewGuideSaveData>();
        int iCurPetId = GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId;
        if (iCurPetId != 0 || kNewGuideSaveData.m_iEndGameCount < 2)
        {
            return;
        }
        NGUITools.SetActive(m_kEggAni.gameObject, true);
        m_kShadowRender.enabled = true;
        m_kEggAni.transform.localScale = Vector3.zero;
        m_kEggAni.Play("EggShow");
        // On the first show the countdown targets the current server time and that stamp is saved,
        // so later shows reuse it.
        if (kNewGuideSaveData.m_iGeneratePetTimeStamp == 0L)
        {
            NGUITools.SetActive(m_kRestTimeBaseMgr.gameObject, true);
            long iCurTimeStamp = ServerTime.Instance.CurrentTimeStamp;
            m_kRestTimeBaseMgr.SetTargetTime(iCurTimeStamp, OnEndTime);
            kNewGuideSaveData.m_iGeneratePetTimeStamp = iCurTimeStamp;
            GDM.Save(SAVE_DATA_TYPE.NewGuideSaveData);
            m_kGuideFinger.enabled = false;
        }
        else if (ServerTime.Instance.CurrentTimeStamp < kNewGuideSaveData.m_iGeneratePetTimeStamp)
        {
            NGUITools.SetActive(m_kRestTimeBaseMgr.gameObject, true);
            m_kRestTimeBaseMgr.SetTargetTime(kNewGuideSaveData.m_iGeneratePetTimeStamp, OnEndTime);
            m_kGuideFinger.enabled = false;
        }
        else if (ServerTime.Instance.CurrentTimeStamp >= kNewGuideSaveData.m_iGeneratePetTimeStamp)
        {
            m_kCanClickTips.enabled = true;
            NGUITools.SetActive(m_kRestTimeBaseMgr.gameObject, false);
            m_kGuideFinger.enabled = true;
            m_kGuideFingerTween.Play();
            m_kEggAni.Play("ButtonShakingLoop");
        }
    }

    public void OnInitIdlePet()
    {
        NGUITools.SetActive(m_kEggAni.gameObject, false);
        m_kShadowRender.enabled = false;
        NGUITools.SetActive(m_kRestTimeBaseMgr.gameObject, false);
        m_kCanClickTips.enabled = false;
        m_kGuideFinger.enabled = false;
        m_kGuideFingerTween.enabled = false;
    }

    public void OnGetFirstPet()
    {
        // The selection is saved before InitIdlePet because InitIdlePet reads the saved id to load
        // the model.
        PetUtil.ExcuteUnLockPet(FIRST_GET_PET_ID, true);
        GDM.getSaveAbleData<PetSaveData>().CurrentSelectedPetId = FIRST_GET_PET_ID;
        GDM.Save(SAVE_DATA_TYPE.PetSaveData);
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.shiqudaoju_blue, EffectPos, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.shiqudaoju_blue), default(Vector3), default(Quaternion));
        NewGamePet.Instance.InitIdlePet();
        m_kGuideFinger.enabled = false;
        m_kGuideFingerTween.enabled = false;
    }

    private void OnEndTime()
    {
        m_kCanClickTips.enabled = true;
        NGUITools.SetActive(m_kRestTimeBaseMgr.gameObject, false);
        m_kGuideFinger.enabled = true;
        m_kGuideFingerTween.Play();
        m_kEggAni.Play("ButtonShakingLoop");

    }
}
