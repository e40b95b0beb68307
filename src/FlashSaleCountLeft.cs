/*
 * Shows a flash-sale stock count that, once started by Init, drops by a random 1 to 8 every second
 * until it is no longer positive. At the tick after that it shows 0, stops, and calls the finish
 * callback with true.
 */
using UnityEngine;

public class FlashSaleCountLeft : MonoBehaviour
{
    const float limitTime = 1f;//一秒刷新一下
    int leftCount;
    UILabel l_left;

    System.Action<bool> mFinishCallBack;

    bool isStop = false;

    /// <summary>
    /// Time.time of the last tick, compared against limitTime.
    /// </summary>
    public float curTime;
    int randomNum;

    void Start()
    {
        isStop = false;

    }

    /// <summary>
    /// 初始化
    /// </summary>

    public void Init(int _leftCount, UILabel leftLabel, System.Action<bool> finishCallBack = null)
    {
        leftCount = _leftCount;
        l_left = leftLabel;
        if (l_left != null)
        {
            // The label is optional; with null, only the count changes.
            l_left.text = "剩余件数:" + _leftCount + "件";
        }

        mFinishCallBack = finishCallBack;
        curTime = Time.time;

        isStop = false;
    }

    /// <summary>
    /// 停止计数
    /// </summary>
    public void Stop()
    {
        isStop = true;
    }

    public int GetCurLeftCount()
    {
        return leftCount;
    }

    void Update()
    {
        if (!isStop && (Time.time - curTime) > limitTime)
        {
            curTime = Time.time;

            if (leftCount > 0)
            {
                // Range with int arguments excludes the upper bound, so each tick subtracts 1 to
                // 8.
                randomNum = UnityEngine.Random.Range(1, 9);
                leftCount -= randomNum;
                SetLabelText(leftCount);
            }
            else
            {
                // The count can go below zero on the previous tick; here it is clamped to 0 before
                // being shown.
                leftCount = 0;
                isStop = true;

                SetLabelText(0);

                if (mFinishCallBack != null)
                {
                    mFinishCallBack(true);
                }
            }
        }
    }

    public void SetLabelText(int num)
    {
        if (l_left != null)
        {
            l_left.text = "剩余件数:" + num + "件";
        }
    }
}
