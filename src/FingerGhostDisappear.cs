/*
 * Fades this object's UISprite alpha from 0.8 to 0 over the given time with a pTween coroutine,
 * then calls the optional callback with this object. A new call cancels any fade still running.
 */
using UnityEngine;
using System;

public class FingerGhostDisappear : MonoBehaviour
{
    UISprite mSprite;

    float mDisappearTime;

    public void StartDisappear(float disapearTime, Action<GameObject> disappearEnd = null , bool IgnoreTimeScale = false)
    {
        if(mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        mDisappearTime = disapearTime;
        StopAllCoroutines();
        // The color is read once, so only its alpha changes during the fade.
        Color tColor = mSprite.color;
        StartCoroutine(pTween.To(mDisappearTime,
        (v) =>
        {
            tColor.a = Mathf.Lerp(0.8f, 0, v);
            mSprite.color = tColor;
        },
        () =>
        {
            if (disappearEnd != null)
            {
                disappearEnd(gameObject);
            }
        }, IgnoreTimeScale));
    }
}
