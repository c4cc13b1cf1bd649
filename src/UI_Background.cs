/*
 * Fades a full background panel in and out with one TweenAlpha, placing its camera at depth 2 in
 * front or 0 behind. The isDisappear flag set by the play methods tells FinishDisappear, which
 * runs when the tween ends, whether to deactivate the object or leave it shown.
 */
using UnityEngine;

public class UI_Background : MonoBehaviour
{
    public TweenAlpha tweenAlpha;
    public UIPanel uiSprite;
    public Camera renderCamera;
    private bool isFront;
    private bool isDisappear = true;
    /// <summary>
    /// Registered in Awake so that every tween completion routes through FinishDisappear.
    /// </summary>
    void Awake() { EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear); }
    public void ShowBackground(bool enable, bool isFront)
    {
        uiSprite.alpha = 1;
        gameObject.SetActiveRecursively(enable);
        if (isFront)
        {
            renderCamera.depth = 2;
        }
        else
        {
            renderCamera.depth = 0;
        }
    }
    public bool IsShowing()
    {
        // Counts as showing only while the object is active and its alpha is above 0.1, so a
        // nearly finished fade-out reads as hidden.
        return gameObject.active && uiSprite.alpha > 0.1f;
    }
    public void PlayDisappearAni()
    {
        isDisappear = true;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayForward();
        tweenAlpha.ResetToBeginning();
    }
    public void PlayAppearAni(bool _isFront)
    {
        isFront = _isFront;
        if (isFront)
        {
            renderCamera.depth = 2;
        }
        else
        {
            renderCamera.depth = 0;
        }
        isDisappear = false;
        gameObject.SetActiveRecursively(true);
        tweenAlpha.enabled = true;
        tweenAlpha.PlayReverse();
        tweenAlpha.ResetToBeginning();
    }
    public void FinishDisappear()
    {
        if (isDisappear)
        {
            tweenAlpha.enabled = false;
            ShowBackground(false, isFront);
        }
        else
        {
            tweenAlpha.enabled = false;
            ShowBackground(true, isFront);
        }
    }
}
