/*
 * Plays a timed hint that tweens in, stays for ShowTime seconds, then plays out and deactivates
 * itself. Show starts the FlexibleRealTimeRegulator countdown, and Update polls it each frame.
 * When the countdown ends the regulator is stopped and the tweens reverse; InFinsihed deactivates
 * the object once an out-play finishes.
 */
using UnityEngine;

public class UI_Fighting_HintsShowAndClose : MonoBehaviour {

    public UILabel label;
    public TweenAlpha tweenAlpha;
    public TweenTransform tweenTransform;


    private FlexibleRealTimeRegulator realTimeRegulator = new FlexibleRealTimeRegulator();
    public float ShowTime = 1.0f;

    private bool enableFinishFunc = true;

    void Awake()
    {
        // Either tween may be missing; each one present calls InFinsihed when it ends, forward or
        // reverse.
        if (tweenAlpha != null) EventDelegate.Add(tweenAlpha.onFinished, InFinsihed);
        if (tweenTransform != null) EventDelegate.Add(tweenTransform.onFinished, InFinsihed);
    }

    void Update()
    {
        if (realTimeRegulator.IsTimeEnd())
        {
            realTimeRegulator.DisableRegulator();
            PlayOutAnimation();
        }
    }

    public void SetHintsActive(bool active)
    {
        if (active)
        {
            // Stopping the regulator here keeps the hint on screen with no timeout until it is
            // turned off.
            realTimeRegulator.DisableRegulator();
            gameObject.SetActiveRecursively(true);
            PlayInAnimation();
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
    }

    public void SetString(string str)
    {
        label.text = str;
    }
	
	public void Show(UI_Fighting_HintsCtrl uiParent)
    {
        gameObject.SetActiveRecursively(true);   
        realTimeRegulator.ResetPeriodTime(ShowTime);
        PlayInAnimation();
	}       

    public void PlayInAnimation()
    {
        enableFinishFunc = true;
        if (tweenTransform != null)
        {
            tweenTransform.enabled = true;
            tweenTransform.PlayForward();
            tweenTransform.ResetToBeginning();
        }

        if (tweenAlpha != null)
        {
            tweenAlpha.enabled = true;
            tweenAlpha.PlayForward();
            tweenAlpha.ResetToBeginning();
        }
    }

    /// <summary>
    /// After the in-play nothing happens; after the out-play the hint hides itself.
    /// </summary>
    public void InFinsihed()
    {
        if (enableFinishFunc)
        {
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
    }

    public void PlayOutAnimation()
    {
        enableFinishFunc = false;
        if (tweenTransform != null)
        {
            tweenTransform.enabled = true;
            tweenTransform.PlayReverse();
        }

        if (tweenAlpha != null)
        {
            tweenAlpha.enabled = true;
            tweenAlpha.PlayReverse();
        }
    }
}
