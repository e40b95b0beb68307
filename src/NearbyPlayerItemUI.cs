/*
 * Shows a nearby player's nickname and a face icon found through two config lookups.
 */
using UnityEngine;

public class NearbyPlayerItemUI : NearbyPlayerItemUIDetail
{
	// Use this for initialization
    void Awake()
    {
        this.Init();
    }

    public void SetValue(ServerUserData data)
    {
        UILabel_Name.text = data.nick;

        Cfg_CharacterConfig charac = null;
        // role maps to a character config whose ItemId maps to an item config holding the icon; if
        // either lookup misses, the icon is left as it was.
        if(ConfigData.Instance.CharacterConfigDic.TryGetValue(data.role, out charac))
        {
            Cfg_ItemConfig itemConfig = null;
            if(ConfigData.Instance.ItemConfigDic.TryGetValue(charac.ItemId, out itemConfig))
            {
                UITexture_FaceIcon.spriteName = itemConfig.ItemIcon;
            }
        }
    }	
}
