/*
 * Popup that lists up to six exchange offers and shows the player's coupon balance. Init builds
 * the item slots from a prefab and subscribes to balance changes. Open then requests fresh info
 * and binds the cached offer list to the slots. After that, each balance change relabels the
 * balance, refreshes every slot's buttons and sends a tracking event.
 */
using UnityEngine;
using System.Collections.Generic;

//消耗GMoney兑换奖励界面
public class CollectExchangePopUp : CollectExchangePopUpDetail 
{
    //物品显示数量，表示最多能显示6种物品
    private const int TOTAL_ITEM_NUM = 6;

    //物品列表
    private List<CollectExchangeItem> m_arrItemList;

    private string DailyItemPrefabPath = "Prefabs/UI/CollectExchange/CollectExchangeItem";
    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider | BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    

    public override void Init()
    {
        base.Init();
        // Removing the handler before adding it keeps a repeated Init from registering it twice.
        CollectExchangeNet.m_dOwnCollectNum.OnChange -= OnChangeCollectNum;
        CollectExchangeNet.m_dOwnCollectNum.OnChange += OnChangeCollectNum;
        m_arrItemList = new List<CollectExchangeItem>();
        GameObject _goPrefab = (GameObject) Resources.Load(DailyItemPrefabPath, typeof(GameObject));
        // If the prefab fails to load, the list stays empty and Open shows no offers.
        if(null != _goPrefab)
        {
            for(int i = 0; i < TOTAL_ITEM_NUM; i++)
            {
                GameObject _goChild = NGUITools.AddChild(UIGrid_ExchangeItemGrid.gameObject, _goPrefab);
                if (null != _goChild)
                {
                    m_arrItemList.Add(_goChild.GetComponent<CollectExchangeItem>());
                }
            }
        }

        AddUIClickEvent(UISprite_CloseButton.gameObject, OnClickClose);
        AddUIClickEvent(UILabel_PrizeRecord.gameObject, OnClickPrizeRecord);
    }

    /// <summary>
    /// The balance is stored in tenths, so a value of 35 is shown as "我的话费券：3.5" and tracked as
    /// "3.5".
    /// </summary>
    private void OnChangeCollectNum(int dLastValue)
    {
        //int dLastValue 暂时代为NewValue
        UILabel_OwnLabel.text = "我的话费券：" + dLastValue * 1.0f / 10.0f;
        for (int i = 0; i < m_arrItemList.Count; i++)
        {
            m_arrItemList[i].OnChangeOwnCollectNum();
        }

        DsTrack.MyCustomEventFlow(DlogSceneName.phonefare.ToString(), string.Empty, string.Empty,
            (dLastValue * 1.0f / 10.0f).ToString());
    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        //打开界面即先请求数据
        CollectExchangeNet.SubmitExchange(0, ExchangeUpdateSource.ExchangeUse, "request info");

        OnChangeCollectNum(CollectExchangeNet.m_dOwnCollectNum.Value);

        for (int i = 0; i < m_arrItemList.Count; i++)
        {
            // Offers past the sixth slot are never shown.
            if (i < CollectExchangeNet.m_arrLeagueRewardList.Count)
            {
                CollectExchangeRewardStruct _data = CollectExchangeNet.m_arrLeagueRewardList[i];
                NGUITools.SetActive(m_arrItemList[i].gameObject, true);
                m_arrItemList[i].InitData(_data);
            }
            else
            {
                // Unused slots are hidden. A slot hidden on one open is shown again on a later
                // open if more offers arrive.
                NGUITools.SetActive(m_arrItemList[i].gameObject, false);
            }
        }

        // The grid is laid out again after the slots are shown or hidden.
        UIGrid_ExchangeItemGrid.Reposition();
    }

    //打开记录界面
    private void OnClickPrizeRecord()
    {
        UIManager.Pop(UIPop.CollectExchangeRecordPopUp);
    }



    private void OnClickClose()
    {
        UIManager.UnPop(this);
    }
}
