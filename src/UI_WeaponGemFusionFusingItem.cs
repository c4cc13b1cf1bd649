using UnityEngine;

/// <summary>
/// One fusing slot in the list. It shows exactly one of its three views: locked, unlocked and
/// empty, or fusing.
/// </summary>
public class UI_WeaponGemFusionFusingItem : MonoBehaviour
{
	[HideInInspector]
	public UI_WeaponGemFusionFusingList uiList;
	public UI_WeaponGemFusionFusingLocked uiLocked;
	public UI_WeaponGemFusionFusingUnLockUnfusing uiUnfusing;
	public UI_WeaponGemFusionFusingUnLock uiFusing;
	private int index;

	public void Show(int _index, UI_WeaponGemFusionFusingList _uiList)
	{
		index = _index;
		uiList = _uiList;
		UpdateState();
	}

	/// <summary>
	/// Reads the slot's state from GameDataSave.GemFusingIsUnlock and GemIsFusing.
	/// </summary>
	public void UpdateState()
	{
		uiLocked.gameObject.SetActiveRecursively(false);
		uiUnfusing.gameObject.SetActiveRecursively(false);
		uiFusing.gameObject.SetActiveRecursively(false);
		if (!GameDataSave.GemFusingIsUnlock[index])
		{
			uiLocked.gameObject.SetActiveRecursively(true);
			uiLocked.Show(index, this);
		}
		else if (!GameDataSave.GemIsFusing[index])
		{
			uiUnfusing.gameObject.SetActiveRecursively(true);
			uiUnfusing.Show(this, index);
		}
		else
		{
			// The fusing view activates itself.
			uiFusing.Show(index, this);
		}
	}

	public void EnableButtons()
	{
		uiLocked.EnableButtons();
		uiUnfusing.EnableButtons();
		uiFusing.EnableButtons();
	}

	public void DisableButtons()
	{
		uiLocked.DisableButtons();
		uiUnfusing.DisableButtons();
		uiFusing.DisableButtons();
	}
}
