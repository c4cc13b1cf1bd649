/*
 * One drop slot of the single fusion window. Show copies the saved slot state and wires the
 * drag-drop item back to this slot, the bag and the fusion window; UpdateState then shows the gem
 * or empties the slot. EquippedGem and RecyclingGem keep GameDataSave.GemFusion1HasGem and
 * GemFusion1IDs in step with the slot and save them.
 */
using UnityEngine;

public class UI_WeaponGemFusionSingleItem : MonoBehaviour {

    [HideInInspector]
    public UI_WeaponGemFusion uiGemFusion;
    
	public MyFusionDragDropItem myDropItem;

    public UIButton buttonBacks;
    public UISprite spriteBack;

    public UIButton buttonFront;
    public UISprite spriteFront;

    public bool hasEquipedGem;
    public int index;
    public int gemID;
    
    public GemInfo gemInfo;


    public void Show(UI_WeaponGemFusion _uiGemFusion, UI_WeaponInfoGemBag uiGembag, bool _hasEquipedGem, int _gemID, int _index) {
        hasEquipedGem = _hasEquipedGem;
        gemID = _gemID;
        index = _index;
        uiGemFusion = _uiGemFusion;
        myDropItem.uiGemBag = uiGembag;
        myDropItem.uiGemFusionItem = this;
		myDropItem.uiWeaponInfoGemFusion = uiGemFusion.uiWeaponMain.uiWeaponInfo.uiWeaponInfo.uiWeaponGemFusion;
        UpdateState();
    }

    /// <summary>
    /// Restoring an occupied slot goes through EquippedGem, so the equip sound also plays and the
    /// save is rewritten on Show.
    /// </summary>
    public void UpdateState() {
        if(hasEquipedGem) {
            EquippedGem(gemID);
        } else {
            ReleaseGem();
        }
    }
    
    public void EquippedGem(int _gemID) {
		AudioController.GetInstance().PlaySound(AudioName.SFX_equip_gem);
        hasEquipedGem = true;
        gemID = _gemID;
        gemInfo = GemInfoLoad.GetGemInfo(gemID);
        SetCurrentItemSprite(gemInfo);

        GameDataSave.GemFusion1HasGem[index] = hasEquipedGem;
        GameDataSave.GemFusion1IDs[index] = gemID;
        GameDataSave.SaveGemFusionHasGems();
    }

    /// <summary>
    /// While dragging, the front sprite is fixed at 70x70; afterwards MakePixelPerfect restores its
    /// natural size.
    /// </summary>
    public void SetButtonDrag(bool isDraging) {
        if(isDraging) {
            spriteFront.SetDimensions(70, 70);
        } else {
            spriteFront.MakePixelPerfect();
        }

    }

    public void SetButtonUnHover() {
        spriteBack.SetDimensions(60, 60);
    }

    public void SetButtonHover() {
       spriteBack.SetDimensions(100, 100);
    }

    
    
    /// <summary>
    /// Does nothing for an empty slot; otherwise it saves the empty state with gemID -1 before
    /// hiding the sprite.
    /// </summary>
    public void RecyclingGem() {
        if(hasEquipedGem) {
            hasEquipedGem = false;
            GameDataSave.GemFusion1HasGem[index] = false;
            gemID = -1;
            GameDataSave.GemFusion1IDs[index] = gemID;
            GameDataSave.SaveGemFusionHasGems(); 
            ReleaseGem();
        }
    }

    /// <summary>
    /// Unlike RecyclingGem this changes no saved data, so UpdateState can call it for a slot that
    /// is already empty.
    /// </summary>
    public void ReleaseGem() {
        hasEquipedGem = false;

        buttonFront.gameObject.SetActiveRecursively(false);
    }

    private void SetCurrentItemSprite(GemInfo gemInfo) {
        buttonFront.gameObject.SetActiveRecursively(true);

        buttonFront.normalSprite = ResourceString.UIGemSpriteName[(int)(gemInfo.ID)];
        spriteFront.spriteName = ResourceString.UIGemSpriteName[(int)(gemInfo.ID)];
        spriteFront.MakePixelPerfect();
    }
}
