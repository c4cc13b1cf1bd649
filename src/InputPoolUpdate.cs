/*
 * Copies raw Unity input into InputPool each time it runs, unless input is turned off. The first
 * touch's phase sets FingerTouchDown or FingerTouchUp and the start position, and the left mouse
 * button is copied onto the same fields.
 */
using UnityEngine;

public class InputPoolUpdate {
	
	public static bool enableInput = true;
	public static void SetInputEnable(bool enable)
	{
		enableInput = enable;
	}
	
	public static void MyUpdate() 
	{
		// While turned off, InputPool keeps whatever values it last held.
		if(!enableInput)
			return;
		
		if(Input.touchCount > 0)
		{
			InputPool.FingerTouchCurrentPos = Input.GetTouch(0).position;
			switch(Input.GetTouch(0).phase)
			{
			case TouchPhase.Began:
				InputPool.FingerTouchDown = true;
				InputPool.FingerTouchUp = false;
				InputPool.FingerTouchStartPos = Input.GetTouch(0).position;
				break;
			case TouchPhase.Moved:
			case TouchPhase.Stationary:
				break;
			case TouchPhase.Ended:
			// Canceled is handled like Ended, so an interrupted touch still sets the release flag.
			case TouchPhase.Canceled:
				InputPool.FingerTouchUp = true;
				break;
			default:
				break;
			}
		}

		// The mouse checks run after the touch block, so on a frame with both, the mouse values
		// win for the fields they set.
		if(Input.GetMouseButtonDown(0))
		{
			InputPool.FingerTouchDown = true;
			InputPool.FingerTouchUp = false;
			InputPool.FingerTouchStartPos = Input.mousePosition;
			InputPool.FingerTouchCurrentPos = InputPool.FingerTouchStartPos;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			InputPool.FingerTouchCurrentPos = Input.mousePosition;
			InputPool.FingerTouchUp = true;
		}
		else if(Input.GetMouseButton(0)){
			InputPool.FingerTouchCurrentPos = Input.mousePosition;
		}
	}
}
