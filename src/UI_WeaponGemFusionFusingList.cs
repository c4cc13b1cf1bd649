/*
 * Shows the list of gem fusion slots that are fusing, with a fade tween. Show activates the panel,
 * fades it in and hands each item its array index and this list; Hide fades it out. The shared
 * enableFinishFunc flag tells the one tween-finished callback which fade ended: after a fade-in it
 * enables the item buttons, after a fade-out it deactivates the panel.
 */
using UnityEngine;

public class UI_WeaponGemFusionFusingList : MonoBehaviour {

    [HideInInspector]
    public UI_WeaponGemFusion uiGemFusion;
	public UI_WeaponGemFusionFusingItem[] uiGemFusionItems;

    public UIButton buttonBack;

    public TweenAlpha tweenAlpha;
    private bool enableFinishFunc = false;


	// Use this for initialization
	void Start () {
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
        // Registered once in Start; InFinished runs for both forward and reverse plays, and
        // enableFinishFunc tells them apart.
        EventDelegate.Add(tweenAlpha.onFinished, InFinished);
	}

	public void Show(UI_WeaponGemFusion _uiGemFusion) {
		// Only an inactive panel is activated and faded in; calling Show while visible just
		// refreshes the items.
		if(!gameObject.active) {
			gameObject.SetActiveRecursively(true);
			PlayInAnimation();
		}
        uiGemFusion = _uiGemFusion;
		for(int i = 0; i < uiGemFusionItems.Length; ++i) {
			uiGemFusionItems[i].Show(i, this);
		}
	}

    public void EnableButtons() {
        for(int i = 0; i < uiGemFusionItems.Length; ++i) {
			uiGemFusionItems[i].EnableButtons();
        }
    }

    public void DisableButtons() {
        for(int i = 0; i < uiGemFusionItems.Length; ++i) {
			uiGemFusionItems[i].DisableButtons();
        }
    }

    private void ButtonOnClicked(GameObject button) {
        if(button == buttonBack.gameObject) {
            uiGemFusion.uiWeaponMain.GemFusionClosedClicked();
        } 
    }

    // Hide UI
    public void Hide() {
        if(gameObject.active) {
            PlayOutAnimation();
		}
    }

    // Animatio!
	private void PlayInAnimation() {
        enableFinishFunc = true;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayForward();
        tweenAlpha.ResetToBeginning();	
	}

	/// Animation callback function
    public void InFinished() {
        if(enableFinishFunc) {
            EnableButtons();
        } else {
            gameObject.SetActiveRecursively(false);
        }
    }

	private void PlayOutAnimation() {
        enableFinishFunc = false;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayReverse();
	 }
}
