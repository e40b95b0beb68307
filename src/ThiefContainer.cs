/*
 * Runs a scripted thief sequence in a fixed order. A thief appears in smoke and slides along a
 * path, then a group of thieves runs in and falls into a hole. The thief then turns and runs along
 * the road until it is 72 units from the player. StartMoveThiefThread sets m_bHideAllGoldItems,
 * clears the shared static list RoadGoldItem.m_staticListNeed2ShowByThief and restarts
 * WaitUntilAnimationFinish. During the run, that coroutine steps ShowGoldItemThread by hand,
 * flying listed items one at a time from the thief to their rest positions. Items still listed
 * when the run ends are shown at once by ShowRestPropItemByThief.
 */
using System.Collections;
using UnityEngine;

/// <summary>
///     小偷的容器类。
///     该类需要等到结束动画播放完后， 才开始更新。
/// </summary>
public class ThiefContainer : SingletonOnAwake<ThiefContainer>
{
    private const float ENERGY_BALL_MOVE_DURATION = 0.8f;
    private const float THIEF_MOVE_DURATION = 0.9f;

    private const float THIEF_GROUP_MOVE_DURATION = 0.8f;
    private const float PEEP_TO_START_DURATION = 3.333f;

    /// <summary>
    /// Seconds each item flight takes in ShowGoldItemThread; progress is (0.2 - rest) / 0.2, so
    /// with 0.05 s left the item is 75% of the way.
    /// </summary>
    private const float TWEEN_FLY_TIME = 0.2f;

    [SerializeField]
    private Transform m_kThiefStartPos;
    [SerializeField]
    private Transform m_kThiefEndPos;
    [SerializeField]
    private Transform m_kThiefAniPos;

    [SerializeField]
    private Transform m_kThiefGroupStartPos;
    [SerializeField]
    private Transform m_kThiefGroupEndPos;
    [SerializeField]
    private Transform m_kThiefGroupAniPos;

    [SerializeField]
    private Transform m_kThiefGroup;
    [SerializeField]
    private Transform[] m_kThiefGroupEffectContainer;
    [SerializeField]
    private ThiefBehaviour m_kThiefBehaviour;
    [SerializeField]
    private Animation m_kThiefGroupAni;

    public bool m_bHideAllGoldItems = false;

    /// <summary>
    /// State of the item now in flight, kept across steps of ShowGoldItemThread; null means no
    /// flight is active and the next item may be picked. Both positions are in the space of the
    /// item's RotateObject parent.
    /// </summary>
    private RoadGoldItem m_kTweeningItem;
    Vector3 startLocalPos;
    Vector3 endLocalPos;
    private float m_dRestTweenTime;




    #region ***********public method***********

    /// <summary>
    ///    开始小偷的移动流程。
    /// </summary>
    public void StartMoveThiefThread()
    {
        m_bHideAllGoldItems = true;
        // Clearing first means only items listed after this call are handled by the sequence.
        RoadGoldItem.m_staticListNeed2ShowByThief.Clear();

        // Cancels any sequence already running on this component, so two runs never drive the same
        // transforms.
        StopAllCoroutines();
        StartCoroutine(WaitUntilAnimationFinish());
    }

    /// <summary>
    ///     游戏结束时， 改用高速逃离状态。
    /// </summary>
    public void OnEndGame()
    {
        m_kThiefBehaviour.OnEndGame();
    }

    #endregion

    #region ***********private method***********

    /// <summary>
    /// (1)建立动画片段的队列。
    /// (2)建立一个头上冒出游戏到点，慢慢走向家的小偷。
    /// (3)小偷要求显示所有未Perfect掉落的道具， 显示方式：头顶窜出，落下， 播放地洞的动画， 然后往回跑。
    /// </summary>
    public IEnumerator WaitUntilAnimationFinish()
    {
        yield return new WaitForSeconds(0.5f);

        float dStartTime = Time.time;
        NGUITools.SetActive(m_kThiefBehaviour.gameObject, true);
        Transform kThiefBehaviourTran = m_kThiefBehaviour.transform;
        kThiefBehaviourTran.localPosition = m_kThiefStartPos.localPosition;
        

        // The smoke is created at the thief's start position, and the loop below moves it with the
        // thief every frame.
        Transform ts = SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.yan_xiaotou_EF,
            kThiefBehaviourTran.parent, 1.5f, kThiefBehaviourTran.localPosition, kThiefBehaviourTran.localRotation);
        // Linear slide over 0.9 s: at 0.45 s dRatio is 0.5, halfway. The last frame can stop short
        // of the end, and the thief is then placed at m_kThiefAniPos rather than the lerp end.
        while (Time.time - dStartTime <= THIEF_MOVE_DURATION)
        {
            float dRatio = (Time.time - dStartTime) / THIEF_MOVE_DURATION;
            Vector3 vctTargetPos = Vector3.Lerp(m_kThiefStartPos.localPosition, m_kThiefEndPos.localPosition, dRatio);
            kThiefBehaviourTran.localPosition = vctTargetPos;

            ts.localPosition = vctTargetPos;
            yield return null;
        }

        m_kThiefBehaviour.transform.localPosition = m_kThiefAniPos.localPosition;

        #region ********小偷组移动********
        NGUITools.SetActive(m_kThiefGroup.gameObject, true);

        m_kThiefGroup.localPosition = m_kThiefGroupStartPos.localPosition;
        dStartTime = Time.time;

