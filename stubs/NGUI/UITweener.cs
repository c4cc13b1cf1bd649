// Stand-in for NGUI: UITweener, the base of the tweens, advancing with the frame loop.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// Runs once from 0 to 1 (forward) or from 1 to 0 (reverse) over duration seconds of real time
/// (going on while the game is paused), while enabled. At the end it disables itself, then runs
/// onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	Direction mDirection = Direction.Forward;

	protected void Update()
	{
		float sign = mDirection == Direction.Reverse ? -1f : 1f;
		mFactor = Mathf.Clamp01(mFactor + sign * Time.unscaledDeltaTime / duration);
		OnUpdate(mFactor);

		if ((sign > 0f && mFactor >= 1f) || (sign < 0f && mFactor <= 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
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

	/// <summary>Back to the start of the current direction.</summary>
	public void ResetToBeginning()
	{
		mFactor = mDirection == Direction.Reverse ? 1f : 0f;
		OnUpdate(mFactor);
	}

	/// <summary>Applies the value at factor (0 = from, 1 = to).</summary>
	protected abstract void OnUpdate(float factor);
}
