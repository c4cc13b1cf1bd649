/*
 * Shows one of two swipe hints during a fight: an arrow rotated toward a swipe direction, or a
 * middle circle whose front sprite fills over ParamLoader.OutburstWaitTime. Show sets the current
 * state and which child is visible; Update then refills the circle every frame while the circle
 * state holds.
 */
using UnityEngine;

public class UI_FightingTuCi : MonoBehaviour {
    public GameObject MiddleCircle;
    public GameObject Arrow;
    
    /// <summary>
    /// Set by Show; Update only acts while it is ShowMiddleCircle.
    /// </summary>
    private ShowFightingTuCi currentState;
    
    FlexibleTimeRegulator timeRegulator = new FlexibleTimeRegulator();    
    
    public UISprite spriteFront;

    // Update is called once per frame
    void Update () {
        switch(currentState) {
        case ShowFightingTuCi.Null:
            
            break;
        case ShowFightingTuCi.ShowMiddleCircle:
            // Elapsed time over the wait time gives the fill fraction: 1.5 seconds of a 3 second
            // wait gives 0.5. This code does not clamp the result.
            spriteFront.fillAmount = timeRegulator.GetDuaringTime()/ParamLoader.OutburstWaitTime;
            break;
        }
    }
    
    public void Show(ShowFightingTuCi showWhich, FingerGestures.SwipeDirection dir) {
        currentState = showWhich;
        
        switch(showWhich) {
        case ShowFightingTuCi.ShowArrow:
            Vector3 tmpRotate = Vector3.zero;
            // Angles run counter-clockwise from Right in 45 degree steps, so UpperLeftDiagonal is
            // 135; a direction not listed leaves the arrow at zero rotation.
            switch(dir) {
            case FingerGestures.SwipeDirection.Left:
                tmpRotate = new Vector3(0f, 0f, 180f);
                break;
            case FingerGestures.SwipeDirection.Right:
                tmpRotate = new Vector3(0f, 0f, 0f);
                break;
            case FingerGestures.SwipeDirection.Up:
                tmpRotate = new Vector3(0f, 0f, 90f);
                break;
            case FingerGestures.SwipeDirection.Down:
                tmpRotate = new Vector3(0f, 0f, 270f);
                break;
            case FingerGestures.SwipeDirection.LowerLeftDiagonal:
                tmpRotate = new Vector3(0f, 0f, 225f);
                break;
            case FingerGestures.SwipeDirection.UpperLeftDiagonal:
                tmpRotate = new Vector3(0f, 0f, 135f);
                break;
            case FingerGestures.SwipeDirection.LowerRightDiagonal:
                tmpRotate = new Vector3(0f, 0f, 315f);
                break;
            case FingerGestures.SwipeDirection.UpperRightDiagonal:
                tmpRotate = new Vector3(0f, 0f, 45f);
                break;
            }
            gameObject.active = true;
            Arrow.SetActiveRecursively(true);
            Arrow.transform.eulerAngles = tmpRotate;
            MiddleCircle.SetActiveRecursively(false);
            break;
        case ShowFightingTuCi.ShowMiddleCircle:
            gameObject.active = true;
            Arrow.SetActiveRecursively(false);
            MiddleCircle.SetActiveRecursively(true);
            // Restarts the timer with the wait period that Update's fill is measured against.
            timeRegulator.ResetPeriodTime(ParamLoader.OutburstWaitTime);
            break;
        case ShowFightingTuCi.Hide:
            // currentState still becomes Hide, so Update does nothing until Show picks another
            // state.
            gameObject.SetActiveRecursively(false);
            break;
        }
    }
}
