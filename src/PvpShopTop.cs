/*
 * Top bar of the PVP shop showing the dragon coin and point totals from PVPManager save data,
 * redrawn on each UPDATE_PVP_ITEM event that is registered in Awake and removed in OnDestroy. The
 * back button only calls the action assigned by the owning page, and the two add buttons open the
 * shop pages unless those are already active.
 */
using System;
using DragonU3DSDK.Asset_Management;
using UnityEngine;

using DragonU3DSDK;

/// <summary>
/// PVP商店顶部
/// </summary>
public partial class PvpShopTop : MonoBehaviour
{
    /// <summary>
    /// Assigned by the page that adds this bar; while it is null the back button does nothing.
    /// </summary>
    public Action BackButtonClickAction;
    [SerializeField]
    private UIButton BackButton;
    [SerializeField]
    private UIButton AddDragonCoin;
    [SerializeField]
    private UIButton AddPoint;
    [SerializeField]
    private UILabel DragonCoinNumber;
    [SerializeField]
    private UILabel PointNumber;

    public BasePageUI Container;

    void Awake()
    {
        UIEventListener.Get(BackButton.gameObject).onClick = OnBackButtonClick;
        UIEventListener.Get(BackButton.gameObject).kSound = Sound.sound_8_02;
        UIEventListener.Get(AddDragonCoin.gameObject).onClick = OnAddDragonCoinClick;
        UIEventListener.Get(AddPoint.gameObject).onClick = OnAddPointClick;

        EventDispatcher.GameWorld.Regist("UPDATE_PVP_ITEM", OnUpdateItem);

        UpdateScreen();
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    private void UpdateScreen()
    {

        DragonCoinNumber.text = PVPManager.SaveData.DragonCoin.ToString();
        PointNumber.text = PVPManager.SaveData.Point.ToString();
    }

    private object OnUpdateItem(params object[] objs)
    {
        UpdateScreen();
        return null;
    }

    private void OnBackButtonClick(GameObject go)
    {
        if (BackButtonClickAction != null)
        {
            BackButtonClickAction();
        }
    }

    private void OnAddDragonCoinClick(GameObject go)
    {
        // Opening is skipped while the PVP shop is already the active page.
        if (!UIManager.IsPageActive(UIPage.PvpShopPage))
        {
            UIManager.Open(UIPage.PvpShopPage);
        }
    }

    private void OnAddPointClick(GameObject go)
    {
        // The point shop cannot be opened from here in the operator version.
        if (SkyNet.IsOperatorVersion())
        {
            return;
        }

        if (!UIManager.IsPageActive(UIPage.PointShopPage))
        {
            UIManager.Open(UIPage.PointShopPage);
        }
    }

    void Start()
    {

    }

    void OnDestroy()
    {
        EventDispatcher.GameWorld.UnRegist("UPDATE_PVP_ITEM", OnUpdateItem);
    }
}
