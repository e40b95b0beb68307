using UnityEngine;

/// <summary>
/// The pet's skill bar of the run page: filled by the energy the pet gathers (PET_UPDATE_ENERGY
/// carries the fill, 0 to 1), with the pet's skill effect shown around it while the skill's prop
/// lasts (PET_UI_SKILL_EFFECT carries the effect and whether it shows). Hidden when the selected
/// pet's skill does not charge.
/// </summary>
public class PetSkillProcessItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_kProcessSprite;

    private bool m_bRegisted = false;

    public void OnOpen()
    {
        if (!m_bRegisted)
        {
            m_bRegisted = true;
            EventDispatcher.GameWorld.Regist("PET_UPDATE_ENERGY", OnUpdateEnergy);
            EventDispatcher.GameWorld.Regist("PET_UI_SKILL_EFFECT", OnSkillEffect);
        }
        NGUITools.SetActive(gameObject, SingleTon<PetSkillManager>.Instance.IsSkillActive);
        m_kProcessSprite.fillAmount = 0;
    }

    void OnDestroy()
    {
        if (m_bRegisted)
        {
            EventDispatcher.GameWorld.UnRegist("PET_UPDATE_ENERGY", OnUpdateEnergy);
            EventDispatcher.GameWorld.UnRegist("PET_UI_SKILL_EFFECT", OnSkillEffect);
        }
    }

    object OnUpdateEnergy(params object[] objs)
    {
        m_kProcessSprite.fillAmount = Mathf.Clamp01((float)objs[0]);
        return null;
    }

    object OnSkillEffect(params object[] objs)
    {
        eEffectType kEffect = (eEffectType)objs[0];
        if ((bool)objs[1])
        {
            SingletonOnAwake<EffectControl>.Instance.CreateEffect(kEffect, transform);
        }
        else
        {
            SingletonOnAwake<EffectControl>.Instance.RecycleEffect(kEffect);
        }
        return null;
    }
}
