/*
 * Shows a reward popup for a reached gaming task. It fills in the tip text, reward amount and
 * icon, then a coroutine slides the popup from the start position to the stay position, waits,
 * slides it to the end position, deactivates it and invokes the callback. The callback also fires
 * immediately when the popup cannot animate, so the caller's flow continues either way.
 */
using UnityEngine;
using System.Collections;

public class GamingPrizeDialog : MonoBehaviour
{

    [SerializeField]private UILabel mPrizeTips;

    [SerializeField]private UISprite mPrizeIcon;
    [SerializeField]private UILabel mPrizeNum;

    [SerializeField] private Transform mTargetPrizeIcon;

    [SerializeField] private Transform mMoveStartPos;
    [SerializeField] private Transform mMoveEndPos;
    [SerializeField] private Transform mMoveStayPos;

    /// <summary>
    /// The popup takes 0.5s to fly in, stays for 2s and takes 0.2s to fly out.
    /// </summary>
    float dFlyInTime = 0.5f;
    float dWaitTime = 2;    
    float dFlyOutTime = 0.2f;

    public void Show( ConfigGamingTask gamingTask, System.Action OnHideFinish = null ) 
    {
        NGUITools.SetActive(gameObject, true); 
        // Stopping coroutines cancels any earlier animation, so a new Show restarts from the start
        // position; the earlier callback is then never invoked.
        StopAllCoroutines();

        // Non-friend tasks show the score threshold (a threshold of 500 gives "500分奖励:"); friend
        // tasks show the friend's nick instead. Both branches, and the next line, need
        // m_kConfigTask to be set.
        mPrizeTips.text = gamingTask.m_bFriendTask == false ? string.Empty + gamingTask.ConditionValue + "分奖励:" : "超越"+gamingTask.m_kFriendData.nick+"奖励";
        mPrizeNum.text =  string.Empty + gamingTask.m_kConfigTask.TaskRewardNum;
        Cfg_ItemConfig tmpItemConfig = null;
        // If the reward id is missing from ItemConfigDic, the icon keeps whatever sprite it showed
        // before.
        if (ConfigData.Instance.ItemConfigDic.TryGetValue(gamingTask.m_kConfigTask.TaskRewardId, out tmpItemConfig))
        {
            mPrizeIcon.spriteName = tmpItemConfig.ItemIcon;
        }
         
        StopAllCoroutines();

        // activeInHierarchy stays false after SetActive(true) if a parent is inactive;
        // StartCoroutine cannot run then, so the callback is invoked directly.
        if (base.gameObject.activeInHierarchy)
        {
            StartCoroutine(MoveInPrizeDialog(OnHideFinish));
        }
        else
        {
            Debug.LogError("Cannot move in prize dialog because the dialog is disabled...");

            if (OnHideFinish != null)
                OnHideFinish.Invoke();
        }
    }

    IEnumerator MoveInPrizeDialog( System.Action OnHideFinish )
    {
        Vector3 startPos = mMoveStartPos.transform.localPosition;
        Vector3 endPos = mMoveStayPos.transform.localPosition;

        float startTime = Time.time;
        // The ratio is only set while it is at most 1, so the final frame can leave the popup
        // slightly short of the target position.
        while ( Time.time - startTime <= dFlyInTime )
        {
            float dRatio = (Time.time - startTime) / dFlyInTime;
            transform.localPosition = Vector3.Lerp(startPos, endPos, dRatio);
            yield return null;
        }

        yield return new WaitForSeconds( dWaitTime );

        startPos = mMoveStayPos.transform.localPosition;
        endPos = mMoveEndPos.transform.localPosition;
        startTime = Time.time;
        while (Time.time - startTime <= dFlyOutTime )
        {
            float dRatio = (Time.time - startTime) / dFlyOutTime;
            transform.localPosition = Vector3.Lerp(startPos, endPos, dRatio);
            yield return null;
        }

        DisableGamingPrizeDialog();

        if (OnHideFinish != null)
            OnHideFinish.Invoke();
    }

    public void DisableGamingPrizeDialog()
    {
        NGUITools.SetActive(base.gameObject ,false);
    }
}
