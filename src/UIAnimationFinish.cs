/*
 * Passes an animation-finished call on to the assigned background's FinishDisappear.
 */
using UnityEngine;

public class UIAnimationFinish : MonoBehaviour 
{
	public UI_Background uiBackground;
	public void AnmationFinished()
	{
		uiBackground.FinishDisappear();
	}
	
}
