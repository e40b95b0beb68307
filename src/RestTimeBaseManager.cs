/*
 * Shows a countdown. Each frame, it writes the time left until a server timestamp into the label,
 * and once that time is reached it calls the end callback once. Independently, the clock top
 * sprite steps through four poses, one per second. The countdown and callback do nothing useful
 * until SetTargetTime has been called.
 */
using System;
using UnityEngine;

public class RestTimeBaseManager : RestTimeBaseDetail
{
    private float m_dAddiveTime = 0;
    private int index = 0;
    
    private long targetTime = 0;
    private Action m_kTimeEndCallBack;

    private readonly float Colck_Update_Time = 1.0f;
    /// <summary>
    /// Parallel to arrClockRotationState; index picks the pose from both arrays.
    /// </summary>
    private Vector3[] arrClockPosState = new Vector3[] 
    { 
        new Vector3(-2, -2, 0), 
        new Vector3(-2, -2, 0), 
        new Vector3(-2, -2, 0),  
        new Vector3(-1, -2, 0)            
    };
    private Quaternion[] arrClockRotationState = new Quaternion[] 
    { 
        Quaternion.Euler(0, 0, 0),
        Quaternion.Euler(0, 0, 90), 
        Quaternion.Euler(0, 0, 180), 
        Quaternion.Euler(0, 0, 270)            
    };

    private void OnEnable()
    {
        this.m_dAddiveTime = 0;
        // Starts on the last pose (270°). Update steps backwards through 180, 90 and 0, then wraps
        // to 270.
        index = arrClockPosState.Length - 1;
        this.UISprite_ClockTop.transform.localPosition = arrClockPosState[index];
        this.UISprite_ClockTop.transform.localRotation = arrClockRotationState[index];       
    }

    public void SetTimeLabel(string tips)
    {
        this.UILabel_Label.text = tips;
    }

    public void SetTargetTime(long t, Action kTimeEndCallBack)
    {
        targetTime = t;
        m_kTimeEndCallBack = kTimeEndCallBack;
    }

    private void Update()
    {
        this.m_dAddiveTime += Time.deltaTime;

        if (m_dAddiveTime >= Colck_Update_Time)
        {
            // Reset to zero rather than reduced by one second, so the leftover fraction of the
            // frame is dropped.
            m_dAddiveTime = 0;

            index--;
            if (index < 0)
            {
                index = arrClockPosState.Length - 1;
            }

            this.UISprite_ClockTop.transform.localPosition = arrClockPosState[index];
            this.UISprite_ClockTop.transform.localRotation = arrClockRotationState[index];
        }

        long l_iCurTime = ServerTime.Instance.CurrentTimeStamp;
        if(l_iCurTime < targetTime)
        {
            // The remaining difference is cast to int before formatting.
            int l_resetTime = (int)(targetTime - l_iCurTime);
            this.UILabel_Label.text = Utils.SecondToTimeStr(l_resetTime);
        }
        else if(m_kTimeEndCallBack != null)
        {
            m_kTimeEndCallBack();
            // Cleared so the callback fires only once; the label then keeps its last value.
            m_kTimeEndCallBack = null;
        }      
    }
}
