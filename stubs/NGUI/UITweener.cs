// Stand-in for the NGUI kit: UITweener, the base of the Tween* components. A tween runs in
// Update on the engine's frames (real time when ignoreTimeScale, else Time.deltaTime), samples
// its value each frame and, once a Once tween's time is up, disables itself and calls its
// onFinished handlers.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	/// <summary>
	/// This game's copy of the kit marks each tween with the part of a page's show it belongs to;
	/// the pages pick the tweens to replay by it. Unmarked tweens keep the default value.
	/// </summary>
	public enum TweenType
	{
		Default,
		Open,
		Close,
		InWindow,
	}

	public TweenType tweenType = TweenType.Default;

	public Style style = Style.Once;

	/// <summary>
	/// Real time drives the tween unless this is false; then scaled game time does.
	/// </summary>
	public bool ignoreTimeScale = true;

	/// <summary>
	/// Seconds to wait after a start before the tween moves.
	/// </summary>
	public float delay = 0f;

	public float duration = 1f;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	/// <summary>
	/// The factor moved per second; its sign is the direction of play.
	/// </summary>
	public float amountPerDelta
	{
		get
		{
			if (duration == 0f) return 1000f * Mathf.Sign(mAmountPerDelta);
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	/// <summary>
	/// Where the tween is, 0 at from and 1 at to.
	/// </summary>
	public float tweenFactor
	{
		get { return mFactor; }
	}

	void Update()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;

		if (!mStarted)
		{
			delta = 0f;
			mStarted = true;
			mStartTime = time + delay;
		}

		if (time < mStartTime) return;

		mFactor += (duration == 0f) ? 1f : amountPerDelta * delta;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;

			// Handlers added while these run wait for the next finish; one-shot ones are dropped.
			List<EventDelegate> finished = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(finished);
			for (int i = 0; i < finished.Count; ++i)
			{
				EventDelegate ed = finished[i];
				if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
			}
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void AddOnFinished(EventDelegate.Callback del)
	{
		EventDelegate.Add(onFinished, del);
	}

	/// <summary>
	/// Applies the value at the factor (clamped to 0..1).
	/// </summary>
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	public void Play()
	{
		Play(true);
	}

	public void PlayForward()
	{
		Play(true);
	}

	/// <summary>
	/// This game's copy of the kit takes a flag: true starts the tween over from its beginning.
	/// </summary>
	public void PlayForward(bool bResetToBeginning)
	{
		Play(true, bResetToBeginning);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>
	/// Sets the direction and runs the tween from where it is; a disabled tween is enabled and
	/// waits its delay again.
	/// </summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
		Update();
	}

	/// <summary>
	/// As Play(forward), first going back to the beginning of that direction when the flag is
	/// true.
	/// </summary>
	public void Play(bool forward, bool bResetToBeginning)
	{
		if (bResetToBeginning)
		{
			mAmountPerDelta = Mathf.Abs(amountPerDelta);
			if (!forward) mAmountPerDelta = -mAmountPerDelta;
			ResetToBeginning();
		}
		Play(forward);
	}

	/// <summary>
	/// Goes back to the start of the current direction (from when forward, to when reversed).
	/// </summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = (amountPerDelta < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>
	/// The tween of type T on the object (added when missing), set to run once from now over
	/// duration seconds.
	/// </summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
