/*
 * Shows one reward's icon and name. Awake resolves any sprite or label not set in the inspector by
 * finding the child objects "RewardIcon" and "ItemName". Init then sets them, so it must run after
 * Awake.
 */
using UnityEngine;

public class LuckyStarItem : MonoBehaviour
{
    public UISprite UISprite_RewardIcon = null;                     ///<icon
    public UILabel UILabel_ItemName = null;                         ///<名字

    public void Awake()
    {
        FillUIData();
    }

    public void FillUIData()
    {
        if (null == UISprite_RewardIcon)
        {
            UISprite_RewardIcon = NGUIUtils.FindUIObject<UISprite>(gameObject, "RewardIcon");
        }
        if (null == UILabel_ItemName)
        {
            UILabel_ItemName = NGUIUtils.FindUIObject<UILabel>(gameObject, "ItemName");
        }
    }

    /// <summary>
    /// Throws if either child lookup found nothing.
    /// </summary>
    public void Init(string iconName, string labelText)
    {
        UISprite_RewardIcon.spriteName = iconName;
        UILabel_ItemName.text = labelText;
    }
}
