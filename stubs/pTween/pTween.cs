// Stand-in for pTween, the small coroutine tween helper the pages use: only the call they make.
using System;
using System.Collections;
using UnityEngine;

public static class pTween
{
    /// <summary>
    /// Coroutine running fDuration seconds: calls onUpdate with the progress 0 to 1 each frame (if
    /// given), then onComplete. With bRealTime the unscaled clock is used.
    /// </summary>
    public static IEnumerator To(float fDuration, Action<float> onUpdate, Action onComplete = null, bool bRealTime = false)
    {
        float fElapsed = 0f;
        while (fElapsed < fDuration)
        {
            if (onUpdate != null)
            {
                onUpdate(fElapsed / fDuration);
            }
            yield return null;
            fElapsed += bRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
        }
        if (onUpdate != null)
        {
            onUpdate(1f);
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
