/*
 * Holds the two bundle tab buttons, enabling or disabling both together and choosing which one is
 * visible for the current kind; for Bundles the first is hidden and the second shown.
 */
using UnityEngine;

public class UI_SevenDayAndLimitedBuy_ButtonKinds : MonoBehaviour {
	public UI_SevenDayAndLimitedBuy uiSevenDayAndLimitedBuy;

	public UIButton buttonBundles1;
	public UIButton buttonBundles2;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonBundles1.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBundles2.gameObject).onClick = ButtonOnClicked;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void ButtonOnClicked(GameObject button)
	{
	}

	public void EnableButtons()
	{
		buttonBundles1.isEnabled = true;
		buttonBundles2.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonBundles1.isEnabled = false;
		buttonBundles2.isEnabled = false;
	}

	public void SetCurrentShowStates( SevenDayButtonKinds _currentKind )
	{
		// Kinds other than Bundles leave both buttons' visibility unchanged.
		switch ( _currentKind ) {
		case SevenDayButtonKinds.Bundles:
			buttonBundles1.gameObject.SetActiveRecursively(false);
			buttonBundles2.gameObject.SetActiveRecursively(true);
			break;
		}
	}
}
