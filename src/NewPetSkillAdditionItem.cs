/*
 * Shows one prop: its name with a fixed suffix, its icon, and points filled up to the pet's
 * PropDic value for that prop.
 */
using UnityEngine;

public class NewPetSkillAdditionItem : MonoBehaviour {

	[SerializeField]
	UISprite[] m_SkillPoints;
	[SerializeField]
	UILabel m_Tips;

	[SerializeField] 
	UISprite m_SkillIcon;
	
	public void Refresh(Cfg_PropConfig  kPropConfig, Cfg_PetConfig kPetConfig, PROP_TYPE propType)
	{
		m_Tips.text = kPropConfig.PropName + "持续时间";
		m_SkillIcon.spriteName = kPropConfig.PropIcon;
		int Num = 0;
		// A prop missing from PropDic leaves Num at 0, so no point is filled.
		kPetConfig.PropDic.TryGetValue(propType, out Num);
		for (int i = 0 ; i < m_SkillPoints.Length; ++i)
		{
            m_SkillPoints[i].spriteName = (i < Num) ? UISpriteName.UI_role_list_addition_B : UISpriteName.UI_role_list_addition_bg;
        }
    }
}
