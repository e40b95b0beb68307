// Stand-in for the NGUI kit: TweenAlpha, which tweens the alpha of the object's widget.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIWidget mWidget;
	bool mCached = false;

	/// <summary>
	/// The alpha of the widget on this object; 1 when there is none.
	/// </summary>
	public float value
	{
		get
		{
			if (!mCached) Cache();
			return mWidget != null ? mWidget.alpha : 1f;
		}
		set
		{
			if (!mCached) Cache();
			if (mWidget != null) mWidget.alpha = value;
		}
	}

	void Cache()
	{
		mCached = true;
		mWidget = GetComponent<UIWidget>();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	/// <summary>
	/// Starts tweening the object's alpha from its current value to alpha over duration seconds.
	/// </summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
