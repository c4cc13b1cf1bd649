// Stand-in for NGUI: the tweens src uses (TweenAlpha, TweenScale, TweenTransform).
using UnityEngine;

/// <summary>
/// Fades the UIWidget on its object, or else its UIPanel.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float value = Mathf.Lerp(from, to, factor);
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) { widget.alpha = value; return; }
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.alpha = value;
	}
}

/// <summary>
/// Scales its object's transform.
/// </summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>
/// Moves, turns and scales its object between two transforms' poses; without from, the pose
/// the object had when the tween first ran.
/// </summary>
public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	bool mHasStart;
	Vector3 mStartPos;
	Quaternion mStartRot;
	Vector3 mStartScale;

	protected override void OnUpdate(float factor)
	{
		if (to == null)
			return;
		if (from == null && !mHasStart)
		{
			mHasStart = true;
			mStartPos = transform.position;
			mStartRot = transform.rotation;
			mStartScale = transform.localScale;
		}
		Vector3 pos = from != null ? from.position : mStartPos;
		Quaternion rot = from != null ? from.rotation : mStartRot;
		Vector3 scale = from != null ? from.localScale : mStartScale;
		transform.position = Vector3.Lerp(pos, to.position, factor);
		transform.rotation = Quaternion.Slerp(rot, to.rotation, factor);
		transform.localScale = Vector3.Lerp(scale, to.localScale, factor);
	}
}
