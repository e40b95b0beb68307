/*
 * Hosts the friend page with three tabs, my friends, add friend and notices, each a toggle paired
 * with a panel. Every tab change goes through UpdateRankPanelStats, which shows the panel of each
 * active toggle and calls OpenUI on the first active one in that order. Show(index) selects a tab
 * by number from 1 to 3 and subscribes to invite-list updates to keep the notice badge current.
 */
using UnityEngine;

public class FriendUIMgr : BasePageUI
{
    [SerializeField]
    private UIToggle mMyFriendTgl;
    [SerializeField]
    private UIToggle mAddFriendTgl;
    [SerializeField]
    private UIToggle mFriendNoticeTgl;

    [SerializeField]
    private MyFriendUIPanel mMyFriendPanel;
    [SerializeField]
    private AddFriendUIPanel mAddFriendPanel;
    [SerializeField]
    private FriendNoticeUIPanel mFriendNoticePanel;

    [SerializeField]
    private GameObject mNoticeItem;
    [SerializeField]
    private UILabel mNoticeValue;

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.ShowTopShopUI | BASE_UI_SETTING_STATE.UseBlackMask;
        }
    }

    public override void Init()
    {
        base.Init();

        AddUIClickEvent(mMyFriendTgl.gameObject, OnClickMyFriendTroggle);
        AddUIClickEvent(mAddFriendTgl.gameObject, OnClickAddFriendTroggle);
        AddUIClickEvent(mFriendNoticeTgl.gameObject, OnClickFriendNoticeTroggle);
    }

    /// <summary>
    /// Forces the my-friends tab on. Any tab values set beforehand are overwritten here.
    /// </summary>
    void UpdateTroggleStats()
    {
        mMyFriendTgl.value = true;
        mAddFriendTgl.value = mFriendNoticeTgl.value = false;

        UpdateRankPanelStats();
    }

    void OnClickMyFriendTroggle()
    {
        UpdateRankPanelStats();
    }

    void OnClickAddFriendTroggle()
    {
        UpdateRankPanelStats();
    }

    void OnClickFriendNoticeTroggle()
    {
        UpdateRankPanelStats();
    }

    void UpdateRankPanelStats()
    {
        // Each panel's visibility follows its own toggle; DrawView then refreshes only the first
        // active panel in tab order.
        mMyFriendPanel.gameObject.SetActive(mMyFriendTgl.value);
        mAddFriendPanel.gameObject.SetActive(mAddFriendTgl.value);
        mFriendNoticePanel.gameObject.SetActive(mFriendNoticeTgl.value);


        DrawView();
    }

    public override void Open(bool bShowOpenAnimation, System.Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
    }

    #region data
    public void Show(int index)
    {
        // An index outside 1 to 3 turns all toggles off, which hides every panel and makes
        // DrawView do nothing.
        mMyFriendTgl.value = index == 1;
        mAddFriendTgl.value = index == 2;
        mFriendNoticeTgl.value = index == 3;
        UpdateRankPanelStats();
        // Removing before adding keeps a single subscription however many times Show runs; the
        // badge is then drawn right away rather than waiting for an update.
        FriendDataManager.Instance.m_kOnUpdateInviteAct -= OnUpdateInviteList;
        FriendDataManager.Instance.m_kOnUpdateInviteAct += OnUpdateInviteList;
        OnUpdateInviteList();
    }

    
    public void UpdateUI()
    {

    }

    void OnUpdateInviteList()
    {

        // The badge is hidden for a null or empty invite list; counts up to 9 show as digits and
        // larger ones as 9+, e.g. 12 invites show 9+.
        if (FriendDataManager.Instance.InvitedDataList != null && FriendDataManager.Instance.InvitedDataList.Count > 0)
        {
            NGUITools.SetActive(mNoticeItem.gameObject, true);
            mNoticeValue.text = FriendDataManager.Instance.InvitedDataList.Count <=9?FriendDataManager.Instance.InvitedDataList.Count .ToString():"9+";
        }
        else
        {
            NGUITools.SetActive(mNoticeItem.gameObject, false);
        }
    }

    #endregion

    #region private
    void DrawView()
    {
        if (mMyFriendTgl.value)
        {
            mMyFriendPanel.OpenUI();
        }
        else if (mAddFriendTgl.value)
        {
            mAddFriendPanel.OpenUI();
        }
        else if (mFriendNoticeTgl.value)
        {
            mFriendNoticePanel.OpenUI();
        }
       
    }
    #endregion



    public void OnClickCloseBtn()
    {
        // Closing returns to the previous page; the escape key and the shop top back button both
        // end here.
        UIManager.OpenPrePage();
    }

    public override void OnEscape()
    {
        OnClickCloseBtn();
    }

    public override void OnShopTopBackButtonClick()
    {
        base.OnShopTopBackButtonClick();
        OnClickCloseBtn();
    }
}
