/*
 * Lets a gem be dragged out of a fusion slot back into the gem bag or onto a weapon gem slot of
 * the same type. While it moves, the bag item or weapon slot under the pointer is highlighted. On
 * release the item snaps back and both highlights are cleared. The bag is tried before the weapon
 * slots, and success on either empties the fusion slot through RecyclingGem.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (My Fusion)")]
public class MyFusionDragDropItem : UIDragDropItem
{

	/// <summary>
	/// Every drag callback uses these three references, so they must be assigned.
	/// </summary>
	public UI_WeaponInfoGemBag uiGemBag;	
	public UI_WeaponGemFusionSingleItem uiGemFusionItem;
	public UI_WeaponInfoGemEquip uiWeaponInfoGemFusion;

	UI_WeaponInfoGemFusionItem HitObjectGemEquiped;
	UI_WeaponInfoGemLineItem HitObjectGemBagsItem;
	Vector3 startLocalPosition = new Vector3(0, 0, 0);

	protected override void OnDragDropStart()
	{
		// Kept so the item can return to this spot on release.
		startLocalPosition = transform.localPosition;
		uiGemFusionItem.SetButtonDrag (true);
		HitObjectGemEquiped = null;
		HitObjectGemBagsItem = null;
		base.OnDragDropStart();
	}

	protected override void OnDragDropMove(Vector3 delta)
	{
		CheckHitGemEquip ();
		CheckHitGemBags ();
		base.OnDragDropMove(delta);
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		//非法区域
		transform.localPosition = startLocalPosition;
		uiGemFusionItem.SetButtonDrag (false);

		if (HitObjectGemEquiped != null) {
			HitObjectGemEquiped.SetButtonUnHover ();
		}
		if (HitObjectGemBagsItem != null) {
			HitObjectGemBagsItem.SetButtonUnHover();
		}
		// DropGemSuccess writes the accepting slot's index here through ref.
		int index = 0;

		if (uiGemBag.DropGemSuccess (surface)) {			
			// The gem's info and ID are handed to SetAndSaveWeaponOwneds before the slot is
			// recycled. The bag is refreshed only after both steps.
			AssistCal.SetAndSaveWeaponOwneds(GemInfoLoad.GetGemInfo(uiGemFusionItem.gemID), uiGemFusionItem.gemID);
			uiGemFusionItem.RecyclingGem();
			uiGemBag.UpdateGemBags();
		}
		else if (uiWeaponInfoGemFusion.DropGemSuccess (surface, this.uiGemFusionItem.gemInfo.gemType, ref index)) {
			// The gem is equipped by gemID before RecyclingGem runs on the fusion slot.
			uiWeaponInfoGemFusion.SetWeaponEquipedGem(index, uiGemFusionItem.gemID);
			uiGemFusionItem.RecyclingGem();
		}

		base.OnDragDropRelease(surface);
	}

	void CheckHitGemEquip()
	{
		if (UICamera.hoveredObject != null) {
			// A weapon slot qualifies only when it is under the pointer, is in state UnEquip_Can
			// and has the same gem type.
			if (HitObjectGemEquiped == null || HitObjectGemEquiped.GemButtonBack.gameObject != UICamera.hoveredObject) {
				bool isFind = false;
				for(int i = 0;i < uiWeaponInfoGemFusion.uiGemFusionItems.Length; i ++)
				{				
					if(UICamera.hoveredObject == uiWeaponInfoGemFusion.uiGemFusionItems[i].GemButtonBack.gameObject && uiWeaponInfoGemFusion.uiGemFusionItems[i].GetCurrentState() == GemFusionItemState.UnEquip_Can && uiGemFusionItem.gemInfo.gemType == uiWeaponInfoGemFusion.uiGemFusionItems[i].GetGemType())
					{
						uiWeaponInfoGemFusion.uiGemFusionItems[i].SetButtonHover();
						if(HitObjectGemEquiped != null)
							HitObjectGemEquiped.SetButtonUnHover();
						HitObjectGemEquiped = uiWeaponInfoGemFusion.uiGemFusionItems[i];
						isFind = true;
						break;
					}
					
				}
				if(isFind == false)
				{
					if(HitObjectGemEquiped != null)
					{
						HitObjectGemEquiped.SetButtonUnHover();
						HitObjectGemEquiped = null;
					}
				}
			}			
		} 
		else {
			if(HitObjectGemEquiped != null)
			{
				HitObjectGemEquiped.SetButtonUnHover();
				HitObjectGemEquiped = null;
			}
		}
	}

	void CheckHitGemBags()
	{
		if(UICamera.hoveredObject != null)
		{
			// The rescan is skipped while the pointer stays on the highlighted item's spriteBack
			// or spriteFront.
			if(	HitObjectGemBagsItem == null || 
			   	(HitObjectGemBagsItem.spriteBack.gameObject != UICamera.hoveredObject && HitObjectGemBagsItem.spriteFront.gameObject != UICamera.hoveredObject) )
			{				
				bool isFind = false;
				for(int i = 0; i < uiGemBag.uiGemLines.Length; i ++)
				{
					// Items in locked lines are never highlighted. The break leaves only the inner
					// loop, so later unlocked lines are still scanned.
					if(uiGemBag.uiGemLines[i].isUnLocked == false)
						continue;
					for(int j = 0; j < uiGemBag.uiGemLines[i].uiWeaponGemItems.Length; j ++)
					{

						// A hit on either the back or the front button of a bag item counts.
						if(	UICamera.hoveredObject == uiGemBag.uiGemLines[i].uiWeaponGemItems[j].buttonBack.gameObject ||
						    UICamera.hoveredObject == uiGemBag.uiGemLines[i].uiWeaponGemItems[j].buttonFront.gameObject   )
						   
						{
							uiGemBag.uiGemLines[i].uiWeaponGemItems[j].SetButtonHover();
							if(HitObjectGemBagsItem != null)
								HitObjectGemBagsItem.SetButtonUnHover();
							HitObjectGemBagsItem = uiGemBag.uiGemLines[i].uiWeaponGemItems[j];
							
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
