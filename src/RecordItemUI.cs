/*
 * Fills one PVP record row: the player's icon comes from the currently selected character, the
 * opponent's from the character id in the record, and the result text from the record's state.
 */
using DragonU3DSDK.Asset_Management;
using UnityEngine;
using DragonU3DSDK.Network.API.ILProtocol;
public partial class RecordItemUI : RecordItemUIDetail
{
    public void SetValue(PvpRecord.Data record, int index)
    {
        Init();
        Cfg_CharacterConfig cfgCh = null;
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(GDM.getSaveAbleData<CharacterSaveData>().CurrentSelectedCharacterId, out cfgCh))
        {
            Cfg_ItemConfig itemConfig = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(cfgCh.ItemId, out itemConfig))
            {
                UITexture_MyFaceIcon.spriteName = itemConfig.ItemIcon;
            }
            UILabel_MyName.text = "我";
        }

        Cfg_CharacterConfig cfgChHis = null;
        int idCh = 60001;
        if (int.TryParse(record.character, out idCh))
        {
        }
        // A character or item id missing from config leaves the icon sprite as it was.
        if (ConfigData.Instance.CharacterConfigDic.TryGetValue(idCh, out cfgChHis))
        {
            Cfg_ItemConfig itemConfig = null;
            if (ConfigData.Instance.ItemConfigDic.TryGetValue(cfgChHis.ItemId, out itemConfig))
            {
                UITexture_HisFaceIcon.spriteName = itemConfig.ItemIcon;
            }
        }

        UILabel_HisName.text = record.nick;

        // State "2" means still being settled, "0" a win, and any other value a loss.
        if (record.state == "2")
        {
            UILabel_ResultTips.text = "结算中";
        }
        else
        {
            UILabel_ResultTips.text = record.state == "0" ? "胜利" : "失败";
        }
    }

}
