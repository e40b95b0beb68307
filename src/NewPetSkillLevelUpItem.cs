/*
 * Shows one skill row on the level-up page: its name, the current value and, unless at max level,
 * the next value in brackets.
 */
using UnityEngine;

/// <summary>
/// 等级提升页面的 技能Item
/// </summary>
public class NewPetSkillLevelUpItem : MonoBehaviour {
    [SerializeField] UILabel m_SkillName;
    [SerializeField] UILabel m_Value;
    [SerializeField] UILabel m_AddValue;
    [SerializeField] UISprite m_AddIcon;
    
    public void Refresh(string name, float value, float nextVale, bool isMaxLevel)
    {
        m_AddIcon.gameObject.SetActive(!isMaxLevel);
        m_AddValue.gameObject.SetActive(!isMaxLevel);
        
        m_SkillName.text = name;

        string prefix;
        string substr;

        prefix = ((value * 100f)).ToString() + "%";
        // Non-whole values are shown as percentages and whole ones as plain numbers, so 0.15 gives
        // "15%" and 3 gives "3"; the next value follows the same rule.
        substr = value != (int)value ? prefix : value.ToString();

        m_Value.text = substr;

        if(!isMaxLevel)
        {
            prefix = ((nextVale * 100f)).ToString() + "%";
            substr = nextVale != (int)nextVale ? prefix : nextVale.ToString();

            m_AddValue.text = "(" + substr + ")";
        }
    }
}
