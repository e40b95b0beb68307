/*
 * Popup that lists gained items in a grid and sizes its background to fit. The static Show turns a
 * list of item id and count pairs into GainItemData when no prize list is given, pops the dialog
 * and then calls OpenGainItemDialog. That method sets titles, tips and buttons, fills the grid and
 * lays it out. Each button runs its stored callback at most once and closes the dialog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GainItemDialog : BasePopUI
{
    /// <summary>
    /// Fixed vertical spacing added to the grid height when sizing the background and placing the
    /// bottom line.
    /// </summary>
    private const int g_Offset_Background = 160;
    /// <summary>
    /// Most cells in one grid row; also the divisor for the row count.
    /// </summary>
    private const int g_Count_Perline = 3;


    public Transform mBottomLine;

    public GameObject mSourceItemGo;

    public UISprite mBackground1;

    public UIGrid mGrid;
    [SerializeField]
    private UILabel mButtonLabel;
    public UILabel mTitle;
    private FlowReason mReson = 0;
    private bool bContainMysteryCard = false;
    private bool mIsGetItemOnClose;

    public List<GainItem> mItemList = new List<GainItem>();

    private System.Action mCloseCallBack;
    private System.Action mLeftButtonCallBack;
    private System.Action mRightButtonCallBack;

    [SerializeField]
    private GameObject b_phomeNumber;
    [SerializeField]
    private GameObject l_customServer;
    [SerializeField]
    private UILabel UILabel_BottomTips;
    [SerializeField]
    private UILabel UILabel_LeftBtnTips;
    [SerializeField]
    private UILabel UILabel_RightBtnTips;
    [SerializeField]
    private UILabel UILabel_TopTips;
    [SerializeField]
    private GameObject mClickButton;
    [SerializeField]
    private GameObject mLeftButton;
    [SerializeField]
    private GameObject mRightButton;
    [SerializeField]
    private GameObject mCloseButton;

    public override void Init()
    {
        base.Init();
        AddUIClickEvent(b_phomeNumber.gameObject, OnCallPhone);
        AddUIClickEvent(mClickButton.gameObject, OnClickCloseBtn);
        AddUIClickEvent(mCloseButton.gameObject, OnClickCloseBtn);
        AddUIClickEvent(mLeftButton.gameObject, OnClickLeftBtn);
        AddUIClickEvent(mRightButton.gameObject, OnClickRightBtn);
    }

    /// <summary>
    /// 直接获得奖励弹窗
    /// </summary>
    /// <param name="param"></param>
    public static void Show(GainItemParam param)
    {
        // A prizeList that is already set is used as given; otherwise each pair becomes an item
        // whose Index is its list position, which later sets its effect delay.
        if (param.prizeList == null)
        {
            List<GainItemData> gainItemDatalist = new List<GainItemData>();

            for (int index = 0; index < param.dataList.Count; index++)
            {
                KeyValuePair<int, int> prize = param.dataList[index];
                GainItemData gainItemData = new GainItemData(prize.Key, param.dataList[index].Value, index);
                gainItemDatalist.Add(gainItemData);
            }
            param.prizeList = gainItemDatalist;
        }

        UIManager.Pop(UIPop.GainItemDialog, () =>
        {
            UIManager.Get<GainItemDialog>(UIPop.GainItemDialog).OpenGainItemDialog(param);
        });
    }

    public void OpenGainItemDialog(GainItemParam param)
    {
        mCloseCallBack = param.onClose;
        mLeftButtonCallBack = param.onLeftBtn;
        mRightButtonCallBack = param.onRightBtn;
        // The single button shows only when neither side button has a callback, so a dialog has
        // either the single button or one or two side buttons.
        mClickButton.SetActive(mLeftButtonCallBack == null && mRightButtonCallBack == null);
        mLeftButton.SetActive(mLeftButtonCallBack != null);
        mRightButton.SetActive(mRightButtonCallBack != null);
        mCloseButton.SetActive(param.bShowCloseButton);
        mTitle.text = param.title;
        mButtonLabel.text = param.buttonLabel;
        // Each tip label is shown only when its text differs from string.Empty.
        UILabel_BottomTips.gameObject.SetActive(param.mBottomTips != string.Empty);
        UILabel_BottomTips.text = param.mBottomTips;
        UILabel_LeftBtnTips.text = param.leftLabel;
        UILabel_RightBtnTips.text = param.rightLabel;
        UILabel_TopTips.gameObject.SetActive(param.topTipsLabel != string.Empty);
        UILabel_TopTips.text = param.topTipsLabel;
        for (int i = 0; i < param.prizeList.Count; i++)
        {
            // The dialog-wide flags overwrite each item's own, including a name flag set by the
            // GainItemData constructor.
            param.prizeList[i].BShowItemEffect = param.bShowEffect;
            param.prizeList[i].bShowItemName = param.bShowItemName;
        }

        UIUpdateItemUtility.UpdateItem(param.prizeList, mItemList, mSourceItemGo, mGrid.transform, mGrid);
        int size = param.prizeList.Count;
        // The row count is the item count divided by 3 and rounded up: 4 items give 2 rows, 3
        // items give 1.
        int lines = size % g_Count_Perline != 0 ? size / g_Count_Perline + 1 : size / g_Count_Perline;

        mGrid.enabled = true;

        if (lines > 1)
        {
            // Four items are laid out 2 by 2 instead of 3 and 1; other multi-row counts use 3 per
            // row. A single row holds all items with no row height.
            mGrid.maxPerLine = size == 4 ? 2 : 3;
            mGrid.cellHeight = 155;
        }
        else
        {
            mGrid.maxPerLine = size;
            mGrid.cellHeight = 0;
        }

        NGUITools.SetActive(l_customServer.gameObject, param.bShowCuStomeLabel);

        // Reposition has to run before the bounds are measured so the background fits the new
        // layout.
        mGrid.Reposition();

        Bounds bgSize = NGUIMath.CalculateRelativeWidgetBounds(mGrid.transform);
        Vector3 tmp3 = bgSize.size;

        // The background height is the grid height plus 246; e.g. a 155-high grid gives 401.
        mBackground1.height = (int)tmp3.y + g_Offset_Background + 86;

        Vector3 tmp2 = mBottomLine.localPosition;
        // The bottom line is placed at y = 139 minus the grid height; e.g. a 155-high grid puts it
        // at -16.
        tmp2.y = -tmp3.y + g_Offset_Background - 21;
        mBottomLine.localPosition = tmp2;
    }

    public void OnCallPhone(GameObject obj)
    {
        string phoneNum = "4000000000";
        SkyNet.CallPhoneNum(phoneNum);
    }

    void OnClickCloseBtn()
    {

        // The dialog closes before the close callback runs, and the callback is cleared so it
        // fires at most once per opening.
        NormalClose();
       
        if (mCloseCallBack != null)
        {
            mCloseCallBack();
            mCloseCallBack = null;
        }
    }

    void OnClickLeftBtn()
    {
        // Side buttons run their callback first and close afterwards, the reverse of the close
        // button's order.
        if (mLeftButtonCallBack != null)
        {
            mLeftButtonCallBack();
            mLeftButtonCallBack = null;
        }
        NormalClose();
    }

    void OnClickRightBtn()
    {
        if (mRightButtonCallBack != null)
        {
            mRightButtonCallBack();
            mRightButtonCallBack = null;
        }
        NormalClose();
    }

    public override void Close(bool bShowCloseAnimation, Action kOnCloseSuccess)
    {
        // The completion callback is wrapped so a null kOnCloseSuccess is skipped.
        base.Close(bShowCloseAnimation, () =>
            {
                if (kOnCloseSuccess != null)
                {
                    kOnCloseSuccess();
                }
            });
    }

    public override void OnEscape()
    {
        OnClickCloseBtn();
    }

    #region 获取

    public override int BaseUISettingState
    {
        get
        {
            return  BASE_UI_SETTING_STATE.UseBlackMask | BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    #endregion

}

public class GainItemParam
{
    public List<GainItemData> prizeList;
    public List<KeyValuePair<int, int>> dataList;
    public System.Action onClose;
    public System.Action onLeftBtn;
    public System.Action onRightBtn;
    public bool bShowItemName;
    public bool bShowCuStomeLabel;
    public bool bShowCloseButton;
    public string title = "物品获得";
    public string buttonLabel = "确定";
    public string rightLabel = string.Empty;
    public string leftLabel = string.Empty;
    public string topTipsLabel = string.Empty;
    public bool bShowEffect = true;
    public string mBottomTips = string.Empty;
}
