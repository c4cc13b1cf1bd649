using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// AnimationOrTween direction determines whether the animation or tween plays forward, backward, or is toggled.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The explicit values carry the sign of playback, so keep Reverse negative and Forward
		/// positive. Toggle is 0 and carries no direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do with the animation or tween if the animation or tween component is disabled prior to chaning direction.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// What to do with the animation or tween after it finishes changing direction.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These values share the signs of Direction: -1 goes with Reverse and 1 with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
	
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	};
}
