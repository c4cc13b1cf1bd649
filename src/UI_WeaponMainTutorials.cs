/*
 * Overlay for the weapon screen's tutorials: two staged popups (click gem bags, equip gems) and a
 * finger pointing at the dress/buy button. UI_WeaponMain switches these on. Update dismisses the
 * finger on any Escape, touch or click, and the equip-gems popup on Escape, a touch ending or a
 * click.
 */
using UnityEngine;

public class UI_WeaponMainTutorials : MonoBehaviour
{
	
	public TweenAlpha tween1ClickGemBags;
	public TweenAlpha tween2EquipGems;
	public GameObject objectFingerClickBuy;
	public GameObject openedGemBagFinger;
	public GameObject openedNotGemBagFinger;
	private WeaponMainTutorialsState currentState;

	private void Update()
	{
		if (objectFingerClickBuy.active)
		{
			// Any touch in any phase dismisses the finger; the popup below waits for the first
			// touch to end.
			if (Input.GetKeyDown(KeyCode.Escape) || Input.touchCount > 0 || Input.GetMouseButtonDown(0))
			{
				this.TurnOffFingerClickeBuy();
			}
		}
		if (this.tween2EquipGems.gameObject.active)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || (Input.touchCount > 0&&Input.GetTouch(0).phase==TouchPhase.Ended) || Input.GetMouseButtonDown(0))
			{
				this.SetCurrentTutorialsState(WeaponMainTutorialsState.Null);
			}
		}
	}
	public bool IsShowingTutorila()
	{
		return (this.gameObject.active);
	}

	/// <summary>
	/// Advances by the enum's numeric order. Reaching Over only records the state, because the
	/// switch below has no case for it.
	/// </summary>
	public void SetNextStage()
	{
		if (this.currentState == WeaponMainTutorialsState.Over)
		{
			//over
			return;
		}
		SetCurrentTutorialsState((WeaponMainTutorialsState)((int)currentState+1));
	}

	/// <summary>
	/// Each popup state first deactivates the whole hierarchy, then reactivates just the root and
	/// one popup, and restarts its tween from the start.
	/// </summary>
	public void SetCurrentTutorialsState(WeaponMainTutorialsState state)
	{
		currentState = state;

		switch (state)
		{
			case WeaponMainTutorialsState.Null:
				this.gameObject.SetActiveRecursively(false);
				break;

			case WeaponMainTutorialsState.ClickGemBags:
				this.gameObject.SetActiveRecursively(false);
				this.gameObject.active = true;
				this.tween1ClickGemBags.gameObject.SetActiveRecursively(true);
				this.tween1ClickGemBags.enabled = true;
				this.tween1ClickGemBags.PlayForward();
				this.tween1ClickGemBags.ResetToBeginning();
				break;

			case WeaponMainTutorialsState.EquipGems:
				this.gameObject.SetActiveRecursively(false);
				this.gameObject.active = true;
				this.tween2EquipGems.gameObject.SetActiveRecursively(true);
				this.tween2EquipGems.enabled = true;
				this.tween2EquipGems.PlayForward();
				this.tween2EquipGems.ResetToBeginning();
				break;
		}
	}


	/// <summary>
	/// Activates the root without hiding the popups and shows one of the two finger variants,
	/// depending on whether the gem bag is open.
	/// </summary>
	public void TurnOnFingerClickedDressOrBuy(bool opendGemBag)
	{
		this.gameObject.active = true;
		this.objectFingerClickBuy.SetActiveRecursively(true);
		if (opendGemBag)
		{
			this.openedGemBagFinger.SetActiveRecursively(true);
			this.openedNotGemBagFinger.SetActiveRecursively(false);
		}
		else
		{
			this.openedGemBagFinger.SetActiveRecursively(false);
			this.openedNotGemBagFinger.SetActiveRecursively(true);
		}
	}

	public void TurnOffFingerClickeBuy()
	{
		this.gameObject.active = false;
		this.objectFingerClickBuy.SetActiveRecursively(false);
	}

}