        m_kThiefGroupAni.Play("Running");
        for (int i = 0; i < m_kThiefGroupEffectContainer.Length; i++)
        {
            SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.yan_xiaotou_EF,
            m_kThiefGroupEffectContainer[i], 1.5f, new Vector3(), new Quaternion());
        }

        while (Time.time - dStartTime <= THIEF_GROUP_MOVE_DURATION)
        {
            float dRatio = (Time.time - dStartTime) / THIEF_GROUP_MOVE_DURATION;
            Vector3 vctTargetPos = Vector3.Lerp(m_kThiefGroupStartPos.localPosition, m_kThiefGroupEndPos.localPosition, dRatio);
            m_kThiefGroup.localPosition = vctTargetPos;
            yield return null;
        }

        m_kThiefGroup.localPosition = m_kThiefGroupAniPos.localPosition;
        // Zeroing the time, playing, sampling and stopping poses the group on the first frame of
        // FallDown without running it; the clip really plays after the 2.3 s wait.
        m_kThiefGroupAni["FallDown"].time = 0;
        m_kThiefGroupAni.Play("FallDown");
        m_kThiefGroupAni.Sample();
        m_kThiefGroupAni.Stop();

        // 等一定帧数后再播放， 以此来异步
        yield return new WaitForSeconds(2.3f);
        m_kThiefGroupAni.Play("FallDown");
        // 此时应该改变方向
        m_kThiefBehaviour.transform.localRotation = Quaternion.Euler(0, -90, 0);
        m_kThiefBehaviour.SetTrigger(CHARACTER_ANIMATOR_PARAMETER.TIdle2Run);
        
        yield return new WaitForSeconds(0.6f);
        // 播放地洞烟雾
        SingletonOnAwake<EffectControl>.Instance.CreateEffect(eEffectType.diedao_yan, m_kThiefGroup,
            SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.diedao_yan));

        yield return new WaitForSeconds(1.983f);
        #endregion ********小偷组移动********

        // 开始小偷跑
        m_kThiefBehaviour.transform.localRotation = Quaternion.Euler(0, -180, 0);
        // ShowGoldItemThread is not started with StartCoroutine. It advances by one MoveNext per
        // iteration of the run loop, so item flights move only while the thief is running.
        IEnumerator kShowGoldItemThread = ShowGoldItemThread();
        // 当小偷到达主角72距离后， 不追了。
        while (Mathf.Abs(m_kThiefBehaviour.transform.position.z - PlayerController.Instance.mTranSelf.position.z) < 72)
        {
            // Speed never drops below 15: a move speed of 8 gives max(15, 13) = 15, while 12 gives
            // 17. It is negated for Move.
            float dSpeed = Mathf.Max(15, PlayerProperty.mMoveSpeed.Value + 5);
            m_kThiefBehaviour.Move(dSpeed * -1);
            kShowGoldItemThread.MoveNext();
            yield return new WaitForFixedUpdate();
        }

        // Once the thief is 72 units away, it is hidden, the flag is cleared and the remaining
        // listed items are shown. StopAllCoroutines also ends this coroutine.
        NGUITools.SetActive(m_kThiefBehaviour.gameObject, false);
        m_bHideAllGoldItems = false;
        ShowRestPropItemByThief();

        StopAllCoroutines();
    }

    private IEnumerator ShowGoldItemThread()
    {
        // Ends as soon as the list is empty. Each step either advances the active flight or looks
        // for a new item to fly.
        while (RoadGoldItem.m_staticListNeed2ShowByThief.Count > 0)
        {
            if (m_kTweeningItem != null)
            {
                m_dRestTweenTime -= Time.deltaTime;
                if (m_dRestTweenTime <= 0)
                {
                    m_kTweeningItem.OnShowPropByThief();
                    m_kTweeningItem = null;
                }
                else
                {
                    Vector3 new_local_pos = Vector3.Lerp(startLocalPos, endLocalPos, (TWEEN_FLY_TIME - m_dRestTweenTime) / TWEEN_FLY_TIME);
                    m_kTweeningItem.RotateObject.localPosition = new_local_pos;
                }
            }
            else
            {
                for (int i = 0; i < RoadGoldItem.m_staticListNeed2ShowByThief.Count; i++)
                {
                    Vector3 item_pos = RoadGoldItem.m_staticListNeed2ShowByThief[i].transform.position;
                    // Takes the first listed item at least 2 units ahead of the thief on world z.
                    // If none qualifies, nothing flies this step and the list is scanned again on
                    // the next one.
                    if (item_pos.z >= m_kThiefBehaviour.transform.position.z + 2)
                    {
                        m_kTweeningItem = RoadGoldItem.m_staticListNeed2ShowByThief[i];
                        // The flight starts at the thief's world position converted into the
                        // item's parent space, so the item seems to leave the thief. It ends at
                        // the item's stored m_vctRotateObjectStartPos.
                        startLocalPos =
                            m_kTweeningItem.RotateObject.parent.InverseTransformPoint(m_kThiefBehaviour.transform.position);
                        endLocalPos = m_kTweeningItem.m_vctRotateObjectStartPos;
                        m_dRestTweenTime = TWEEN_FLY_TIME;
                        NGUITools.SetActive(m_kTweeningItem.RotateObject.gameObject, true);
                        break;
                    }
                }
            }

            yield return null;
        }
    }

    private void ShowRestPropItemByThief()
    {
        // This loop ends only when OnShowPropByThief removes entry 0 from the list.
        while (RoadGoldItem.m_staticListNeed2ShowByThief.Count > 0)
        {
            RoadGoldItem kItem = RoadGoldItem.m_staticListNeed2ShowByThief[0];
            kItem.OnShowPropByThief();
        }
    }


    #endregion ***********private method***********


    /// <summary>
    /// Used by ThiefStateMachine to make the thief jump when its animator enters the Jump state.
    /// </summary>
    public ThiefBehaviour ThiefBehaviour
    {
        get { return m_kThiefBehaviour; }
    }

}
