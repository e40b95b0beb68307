using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lottery wheel of LotteryPage: a tap on the roll button draws a slot of the award pool
/// (free once a day while the free campaign runs, else for one ticket, and with no ticket it
/// offers to buy one), runs the highlight round the slots a few times, slowing down, until it
/// stops on the drawn slot, grants that prize and shows the award pop-up. bRolling is true while
/// it turns.
/// </summary>
public class LotteryRoller : MonoBehaviour
{
    private const int ROUNDS = 3;
    private const float FIRST_STEP_TIME = 0.05f;
    private const float LAST_STEP_TIME = 0.3f;

    /// <summary>
    /// The slots, in award pool order.
    /// </summary>
    [SerializeField]
    private UIGrid m_kAwardGrid;
    [SerializeField]
    private UISprite m_kRollButton;
    [SerializeField]
    private UILabel m_kRollButtonLab;
    [SerializeField]
    private UISprite m_kHighLight;

    private int m_iCurrentSlot;

    public bool bRolling { get; private set; }

    public void Init()
    {
        UIEventListener.Get(m_kRollButton.gameObject).onClick = OnClickRoll;
    }

    /// <summary>
    /// Stands the highlight on the last slot drawn (or the first) and names the kind of the next
    /// draw on the button.
    /// </summary>
    public void OnOpen()
    {
        int iLast = ISingleton<LotteryMgr>.Instance.GetLastDrawLotteryIndex();
        m_iCurrentSlot = iLast >= 0 ? iLast : 0;
        MoveHighLight(m_iCurrentSlot);
        m_kRollButtonLab.text = IsFreeDraw ? "免费抽奖" : "抽奖";
    }

    private bool IsFreeDraw
    {
        get { return LotteryMgr.FreeActivitying && !GDM.getSaveAbleData<GameData>().bUseTodayLottery; }
    }

    private void OnClickRoll(GameObject go)
    {
        if (bRolling)
        {
            return;
        }
        List<int> kPool = ISingleton<LotteryMgr>.Instance.GetAwardPoolList();
        if (IsFreeDraw)
        {
            DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.OnClickFreeLottery, string.Empty);
            StartRoll(ISingleton<LotteryMgr>.Instance.DrawLotteryFree(kPool));
            return;
        }

        DsTrack.Click(DlogSceneName.Lottery, DlogButtonName.OnClickTicket, string.Empty);
        int iTicketId = ItemUtil.GetItemByType(PLAYER_ITEM_TYPE.Ticket).ID;
        if (PlayerItemManager.getItemNumById(iTicketId) <= 0)
        {
            ISingleton<LotteryMgr>.Instance.PurchaseOneTicket();
            return;
        }
        PlayerItemManager.MinusItem(iTicketId, 1, false, false, FlowReason.DrawLottery, (bSuccess) =>
        {
            if (bSuccess)
            {
                EventDispatcher.GameWorld.DispatchEvent("UPDATE_TICKET_NUM");
                StartRoll(ISingleton<LotteryMgr>.Instance.DrawLottery(kPool));
            }
        });
    }

    private void StartRoll(int iSlot)
    {
        if (iSlot < 0)
        {
            return;
        }
        bRolling = true;
        StartCoroutine(Roll(iSlot));
    }

    private IEnumerator Roll(int iTargetSlot)
    {
        int iSlotCount = ISingleton<LotteryMgr>.Instance.GetAwardPoolList().Count;
        int iSteps = ROUNDS * iSlotCount + (iTargetSlot - m_iCurrentSlot + iSlotCount) % iSlotCount;
        for (int i = 1; i <= iSteps; i++)
        {
            m_iCurrentSlot = (m_iCurrentSlot + 1) % iSlotCount;
            MoveHighLight(m_iCurrentSlot);
            yield return new WaitForSeconds(Mathf.Lerp(FIRST_STEP_TIME, LAST_STEP_TIME, (float)i / iSteps));
        }

        ISingleton<LotteryMgr>.Instance.AddOneAward(iTargetSlot);
        bRolling = false;
        OnOpen();
        UIManager.Pop(UIPop.LotteryAwardPopUp);
    }

    private void MoveHighLight(int iSlot)
    {
        if (iSlot < m_kAwardGrid.transform.childCount)
        {
            m_kHighLight.transform.position = m_kAwardGrid.GetChild(iSlot).position;
        }
    }
}
