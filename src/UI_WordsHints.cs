/*
 * Shows a text hint that plays in, stays for a set time and plays out. PlayDisappearAni sets the
 * text, plays the in-tween and starts the FlexibleRealTimeRegulator. Update plays the out-tween
 * when the regulator ends, and InFinsihed deactivates the object after the reverse play.
 */
using System;
using UnityEngine;

public class UI_WordsHints : MonoBehaviour {

    public TweenTransform tweenTransform;
    public UILabel uiLabel;

    //控制系统
    private float ShowTime;
    private FlexibleRealTimeRegulator realTimeRegulator = new FlexibleRealTimeRegulator();
    
    //动画系统
    private bool enableFinishFunc = true;

    void Awake() { EventDelegate.Add(tweenTransform.onFinished, InFinsihed); }

    void Update()
    {
        if (realTimeRegulator.IsTimeEnd())
        {
            PlayOutAnimation();
            realTimeRegulator.DisableRegulator();
        }
    }

    public void PlayDisappearAni(String str)
    {
        // The default display time is 2.5 seconds.
        PlayDisappearAni(str, 2.5f);
    }

    public void PlayDisappearAni(String str,float _ShowTime)
    {
        gameObject.SetActiveRecursively(true);

        //初始化文字
        uiLabel.text = str;

        //初始化时间控制
        ShowTime = _ShowTime;

        PlayInAnimation();

        realTimeRegulator.ResetPeriodTime(ShowTime);
    }

    /// <summary>
    /// Deactivates at once, skipping the out-tween.
    /// </summary>
    public void FinishDisappear()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void PlayInAnimation()
    {
        enableFinishFunc = true;
        tweenTransform.enabled = true;
        tweenTransform.PlayForward();
        tweenTransform.ResetToBeginning();
    }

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
        tweenTransform.enabled = true;
        tweenTransform.PlayReverse();
    }
}
