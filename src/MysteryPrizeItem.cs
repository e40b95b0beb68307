/*
 * Displays one reward on the prize panel. Init sets the icons and shows the owned count as it was
 * before this reward. The panel then plays clips through PlayAnimation and SampleAnimation, and
 * steps one of the two coroutines to count up or pop the display. Both coroutines raise _tweening
 * while running and lower it at the end, which is how the panel detects that they have finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MysteryPrizeItem : MysteryPrizeBaseDetail
{
    private Cfg_ItemConfig m_kItemConfig;

    [SerializeField] private Animation m_kPrizeItemAni;
    [SerializeField] private AnimationCurve m_kOwnPrizeCountContainerCurve;
    [SerializeField] private UISprite m_kCanUpdateFrameBase;
    [SerializeField] private UILabel m_kCanUpdateTips;
    [SerializeField] private Transform m_kShinningEffectRoot;

    /// <summary>
    /// True while AddPrizeItem or CanUpdatePropTipEffect is running; the panel polls it every
    /// frame.
    /// </summary>
    public bool _tweening;

    private float dLerpTime = 0.5f;

    public void Init(int itemId, int itemNum)
    {
        m_kItemConfig = null;
        // An unknown item id leaves the icons and labels unchanged.
        if(ConfigData.Instance.ItemConfigDic.TryGetValue(itemId, out m_kItemConfig))
        {
            this.UISprite_PrizeIcon.spriteName = m_kItemConfig.ItemIcon;
            this.UISprite_OwnPrizeIcon.spriteName = m_kItemConfig.ItemIcon;
            this.UISprite_CanUpdateIcon.spriteName = m_kItemConfig.ItemIcon;

            string strTmp = "+" + itemNum.ToString();
            this.UILabel_PrizeNum.text = strTmp;
            // The inventory already includes the reward, so the subtraction shows the count before
            // it. For example, owning 12 after a +5 shows 7.
            this.UILabel_OwnPrizeNum.text = (PlayerItemManager.getItemNumById(itemId) - itemNum).ToString();
        }
    }

    public void ShowResult(int itemId)
    {
        m_kCanUpdateFrameBase.transform.localScale = Vector3.one;
        m_kCanUpdateTips.transform.localScale = Vector3.one;
        this.UIWidget_OwnPrizeCountContainer.transform.localScale = Vector3.one;
        this.UILabel_OwnPrizeNum.text = PlayerItemManager.getItemNumById(itemId).ToString();
    }

    public void SpeedUpAnimationClip(string aniName)
    {
        float speed = this.m_kPrizeItemAni[aniName].speed;
        // Doubles the current speed, so repeated calls compound: 1, 2, 4.
        m_kPrizeItemAni[aniName].speed = 2 * speed;
    }

    public void PlayAnimation(string aniName)
    {
        // Resets the speed so any doubling from an earlier play does not carry over.
        m_kPrizeItemAni[aniName].speed = 1;
        m_kPrizeItemAni.Play(aniName, PlayMode.StopAll);
    }

    public void SampleAnimation(string aniName, float dRatio)
    {
        float fLength = m_kPrizeItemAni[aniName].length;
        // Playing, setting the time, sampling and then stopping poses the item at that fraction of
        // the clip and leaves it there; a ratio of 1 gives the last frame.
        m_kPrizeItemAni.Play(aniName);
        m_kPrizeItemAni[aniName].time = Mathf.Lerp(0, fLength, dRatio);
        m_kPrizeItemAni.Sample();
        m_kPrizeItemAni.Stop();
    }

    public bool IsPlayingAnimation
    {
        get
        {
            return m_kPrizeItemAni.isPlaying;
        }
    }

    public IEnumerator AddPrizeItem(KeyValuePair<int, int> pair)
    {
        _tweening = true;
        int iEndOwnNum = PlayerItemManager.getItemNumById(pair.Key);
        // Counts from the pre-reward amount up to the current one.
        int iCurrentOwnNum = iEndOwnNum - pair.Value;
        float dStartTime = Time.time;
        while (Time.time - dStartTime <= dLerpTime)
        {
            float dRatio = (Time.time - dStartTime) / dLerpTime;
            // Flooring means the label never shows the end value early. From 7 to 12 at ratio 0.5,
            // the lerp gives 9.5, which is shown as 9.
            int iValue = Mathf.FloorToInt(Mathf.Lerp(iCurrentOwnNum, iEndOwnNum, dRatio));
            this.UILabel_OwnPrizeNum.text = iValue.ToString();

            yield return null;
        }
        this.UILabel_OwnPrizeNum.text = iEndOwnNum.ToString();

        const float duration = 0.2f;
        float start = Time.time;
        // t advances by the frame time instead of reading Time.time, so the 0.2 s pop follows the
        // frames on which the enumerator is actually stepped. The curve gives the scale at each
        // point.
        for (float end = start + duration, t = start; t < end; t += Time.deltaTime)
        {
            float rate = (t - start) / duration;
            float dValue = this.m_kOwnPrizeCountContainerCurve.Evaluate(rate);
            this.UIWidget_OwnPrizeCountContainer.transform.localScale = new Vector3(dValue, dValue, dValue);
            yield return null;
        }
        // Leaves the container at normal size whatever the curve's last sampled value was.
        this.UIWidget_OwnPrizeCountContainer.transform.localScale = Vector3.one;
        _tweening = false;
    }
    public IEnumerator CanUpdatePropTipEffect()
    {
        _tweening = true;
        SingletonOnAwake<AudioManager>.Instance.PlayGameEffectsMusic(Sound.sound_7_04);
        // The sound and the effect start on the first step, before the 0.3 s scale pop on the
        // frame and tips.
        PlayShinningEffect();

        const float duration = 0.3f;
        float start = Time.time;
        for (float end = start + duration, t = start; t < end; t += Time.deltaTime)
        {
            float rate = (t - start) / duration;
            float dValue = this.m_kOwnPrizeCountContainerCurve.Evaluate(rate);
            m_kCanUpdateFrameBase.transform.localScale = new Vector3(dValue, dValue, dValue);
            m_kCanUpdateTips.transform.localScale = new Vector3(dValue, dValue, dValue);
            yield return null;
        }
        m_kCanUpdateFrameBase.transform.localScale = Vector3.one;
        m_kCanUpdateTips.transform.localScale = Vector3.one;
        _tweening = false;
    }

    public void PlayShinningEffect()
    {
        // The effect's own last time is passed as its duration.
        SingletonOnAwake<EffectControl>.Instance.IgnoreExitCreateEffect(eEffectType.wupingshanguang_EF, m_kShinningEffectRoot, SingletonOnAwake<EffectControl>.Instance.GetEffectLastTime(eEffectType.wupingshanguang_EF));
    }
}
