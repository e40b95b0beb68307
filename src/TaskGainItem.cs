/*
 * Shows one task reward as an item icon and an "X" count label, looked up by item id.
 */
using UnityEngine;

public class TaskGainItem : MonoBehaviour
{
    public UILabel mLabel;
    public UISprite mIcon;

    Cfg_ItemConfig mItemConfig;
    public void Init(int itemid, int num)
    {
        if (ConfigData.Instance.ItemConfigDic.ContainsKey(itemid))
        {
            mItemConfig = ConfigData.Instance.ItemConfigDic[itemid];
        }
        // An unknown id on the first call leaves the icon and label untouched.
        if (mItemConfig != null)
        {
            mIcon.spriteName = mItemConfig.ItemIcon;
            mLabel.text = "X" + num.ToString();
        }
    }
}
