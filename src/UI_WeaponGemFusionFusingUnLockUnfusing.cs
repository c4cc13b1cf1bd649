/*
 * One slot button that, when clicked, asks the gem fusion window to switch to the single-fusion
 * view for the slot index given by Show.
 */
using UnityEngine;

public class UI_WeaponGemFusionFusingUnLockUnfusing : MonoBehaviour {

    [HideInInspector]
    public UI_WeaponGemFusionFusingItem uiItem;
    public int index;
    public UIButton buttonFusing;
    

	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonFusing.gameObject).onClick = ButtonOnClicked;
	}

    /// <summary>
    /// Must run before any click, since ButtonOnClicked reaches the fusion window through uiItem.
    /// </summary>
    public void Show(UI_WeaponGemFusionFusingItem _uiItem, int _index) {
        index = _index;
        uiItem = _uiItem;
    }

    private void ButtonOnClicked(GameObject button) {
        if(button == buttonFusing.gameObject) {
            uiItem.uiList.uiGemFusion.SetCurrentShow(weaponGemFusionShow.singleFusion, index);
        }
    }

    public void EnableButtons() {
		buttonFusing.isEnabled = true;
	}

	public void DisableButtons() {
		buttonFusing.isEnabled =  false;
	}
}
