/*
 * Lets a gem that is already equipped on a weapon be dragged to the gem bag or to an empty fusion
 * slot. The pointer is tracked over bag items and fusion slots, and the target under it is
 * highlighted. On release the item snaps back and the highlights are cleared. Depending on
 * AssistCal.GetTalentUnEquipedGems, the move then runs at once or is passed as a callback to a
 * confirmation prompt.
 */
using UnityEngine;


[AddComponentMenu("NGUI/Examples/Drag and Drop Item (My Weapon Equiped)")]
public class MyWeaponGemEquipedDragDropItem : UIDragDropItem
{
	
	public UI_WeaponInfoGemBag uiGemBag;	
	public UI_WeaponInfoGemFusionItem uiGemEquipedItem;
	public UI_WeaponGemFusion uiGemFusion;

	UI_WeaponGemFusionSingleItem HitObjectFusionSingleitem;
	UI_WeaponInfoGemLineItem HitObjectGemBagsItem;
	Vector3 startLocalPosition = new Vector3(64.30531f, -49.00769f, 0f);
	/// <summary>
	/// This is a field rather than a local because EquipedToFusion may run later from the
	/// confirmation callback. It must still see the slot index that DropGemSuccess wrote here.
	/// </summary>
	int index = 0;
	protected override void OnDragDropStart()
	{
		// This overwrites the initial value, so the snap-back always returns to where this drag
		// began.
		startLocalPosition = transform.localPosition;
		uiGemEquipedItem.SetButtonDrag (true);
		HitObjectGemBagsItem = null;
		HitObjectFusionSingleitem = null;
		base.OnDragDropStart();
	}
	
	protected override void OnDragDropMove(Vector3 delta)
	{
		CheckHitGemFusion ();
		CheckHitGemBags ();
		base.OnDragDropMove(delta);
	}
	
	protected override void OnDragDropRelease(GameObject surface)
	{
		//非法区域
		transform.localPosition = startLocalPosition;
		uiGemEquipedItem.SetButtonDrag (false);
		if (HitObjectFusionSingleitem != null) {
			HitObjectFusionSingleitem.SetButtonUnHover ();
		}
		if (HitObjectGemBagsItem != null) {
			HitObjectGemBagsItem.SetButtonUnHover();
		}
		
		// The bag is checked before the fusion slots. A drop on neither leaves the gem equipped.
		if (uiGemBag.DropGemSuccess (surface)) {		
			// When this returns true the gem moves without asking. Otherwise the same method is
			// passed to ShowConfirmToUnequipedGem to run after confirmation.
			if(AssistCal.GetTalentUnEquipedGems())
			{
				EquipedToGemBags();
			}
			else
			{
				uiGemEquipedItem.ShowConfirmToUnequipedGem(EquipedToGemBags);
			}
		}
		else if (uiGemFusion.DropGemSuccess (surface, ref index)) {
			if(AssistCal.GetTalentUnEquipedGems())
			{
				EquipedToFusion();
			}
			else
			{
				uiGemEquipedItem.ShowConfirmToUnequipedGem(EquipedToFusion);
			}
		}
		
		base.OnDragDropRelease(surface);
	}

	public void EquipedToGemBags()
	{
		// The gem's info and gemID go to SetAndSaveWeaponOwneds before RecyclingGem runs, and the
		// bag is refreshed only after both.
		AssistCal.SetAndSaveWeaponOwneds(GemInfoLoad.GetGemInfo(uiGemEquipedItem.gemID), uiGemEquipedItem.gemID);		
		uiGemEquipedItem.RecyclingGem();
		uiGemBag.UpdateGemBags();
	}

	public void EquipedToFusion()
	{
		// Uses the index stored at release, which may be read well after the drag has ended.
		uiGemFusion.EquipedGem(index, uiGemEquipedItem.gemID);
		uiGemEquipedItem.RecyclingGem();
	}
	
	void CheckHitGemFusion()
	{
		if (UICamera.hoveredObject != null) {
			// The scan is skipped while the pointer stays on the highlighted slot. Otherwise only
			// fusion slots without a gem qualify.
			if ( HitObjectFusionSingleitem == null ||  HitObjectFusionSingleitem.spriteBack.gameObject != UICamera.hoveredObject ) {				
				bool isFind = false;
				for(int i = 0; i < uiGemFusion.uiFunsionSingle.uiGemItems.Length; i ++)
				{
					if(UICamera.hoveredObject == uiGemFusion.uiFunsionSingle.uiGemItems[i].spriteBack.gameObject && uiGemFusion.uiFunsionSingle.uiGemItems[i].hasEquipedGem == false)
					{
						uiGemFusion.uiFunsionSingle.uiGemItems[i].SetButtonHover();
						if(HitObjectFusionSingleitem != null)
							HitObjectFusionSingleitem.SetButtonUnHover();
						HitObjectFusionSingleitem = uiGemFusion.uiFunsionSingle.uiGemItems[i];
						
						isFind = true;
						break;
					}					
				}
				if(isFind == false)
				{
					if(HitObjectFusionSingleitem != null)
					{
						HitObjectFusionSingleitem.SetButtonUnHover();
						HitObjectFusionSingleitem = null;
					}
				}
			}			
		} 
		else {
			if(HitObjectFusionSingleitem != null)
			{
				HitObjectFusionSingleitem.SetButtonUnHover();
				HitObjectFusionSingleitem = null;
			}
		}
	}
	
	void CheckHitGemBags()
	{
		if(UICamera.hoveredObject != null)
		{
			// The rescan is skipped while the pointer stays on the highlighted bag item's back or
			// front sprite.
			if(HitObjectGemBagsItem == null || 
			   (HitObjectGemBagsItem.spriteBack.gameObject != UICamera.hoveredObject && HitObjectGemBagsItem.spriteFront.gameObject != UICamera.hoveredObject))
			{				
				bool isFind = false;
				for(int i = 0; i < uiGemBag.uiGemLines.Length; i ++)
				{
					// Items in locked lines are never hit. The break exits only the inner loop, so
					// later lines are still checked.
					if(uiGemBag.uiGemLines[i].isUnLocked == false)
						continue;
					for(int j = 0; j < uiGemBag.uiGemLines[i].uiWeaponGemItems.Length; j ++)
					{				
						if( UICamera.hoveredObject == uiGemBag.uiGemLines[i].uiWeaponGemItems[j].buttonBack.gameObject ||
						   UICamera.hoveredObject == uiGemBag.uiGemLines[i].uiWeaponGemItems[j].buttonFront.gameObject   )							
						{
							uiGemBag.uiGemLines[i].uiWeaponGemItems[j].SetButtonHover();
							if(HitObjectGemBagsItem != null)
								HitObjectGemBagsItem.SetButtonUnHover();
							HitObjectGemBagsItem =  uiGemBag.uiGemLines[i].uiWeaponGemItems[j];

							isFind = true;
							break;
						}
					}
				}
				if(isFind == false)
				{
					if(HitObjectGemBagsItem != null)
					{
						HitObjectGemBagsItem.SetButtonUnHover();
						HitObjectGemBagsItem = null;
					}
				}
			}			
		} 
		else {
			if(HitObjectGemBagsItem != null)
			{
				HitObjectGemBagsItem.SetButtonUnHover();
				HitObjectGemBagsItem = null;
			}
		}
	}
}
