/*
 * On enable, starts a ping-pong NGUI alpha tween on this object that swings between alphaFrom and
 * alphaTo, each leg lasting BlinkRate seconds; Close deactivates the object.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

    [SerializeField]
    public float duration = 2.0f;
    [SerializeField]
    public float BlinkRate = 2.0f;
    [SerializeField]
    public float alphaTo = 0.2f;
    [SerializeField]
    public float alphaFrom = 0.6f;

    void OnEnable()
    {
        TweenAlpha tween = TweenAlpha.Begin(this.gameObject, BlinkRate, alphaTo);
        // from and to are set after Begin, so the loop always runs between alphaFrom and alphaTo.
        tween.from = alphaFrom;
        tween.to = alphaTo;
        tween.style = UITweener.Style.PingPong;

    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
