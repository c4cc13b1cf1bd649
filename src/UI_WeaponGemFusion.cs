using UnityEngine;

/// <summary>
/// Gem fusion panel of the equipment screen. It switches between the fusion button, the single
/// fusion view (three drop slots) and the list of fusing slots.
/// </summary>
public class UI_WeaponGemFusion : MonoBehaviour
{
	[HideInInspector]
	public UI_WeaponMain uiWeaponMain;
	public UI_WeaponGemFusionSingle uiFunsionSingle;
	public UI_WeaponGemFusionFusingList uiFusingList;
	public UIButton buttonFusion;

	void Start()
	{
		UIEventListener.Get(buttonFusion.gameObject).onClick = ButtonOnClicked;
	}

	/// <summary>
	/// Loads the saved fusing slots before any slot view uses them: the views read these arrays
	/// without reading, and their saves write all three slots back.
	/// </summary>
	public void Show(UI_WeaponMain _uiWeaponMain)
	{
		uiWeaponMain = _uiWeaponMain;
		GameDataSave.ReadGemFusingIsUnlock();
		GameDataSave.ReadGemIsFusing();
		GameDataSave.ReadGemFusingID();
		GameDataSave.ReadGemFusingStartTime();

		uiFunsionSingle.gameObject.SetActiveRecursively(false);
		uiFusingList.gameObject.SetActiveRecursively(false);
		SetCurrentShow(weaponGemFusionShow.FusionButton, null);
	}

	private void ButtonOnClicked(GameObject button)
	{
		if (button == buttonFusion.gameObject)
		{
			AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
			uiWeaponMain.GemFusionClicked();
			SetCurrentShow(IsAnyGemFusing() ? weaponGemFusionShow.FusionFusing : weaponGemFusionShow.singleFusion, 0);
		}
	}

	private bool IsAnyGemFusing()
	{
		for (int i = 0; i < GameDataSave.GemIsFusing.Length; i++)
		{
			if (GameDataSave.GemIsFusing[i])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// index is the fusing slot a single fusion is for; the other views take null.
	/// </summary>
	public void SetCurrentShow(weaponGemFusionShow show, int? index)
	{
		switch (show)
		{
			case weaponGemFusionShow.FusionButton:
				uiFunsionSingle.Hide();
				uiFusingList.Hide();
				buttonFusion.gameObject.SetActiveRecursively(true);
				break;
			case weaponGemFusionShow.singleFusion:
				buttonFusion.gameObject.SetActiveRecursively(false);
				uiFusingList.Hide();
				uiFunsionSingle.Show(uiWeaponMain.uiWeaponInfo.uiWeaponGenBag, this, index ?? 0);
				break;
			case weaponGemFusionShow.FusionFusing:
				buttonFusion.gameObject.SetActiveRecursively(false);
				uiFunsionSingle.Hide();
				uiFusingList.Show(this);
				break;
		}
	}

	/// <summary>
	/// True when the gem was let go over an empty slot of the open single fusion view; index is
	/// then that slot.
	/// </summary>
	public bool DropGemSuccess(GameObject surface, ref int index)
	{
		if (!uiFunsionSingle.gameObject.active)
		{
			return false;
		}
		for (int i = 0; i < uiFunsionSingle.uiGemItems.Length; i++)
		{
			if (surface == uiFunsionSingle.uiGemItems[i].spriteBack.gameObject && !uiFunsionSingle.uiGemItems[i].hasEquipedGem)
			{
				index = i;
				return true;
			}
		}
		return false;
	}

	public void EquipedGem(int index, int gemID)
	{
		uiFunsionSingle.uiGemItems[index].EquippedGem(gemID);
	}

	public void GemFusionClosedClicked()
	{
		uiWeaponMain.GemFusionClosedClicked();
	}

	public bool IsShowingGemFusionWindow()
	{
		return uiFunsionSingle.gameObject.active || uiFusingList.gameObject.active;
	}

	/// <summary>
	/// Puts the gems of the fusion slots back into the bag. With the bag full they stay in their
	/// (saved) slots.
	/// </summary>
	public void RecyclingAllGem()
	{
		for (int i = 0; i < uiFunsionSingle.uiGemItems.Length; i++)
		{
			UI_WeaponGemFusionSingleItem item = uiFunsionSingle.uiGemItems[i];
			if (item.hasEquipedGem && !AssistCal.IsGemBagsFull())
			{
				AssistCal.SetAndSaveWeaponOwneds(GemInfoLoad.GetGemInfo(item.gemID), item.gemID);
				item.RecyclingGem();
			}
		}
	}

	public void EnableButtons()
	{
		buttonFusion.isEnabled = true;
		uiFunsionSingle.EnableButtons();
		uiFusingList.EnableButtons();
	}

	public void DisableButtons()
	{
		buttonFusion.isEnabled = false;
		uiFunsionSingle.DisableButtons();
		uiFusingList.DisableButtons();
	}
}
