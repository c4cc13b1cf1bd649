/*
 * Turns the pooled touch positions into a swipe. Once a pressed finger has moved at least
 * MinDistance centimeters from where it started, it sets InputPool's swipe flag and direction.
 */
using UnityEngine;

public class MySwipeRecognizer : MonoBehaviour {

	public GameObject MessageTarget;
	public static float MinDistance = 0.1f;
	/// <summary>
	/// Static and set in Start, so it stays 0 until some instance has started, and until then any
	/// movement counts as a swipe.
	/// </summary>
	static private float MinDistanceToPixels;
	DistanceUnit distanceUnit = DistanceUnit.Centimeters;
	
	void Start()
	{
		if(!MessageTarget)
			MessageTarget = this.gameObject;
		
		// convert from centimeters to pixels
		MinDistanceToPixels = ToPixels(MinDistance);
		
		// compute squared distance, since we'll only use this var for comparing sqr distances
		MinDistanceToPixels *= MinDistanceToPixels;
		
	}
	
	public float ToPixels(float distance)
	{
		return distance.Convert(distanceUnit, DistanceUnit.Pixels);
	}
	
	public static void MyUpdate()
	{
		if(InputPool.FingerTouchDown)
		{
			if((InputPool.FingerTouchCurrentPos - InputPool.FingerTouchStartPos).sqrMagnitude >= MinDistanceToPixels)
            {
				InputPool.HasSwipeDirection = true;
				// Recomputed on every frame the finger stays down beyond the threshold, so the
				// direction follows the latest position.
				InputPool.SwipeDirection = FingerGestures.GetSwipeDirection(InputPool.FingerTouchCurrentPos - InputPool.FingerTouchStartPos, 1.0f);
            }
		}
	}
}
