// Stand-in for NGUI: UITweener, the base of the tweens, advancing with the frame loop.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Runs once from 0 to 1 (forward) or from 1 to 0 (reverse) over duration seconds of real time
/// (going on while the game is paused), after delay, while enabled. At the end it disables itself,
/// then runs onFinished and sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	[HideInInspector] public GameObject eventReceiver;
	[HideInInspector] public string callWhenFinished;

	float mFactor;
	float mDelayLeft = -1f;
	Direction mDirection = Direction.Forward;

	protected void Update()
	{
		float step = Time.unscaledDeltaTime;
		if (mDelayLeft < 0f)
			mDelayLeft = delay;
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= step;
			if (mDelayLeft > 0f)
				return;
			step = -mDelayLeft;
			mDelayLeft = 0f;
		}

		float sign = mDirection == Direction.Reverse ? -1f : 1f;
		mFactor = Mathf.Clamp01(mFactor + sign * step / duration);
		OnUpdate(mFactor);

		if ((sign > 0f && mFactor >= 1f) || (sign < 0f && mFactor <= 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void Play(bool forward)
	{
		mDirection = forward ? Direction.Forward : Direction.Reverse;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>Back to the start of the current direction, with the delay to wait again.</summary>
	public void ResetToBeginning()
	{
		mDelayLeft = -1f;
		mFactor = mDirection == Direction.Reverse ? 1f : 0f;
		OnUpdate(mFactor);
	}

	/// <summary>Applies the value at factor (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float factor);
}
