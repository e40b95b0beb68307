/*
 * Fills a preview popup with one LotteryItem per entry of LotteryMgr.ConfigList, without exchange
 * buttons, and closes it from a single close button. The grid is built once in Init, reusing
 * existing children by position and creating new ones from the prefab only where a slot is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class LotteryAwardPreviewPopUp : LotteryAwardPreviewPopUpDetail
{
    //总界面物品预置体路径
    const string lotItemPrefabPath = @"Prefabs/UI/Lottery/LotteryItem";

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Init()
    {
        base.Init();
        InitEvent();
        // Built only in Init, so later changes to ConfigList are not shown until the popup is
        // initialised again.
        InitGrid();
    }
    void InitGrid()
    {
        GameObject LotterItemGo = Resources.Load(lotItemPrefabPath, typeof(GameObject)) as GameObject;
        List<Cfg_LotteryConfig> mLotteryList = ISingleton<LotteryMgr>.Instance.ConfigList;
        Cfg_LotteryConfig mLotConfig = null;

        // A null list logs an error and leaves the grid untouched.
        if (mLotteryList == null)
        {
            Debug.LogError("LotteryAwardPreviewPopUps：mLotteryList == null");
            return;
        }
        for (int i = 0; i < mLotteryList.Count; i++)
        {
            // Entry i always maps to grid slot i; a null entry is logged and its slot is left as
            // it was.
            mLotConfig = mLotteryList[i];
            if (mLotConfig != null)
            {
                LotteryItem lotteryItem;
                // Reuses the child at slot i if there is one; otherwise instantiates the prefab
                // under the grid.
                if (UIGrid_PreviewGrid.GetChild(i) != null)
                {
                    lotteryItem = UIGrid_PreviewGrid.GetChild(i).GetComponent<LotteryItem>();
                }
                else
                {
                    GameObject LotterItemClone = NGUITools.AddChild(UIGrid_PreviewGrid.gameObject, LotterItemGo);
                    lotteryItem = LotterItemClone.GetComponent<LotteryItem>();
                }
                if (lotteryItem != null)
                {
                    // False keeps the exchange button hidden on every preview item.
                    lotteryItem.Init(mLotConfig, false);
                }
                else
                {
                    Debug.LogError("LotteryAwardPreviewPopUp ：lotteryItem == null");
                }
            }
            else
            {
                Debug.LogError("LotteryAwardPreviewPopUp：LotteryConfigDic.ContainsKey(mLotteryIDList[i]).");
            }
        }
    }

    void InitEvent()
    {
        AddUIClickEvent(UISprite_CloseButton.gameObject, OnCloseBtnClick);
    }


    public void OnCloseBtnClick(GameObject go)
    {
        UIManager.UnPop(this);
    }
}
