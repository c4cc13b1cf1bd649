/*
 * Lets a gem be dragged out of a bag line onto a weapon gem slot or a fusion slot. While it moves,
 * the slot under the pointer that can take the gem is highlighted and the previous highlight is
 * cleared. On release the item snaps back and the highlights are cleared. The gem then goes to the
 * first target whose DropGemSuccess accepts it, after which it is removed from its line.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (My Example)")]
public class MyExampleDragDropItem : UIDragDropItem
{
	
	/// <summary>
	/// The drag callbacks use these three references, so they must be assigned before a drag
	/// starts.
	/// </summary>
	[HideInInspector] public UI_WeaponInfoGemEquip uiWeaponInfoGemFusion;
	[HideInInspector] public UI_WeaponInfoGemLineItem uiGemLineItem;
	[HideInInspector] public UI_WeaponGemFusion uiGemFusion;

	public GemInfo gemInfo;
	/// <summary>
	/// These are the currently highlighted targets. Each is reset at drag start and unhovered when
	/// the pointer leaves it.
	/// </summary>
	UI_WeaponInfoGemFusionItem HitObjectGemEquiped;
	UI_WeaponGemFusionSingleItem HitObjectFusionSingleitem;
	Vector3 startLocalPosition = new Vector3(0, 0, 0);

	protected override void OnDragDropStart()
	{
		// Saved so that the release can put the item back where it started, whatever the drop
		// result.
		startLocalPosition = transform.localPosition;
		uiGemLineItem.SetButtonDrag (true);
		HitObjectGemEquiped = null;
		HitObjectFusionSingleitem = null;
		base.OnDragDropStart();
	}

	protected override void OnDragDropMove(Vector3 delta)
	{
		CheckHitGemEquip ();
		CheckHitGemFusion ();
		base.OnDragDropMove (delta);
	}

	protected override void OnDragDropRelease(GameObject surface)
	{
		//非法区域
		transform.localPosition = startLocalPosition;
		uiGemLineItem.SetButtonDrag (false);
		if (HitObjectGemEquiped != null) {
			HitObjectGemEquiped.SetButtonUnHover ();
		}
		if (HitObjectFusionSingleitem != null)
						HitObjectFusionSingleitem.SetButtonUnHover ();
		// Filled through ref by the DropGemSuccess call that accepts the drop. Weapon slots are
		// tried before fusion slots, so a surface accepted by both only equips. Rare gems are
		// passed by MyID, all others by ID.
		int index = 0;
		if (uiWeaponInfoGemFusion.DropGemSuccess (surface, this.gemInfo.gemType, ref index)) {			
			uiWeaponInfoGemFusion.SetWeaponEquipedGem (index, gemInfo.gemLevel == GemLevel.RareGem ? gemInfo.MyID : gemInfo.ID);
			uiGemLineItem.RemoveGem();
		}
		else if (uiGemFusion.DropGemSuccess (surface, ref index)) {
			uiGemFusion.EquipedGem(index,gemInfo.gemLevel == GemLevel.RareGem ? gemInfo.MyID : gemInfo.ID);
			uiGemLineItem.RemoveGem();
		}

		base.OnDragDropRelease(surface);
	}

	void CheckHitGemEquip()
	{
		if (UICamera.hoveredObject != null) {
	
			// The scan is skipped while the pointer stays on the slot already highlighted. A slot
			// qualifies only when it is under the pointer, is in state UnEquip_Can and has this
			// gem's type.
			if (HitObjectGemEquiped == null || HitObjectGemEquiped.GemButtonBack.gameObject != UICamera.hoveredObject) {
				bool isFind = false;
				for(int i = 0;i < uiWeaponInfoGemFusion.uiGemFusionItems.Length; i ++)
				{				
					if(UICamera.hoveredObject == uiWeaponInfoGemFusion.uiGemFusionItems[i].GemButtonBack.gameObject && uiWeaponInfoGemFusion.uiGemFusionItems[i].GetCurrentState() == GemFusionItemState.UnEquip_Can && gemInfo.gemType == uiWeaponInfoGemFusion.uiGemFusionItems[i].GetGemType())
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

		void CheckHitGemFusion()
	{
		if (UICamera.hoveredObject != null) {
				if ( HitObjectFusionSingleitem == null ||  HitObjectFusionSingleitem.spriteBack.gameObject != UICamera.hoveredObject ) {
					
					bool isFind = false;
					for(int i = 0; i < uiGemFusion.uiFunsionSingle.uiGemItems.Length; i ++)
					{
						// Only fusion slots that hold no gem qualify.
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

}
