/*
 * Clicks on the three tabs go to UI_WeaponMain.ClickedButtonKinds with the chosen kind and false.
 * The highlights do not change on the click itself; they change only when SetCurrentShowStates is
 * called.
 */
using UnityEngine;

/// <summary>
/// All / Owned / Shop tabs of the equipment screen. The chosen tab shows its highlight.
/// </summary>
public class UI_WeaponMain_ButtonKinds : MonoBehaviour
{
	/// <summary>
	/// This must be assigned before any tab is clicked, because every click calls into it without a
	/// null check.
	/// </summary>
	public UI_WeaponMain uiWeaponMain;

	public UIButton buttonAll;
	public UIButton buttonOwned;
	public UIButton buttonShop;
	public GameObject objectAllChoosed;
	public GameObject objectOwnedChoosed;
	public GameObject objectShopChoosed;

	void Start()
	{
		UIEventListener.Get(buttonAll.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonOwned.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonShop.gameObject).onClick = ButtonOnClicked;
	}

	private void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		if (button == buttonAll.gameObject)
		{
			uiWeaponMain.ClickedButtonKinds(WeaponButtonKinds.All, false);
		}
		else if (button == buttonOwned.gameObject)
		{
			uiWeaponMain.ClickedButtonKinds(WeaponButtonKinds.Owned, false);
		}
		else if (button == buttonShop.gameObject)
		{
			uiWeaponMain.ClickedButtonKinds(WeaponButtonKinds.Shop, false);
		}
	}

	/// <summary>
	/// The handler is assigned, not added, so it replaces any earlier onPress handler on the three
	/// tabs, and passing null clears them.
	/// </summary>
	public void ResetOnPressListener(UIEventListener.BoolDelegate ButtonOnPress)
	{
		UIEventListener.Get(buttonAll.gameObject).onPress = ButtonOnPress;
		UIEventListener.Get(buttonOwned.gameObject).onPress = ButtonOnPress;
		UIEventListener.Get(buttonShop.gameObject).onPress = ButtonOnPress;
	}

	/// <summary>
	/// One of the three highlights is shown for All, Owned or Shop; any other kind value hides all
	/// three.
	/// </summary>
	public void SetCurrentShowStates(WeaponButtonKinds _currentKind)
	{
		objectAllChoosed.SetActiveRecursively(_currentKind == WeaponButtonKinds.All);
		objectOwnedChoosed.SetActiveRecursively(_currentKind == WeaponButtonKinds.Owned);
		objectShopChoosed.SetActiveRecursively(_currentKind == WeaponButtonKinds.Shop);
	}

	/// <summary>
	/// Only the tabs' isEnabled changes here; the highlights and listeners stay as they are.
	/// </summary>
	public void EnableButtons()
	{
		buttonAll.isEnabled = true;
		buttonOwned.isEnabled = true;
		buttonShop.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonAll.isEnabled = false;
		buttonOwned.isEnabled = false;
		buttonShop.isEnabled = false;
	}
}
