using UnityEngine;

/// <summary>
/// Scale pulse on a gem bag cell that has just received a gem. When the pulse ends, the cell is
/// recovered to its start scale.
/// </summary>
public class UI_TweenScaleRecover : MonoBehaviour
{
	public TweenScale tweenScale;

	void Awake()
	{
		EventDelegate.Add(tweenScale.onFinished, SetInitState);
	}

	/// <summary>
	/// Stops the pulse and puts the cell back at the tween's start scale.
	/// </summary>
	public void SetInitState()
	{
		tweenScale.enabled = false;
		tweenScale.transform.localScale = tweenScale.from;
	}

	public void PlayGemsEffect()
	{
		tweenScale.enabled = true;
		tweenScale.ResetToBeginning();
		tweenScale.PlayForward();
	}
}
