/*
 * Shows the tip object, replays its alpha tween from the start, and hides the object again one
 * second later.
 */
using System.Collections;
using UnityEngine;

public class SpeedUpTips : MonoBehaviour
{
    public TweenAlpha tween;

    public void ShowTips()
    {
        gameObject.SetActive(true);
        tween.ResetToBeginning();
        tween.PlayForward(false);
        StartCoroutine(delayHide());
    }

    IEnumerator delayHide()
    {
        yield return new WaitForSeconds(1f);

        gameObject.SetActive(false);
    }
}
