/*
 * Shows full-screen colour overlays. ShowScreenEffect plays one fade tween and clears every
 * overlay when that tween finishes. ShowScreenColor and HideScreenColor switch a black background
 * on and off directly.
 */
using UnityEngine;

public class UI_ScreenEffect : MonoBehaviour {

    public GameObject objectBlackBackground;
    public TweenAlpha redShallowScreen;
    public TweenAlpha redDeepScreen;
    public TweenAlpha blackScreen;

    public void ShowScreenColor(ScreenColorEffect color)
    {
        // Only the black appear-and-disappear value has an effect here; other values do nothing.
        switch (color)
        {
            case ScreenColorEffect.Black_AnimationAppearAndDisappear:
                objectBlackBackground.SetActiveRecursively(true);
                break;
        }
    }

    public void HideScreenColor(ScreenColorEffect color)
    {
        switch (color)
        {
            case ScreenColorEffect.Black_AnimationAppearAndDisappear:
                objectBlackBackground.SetActiveRecursively(false);
                break;
        }
    }

    public void ShowScreenEffect(ScreenColorEffect color)
    {
        switch (color)
        {
            case ScreenColorEffect.Black_AppearQuickDisappSlow:
                OnFadeIn(blackScreen);
                break;
            case ScreenColorEffect.Red_Deep:
                OnFadeIn(redDeepScreen);
                break;
            case ScreenColorEffect.Red_Shallow:
                OnFadeIn(redShallowScreen);
                break;
            default:
                //Nothing
                break;
        }
    }

    private void OnFadeCurrent() {
        OnFadeOut();
    }
	
	private void OnFadeIn(TweenAlpha ta) {
		HideAll();
		ta.gameObject.SetActiveRecursively(true);
        ta.ResetToBeginning();
        ta.enabled = true;
		ta.PlayForward();
		// Set replaces any earlier finish callback, so the end of this fade only clears the
		// overlays.
		EventDelegate.Set(ta.onFinished, OnFadeCurrent);
	}

    private void OnFadeOut()
    {
		HideAll();
    }

    private void HideAll()
    {		
		// Deactivating the whole hierarchy and then reactivating only the root leaves each
		// overlay, the black background included, switched off.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
    }
}
