/*
 * Plays an intro comic in which four panels slide in one at a time from alternating sides, each
 * followed by a pause, and then the Go button slides in. CartoonMovement drives the sequence and
 * shares the bSkip flag with OnClickAnyWhere, so a tap cuts short the phase in progress.
 * m_bStopUIEvent stays set until the sequence ends; after that, a tap anywhere or on Go opens the
 * main page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CartoonPage : CartoonPageDetail
{
    /// <summary>
    /// Order matters: index parity picks the side each panel enters from, and the panels animate in
    /// list order.
    /// </summary>
    private List<UISprite> m_arrCartoonImages;
    private const float MOVEMENT_DURATION = 0.4f;
    /// <summary>
    /// A tap sets this and each phase clears it when it ends, so one tap skips only the phase in
    /// progress.
    /// </summary>
    private bool bSkip = false;

    public override void Init()
    {
        base.Init();
        m_arrCartoonImages = new List<UISprite>();
        m_arrCartoonImages.Add(this.UISprite_Image1);
        m_arrCartoonImages.Add(this.UISprite_Image2);
        m_arrCartoonImages.Add(this.UISprite_Image3);
        m_arrCartoonImages.Add(this.UISprite_Image4);
        AddUIClickEvent(this.UISprite_GoButton.gameObject, OnClickGo);
    }

    public override int BaseUISettingState
    {
        get
        {
            return BASE_UI_SETTING_STATE.UseBoxCollider;
        }
    }

    public override void Open(bool bShowOpenAnimation, Action kOnOpenSuccess)
    {
        base.Open(bShowOpenAnimation, kOnOpenSuccess);
        // Held true until CartoonMovement finishes, so taps during the sequence only skip and
        // never navigate away.
        m_bStopUIEvent = true;
        StartCoroutine(CartoonMovement());
    }

    private IEnumerator CartoonMovement()
    {
        bSkip = false;
        for (int i = 0; i < m_arrCartoonImages.Count; i ++)
        {
            Vector3 vctPos = m_arrCartoonImages[i].transform.localPosition;
            // Even indices start at x = -800 and odd ones at 800, so image 0 enters from the left
            // and image 1 from the right.
            vctPos.x = i % 2 != 0 ? 800 : -800;
            m_arrCartoonImages[i].transform.localPosition = vctPos;
        }

        float dStartTime = 0;
        for (int i = 0; i < m_arrCartoonImages.Count; i ++)
        {
            dStartTime = Time.time;
            Vector3 vctStartPos = m_arrCartoonImages[i].transform.localPosition;
            Vector3 vctEndPos = new Vector3(0, vctStartPos.y, vctStartPos.z);
            while (Time.time - dStartTime <= MOVEMENT_DURATION && !bSkip)
            {
                // The ratio runs from 0 to 1 over 0.4 s. For example, 0.2 s in gives ratio 0.5,
                // which puts a panel that started at -800 at x = -400.
                float dRatio = (Time.time - dStartTime) / MOVEMENT_DURATION;
                m_arrCartoonImages[i].transform.localPosition = Vector3.Lerp(vctStartPos, vctEndPos, dRatio);
                yield return null;
            }
            // Snaps to the end position in case the loop exited on a skip or the last frame
            // stopped short of ratio 1.
            m_arrCartoonImages[i].transform.localPosition = vctEndPos;
            // Cleared so the tap that skipped the slide does not also skip the 0.5 s pause that
            // follows.
            bSkip = false;
            dStartTime = Time.time;
            while (Time.time - dStartTime <= 0.5f && !bSkip)
            {
                yield return null;
            }
            bSkip = false;
        }

        Vector3 vctGoStartPos = this.UISprite_GoButton.transform.localPosition;
        Vector3 vctGoEndPos = new Vector3(260, vctGoStartPos.y, vctGoStartPos.z);
        dStartTime = Time.time;
        while (Time.time - dStartTime <= MOVEMENT_DURATION && !bSkip)
        {
            float dRatio = (Time.time - dStartTime) / MOVEMENT_DURATION;
            this.UISprite_GoButton.transform.localPosition = Vector3.Lerp(vctGoStartPos, vctGoEndPos, dRatio);
            yield return null;
        }
        this.UISprite_GoButton.transform.localPosition = vctGoEndPos;
        // Only from here does a tap reach OnClickGo.
        m_bStopUIEvent = false;
    }

    public override void OnClickAnyWhere(GameObject go)
    {
        base.OnClickAnyWhere(go);
        bSkip = true;
        if (!m_bStopUIEvent)
        {
            OnClickGo();
        }
    }

    public void OnClickGo()
    {        
        UIManager.Open(global::UIPage.MainPage);
    }
    
}
