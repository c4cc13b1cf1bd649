/*
 * Copies a swipe direction passed to OnMySwipe into InputPool's swipe fields.
 */
using UnityEngine;

public class TapTutorial : MonoBehaviour {
    private void OnMySwipe(FingerGestures.SwipeDirection dir)
    {
        InputPool.HasSwipeDirection = true;
        InputPool.SwipeDirection = dir;
    }
}
