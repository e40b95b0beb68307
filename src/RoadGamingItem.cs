using UnityEngine;

/// <summary>
/// An item of the in-run collection (Cfg_GamingItemConfig) that RoadGamingItemGenerator lays on
/// the road. Picked, it gives ItemNum of the config's target item and shows the in-game prompt
/// (a box, on the page's box slots too).
/// </summary>
public class RoadGamingItem : RoadBaseItem
{
    [SerializeField]
    private int m_iGamingItemId;

    public override void OnPick()
    {
        Cfg_GamingItemConfig kConfig = null;
        if (ConfigData.Instance.GamingItemConfigDic.TryGetValue(m_iGamingItemId, out kConfig))
        {
            Cfg_ItemConfig kItemConfig = PlayerItemManager.getItemConfigById(kConfig.TargetItemId);
            if (kItemConfig != null && kItemConfig.ItemType == PLAYER_ITEM_TYPE.Box)
            {
                // A box (SilverBoxRoad's) flies into the page's box slots after the boxes owned so far.
                EventDispatcher.GameWorld.DispatchEvent("GET_BOX", kItemConfig);
            }
            if (kItemConfig != null && PlayerItemManager.AddItem(kItemConfig, kConfig.ItemNum, FlowReason.CollectGamingItem))
            {
                EventDispatcher.GameWorld.DispatchEvent("GET_GAMING_ITEM_IN_GAME", kItemConfig, kConfig.ItemNum);
            }
        }
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.Hr_powerUp);
        RoadPackage.DespawnRoadPoolItem(this);
    }
}
