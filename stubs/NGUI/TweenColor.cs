// Stand-in for the NGUI kit: TweenColor, which tweens the colour of the object's widget.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;
	bool mCached = false;

	/// <summary>
	/// The colour of the widget on this object; white when there is none.
	/// </summary>
	public Color value
	{
		get
		{
			if (!mCached) Cache();
			return mWidget != null ? mWidget.color : Color.white;
		}
		set
		{
			if (!mCached) Cache();
			if (mWidget != null) mWidget.color = value;
		}
	}

	void Cache()
	{
		mCached = true;
		mWidget = GetComponent<UIWidget>();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Color.Lerp(from, to, factor);
	}
}
