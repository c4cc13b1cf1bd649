/*
 * A shared static store for input. It holds touch or mouse positions and down/up flags, a
 * recognized swipe direction, and pressed, released and touching flags for the avoid, shield,
 * magic and other buttons. InputPoolUpdate, MySwipeRecognizer and TapTutorial write these fields;
 * other code reads them and resets them through the Clear methods. All state is static fields with
 * no locking.
 */
using UnityEngine;

public class InputPool {
	
	public static bool FingerTouchDown = false;
	public static bool FingerTouchUp = false;
	public static Vector2 FingerTouchStartPos= Vector2.zero;
	public static Vector2 FingerTouchCurrentPos = Vector2.zero;

	/// <summary>
	/// None of the Clear methods below reset this flag.
	/// </summary>
	public static bool HasGenaricGesture = false;
	public static bool HasSwipeDirection = false;
	public static FingerGestures.SwipeDirection SwipeDirection;

	//避让按钮
	public static bool buttonAvoidLeftIsPressed = false;
	public static bool buttonAvoidLeftIsButtonUp = false;
	public static bool buttonAvoidLeftIsTouching = false;

	public static bool buttonAvoidRightIsPressed = false;
	public static bool buttonAvoidRightIsButtonUp = false;
	public static bool buttonAvoidRightIsTouching = false;

	//格挡按钮
	public static bool buttonShieldIsPressed = false;
	public static bool buttonShieldIsButtonUp = false;
	public static bool buttonShieldIsTouching = false;

	//魔法按钮
	public static bool buttonMagicIsClicked = false;

	//触击按钮
	public static bool buttonTouchFightingIsClicked = false;

	public static bool buttonMustKill = false;

	public static bool buttonFightingAgain = false;

	public static void ClearPool()
	{
		FingerTouchDown = false;
		FingerTouchUp = false;
		FingerTouchStartPos = Vector2.zero;
		FingerTouchCurrentPos = Vector2.zero;
		HasSwipeDirection = false;
		// Left is only a neutral value here; HasSwipeDirection set to false is what marks the
		// direction as absent.
		SwipeDirection = FingerGestures.SwipeDirection.Left;

		buttonAvoidLeftIsPressed = false;
		buttonAvoidLeftIsButtonUp = false;
		buttonAvoidLeftIsTouching = false;
		
		buttonAvoidRightIsPressed = false;
		buttonAvoidRightIsButtonUp = false;
		buttonAvoidRightIsTouching = false;

		buttonShieldIsPressed = false;
		buttonShieldIsButtonUp = false;
		buttonShieldIsTouching = false;

		buttonMagicIsClicked = false;

		buttonTouchFightingIsClicked = false;

		buttonMustKill = false;

        buttonFightingAgain = false;
	}

	public static void ClearShield()
	{
		buttonShieldIsPressed = false;
		buttonShieldIsButtonUp = false;
		buttonShieldIsTouching = false;
	}

	/// <summary>
	/// Saves the three shield flags, clears everything and then restores them, so a shield held
	/// down survives the reset.
	/// </summary>
	public static void ClearExceptShield()
	{
		bool _buttonShieldIsPressed = buttonShieldIsPressed;
		bool _buttonShieldIsButtonUp = buttonShieldIsButtonUp;
		bool _buttonShieldIsTouching = buttonShieldIsTouching;
		ClearPool();
        buttonShieldIsPressed = _buttonShieldIsPressed;
        buttonShieldIsButtonUp = _buttonShieldIsButtonUp;
        buttonShieldIsTouching = _buttonShieldIsTouching;
	}

    /// <summary>
    /// Like ClearExceptShield, but it also keeps a pending swipe, so a swipe recognized while the
    /// shield is held stays for the next reader.
    /// </summary>
    public static void ClearExceptShieldAndSwipe() {
        bool _buttonShieldIsPressed = buttonShieldIsPressed;
        bool _buttonShieldIsButtonUp = buttonShieldIsButtonUp;
        bool _buttonShieldIsTouching = buttonShieldIsTouching;
        bool _HasSwipeDirection = HasSwipeDirection;
        FingerGestures.SwipeDirection _SwipeDirection = SwipeDirection;
        ClearPool();
        buttonShieldIsPressed = _buttonShieldIsPressed;
        buttonShieldIsButtonUp = _buttonShieldIsButtonUp;
        buttonShieldIsTouching = _buttonShieldIsTouching;
        HasSwipeDirection = _HasSwipeDirection;
        SwipeDirection = _SwipeDirection;
    }
}
