/*
 * Runs one gem socket on a weapon's info screen: it draws the socket as locked, empty or holding a
 * gem, writes the matching bonus or prompt text, and handles unlock clicks and paid unequipping.
 * Show links the drag-drop component on the front sprite to the gem bag and fusion panels and must
 * run before any click or unequip path uses the equip panel. UpdateState stores the state, gem id,
 * type and weapon id, then drives both SetGemInfo overloads, one for sprites and one for the
 * label. RecyclingGem clears the weapon's gem field chosen by the socket index, saves it and
 * redraws the socket as empty. ShowConfirmToUnequipedGem opens a priced dialog whose answer comes
 * back through ClickedConfirmButton, and UnequipedSuccess then checks the balance, runs the stored
 * callback and charges the price.
 */
using System;
using UnityEngine;

public class UI_WeaponInfoGemFusionItem : MonoBehaviour 
{
    /// <summary>
    /// Set in Show; ButtonOnClicked and the unequip dialog path reach the main screen through it,
    /// so they need Show to have run first.
    /// </summary>
    UI_WeaponInfoGemEquip uiWeaponGemEquip;

    public UISprite GemBack;
    public UIButton GemButtonBack;
    public UISprite GemLock;
    public UIButton GemButtonLock;
    public UISprite GemFront;

    public UILabel GemInfo;

    /// <summary>
    /// Chooses both the sprites and the label text, and is read back by GetCurrentState.
    /// </summary>
    GemFusionItemState currentState;
    GemType gemType;
    /// <summary>
    /// Socket position set in Show; RecyclingGem maps 0, 1 and 2 to GemID1, GemID2 and GemID3, and
    /// unlock clicks pass it to the equip panel.
    /// </summary>
    int index;
    /// <summary>
    /// Id of the gem shown in this socket; RecyclingGem redraws the socket with -1 here.
    /// </summary>
    public int gemID;
    /// <summary>
    /// Weapon whose saved record RecyclingGem loads, edits and writes back.
    /// </summary>
    int weaponId;

    /// <summary>
    /// Prompt texts that the state-based SetGemInfo shows for UnEquip_Can, UnEquip_Not and Locked.
    /// </summary>
    String str = "DRAG GEM HERE TO EQUIP";
    String strNotBuyed = "MUST OWN ITEM TO EQUIP GEM";
    String strUnlock = "PURCHASE GEM SLOT";
    // Use this for initialization
    void Start () 
    {
        // Only the lock button gets a click handler here.
        UIEventListener.Get(GemButtonLock.gameObject).onClick = ButtonOnClicked;
	}
    public void Show(UI_WeaponInfoGemEquip _uiWeaponGemEquip, int _index)
    {
        uiWeaponGemEquip = _uiWeaponGemEquip;
        index = _index;
        // Expects a MyWeaponGemEquipedDragDropItem on the GemFront object; the back reference and
        // the bag and fusion panels let a gem dragged out of this socket find its source and its
        // targets.
        MyWeaponGemEquipedDragDropItem uiGemEquipedItem = GemFront.gameObject.GetComponent<MyWeaponGemEquipedDragDropItem>();
        uiGemEquipedItem.uiGemEquipedItem = this;
        uiGemEquipedItem.uiGemBag = _uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponGenBag;
        uiGemEquipedItem.uiGemFusion = uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.uiGemFusion;
    }

    /// <summary>
    /// Sets the sprites first and the label second, then shrinks the groove to its unhovered size.
    /// For example, Locked calls SetGemInfo(false, ...), which hides the back and front and shows
    /// the lock, then the label becomes the purchase prompt.
    /// </summary>
    public void UpdateState(GemFusionItemState state, GemType _gemType, int _GemID, int _weaponID, bool canUnequipedGem)
    {
        currentState = state;
        gemID = _GemID;
        gemType = _gemType;
        weaponId = _weaponID;
        switch(currentState)
        {
            case GemFusionItemState.Equiped:
                // Only Equiped passes equiped true, so only this state loads gem info and shows
                // the gem sprite.
                SetGemInfo(true, gemType, gemID, true);
                break;
            case GemFusionItemState.Locked:
                SetGemInfo(false, gemType, gemID, false);
                break;
         
            case GemFusionItemState.UnEquip_Can:
                SetGemInfo(true, gemType, gemID, false);
                break;

            // Both UnEquip states look the same; only the label written below tells them apart.
            case GemFusionItemState.UnEquip_Not:
                SetGemInfo(true, gemType, gemID, false);
                break;
                
        }
        // Runs after the sprite switch so the label matches the state just drawn.
        SetGemInfo(gemID, currentState);

        // Returns the groove to 15x14 so a size left over from a hover is cleared on every redraw.
        SetButtonUnHover();
    }

    /// <summary>
    /// Reads the gemID field rather than ID; UpdateState sets that field to the same value just
    /// before calling.
    /// </summary>
    void SetGemInfo(int ID, GemFusionItemState state)
    {
        switch (state)
        {
            case GemFusionItemState.Equiped:
                GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);
                GemLevel level = gemInfo.gemLevel;
                switch(level)
                {
                    // RareGem entries show their current* values for guard, life and warrior,
                    // while crit and avoid use the base fields in both branches. For example, a
                    // RareGem Guard with currentDefense 12 shows "+12 defense".
                    case GemLevel.RareGem:
                        // The cast throws InvalidCastException if a RareGem entry is not a
                        // MyGemInfo.
                        MyGemInfo myGemInfo = (MyGemInfo)gemInfo;
                        switch (gemInfo.gemType)
                        {
                            case GemType.Guard:
                                GemInfo.text = "+" + myGemInfo.currentDefense.ToString()+ " defense";
                                break;

                            case GemType.Life:
                                GemInfo.text = "+" + myGemInfo.currentHp.ToString() + " hp";
                                break;

                            case GemType.Warrior:
                                GemInfo.text = "+" + myGemInfo.currentAttack.ToString() + " attack";
                                break;

                            case GemType.Crit:
                                GemInfo.text = "+" + myGemInfo.crit.ToString() + "% crit";
                                break;

                            case GemType.Avoid:
                                GemInfo.text = "+" + myGemInfo.avoid.ToString() + "% avoid";
                                break;
                        }
                        break;
                    // Every other gem level shows the base stat for its type; a type outside these
                    // five leaves the label unchanged.
                    default:
                        switch (gemInfo.gemType)
                        {
                            case GemType.Guard:
                                GemInfo.text = "+" + gemInfo.defense.ToString() + " defense";
                                break;

                            case GemType.Life:
                                GemInfo.text = "+" + gemInfo.hp.ToString() + " hp";
                                break;

                            case GemType.Warrior:
                                GemInfo.text = "+" + gemInfo.attack.ToString() + " attack";
                                break;

                            case GemType.Crit:
                                GemInfo.text = "+" + gemInfo.crit.ToString() + "% crit";
                                break;

                            case GemType.Avoid:
                                GemInfo.text = "+" + gemInfo.avoid.ToString() + "% avoid";
                                break;
                        }
                        break;
                }
                break;
            
            case GemFusionItemState.Locked:
                GemInfo.text = strUnlock;
                break;
            
            case GemFusionItemState.UnEquip_Can:
                GemInfo.text = str;
                break;

            case GemFusionItemState.UnEquip_Not:
                GemInfo.text = strNotBuyed;
                break;

        }
    }

    /// <summary>
    /// When Unlocked is true, it shows the back and front, hides the lock and picks the groove
    /// sprite by gem type; when equiped is also true, it sets the gem sprite, and otherwise it
    /// hides the front. A gem type outside the five keeps the earlier groove sprite and leaves the
    /// front shown. When Unlocked is false, only the lock stays visible.
    /// </summary>
    void SetGemInfo(bool Unlocked, GemType gemType, int gemID, bool equiped)
    {
        if (Unlocked)
        {
            GemBack.gameObject.SetActiveRecursively(true);
            GemFront.gameObject.SetActiveRecursively(true);
            GemLock.gameObject.SetActiveRecursively(false);
            switch (gemType)
            {
                case GemType.Warrior:
                    GemBack.spriteName = "groove_1";
                    // Copies the groove into the button's normal sprite, because an NGUI UIButton
                    // puts its normalSprite back when it returns to the normal state, which would
                    // replace the groove just set.
                    GemButtonBack.normalSprite = GemBack.spriteName;
                    if (equiped)
                    {
                       GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);
                       GemFront.gameObject.SetActiveRecursively(true);
                       // The sprite name table is indexed by the gem's ID, so an ID outside that
                       // array throws.
                       GemFront.spriteName = ResourceString.UIGemSpriteName[gemInfo.ID];
                    }
                    else
                    {
                       GemFront.gameObject.SetActiveRecursively(false);
                    }
                    break;

                case GemType.Guard:
                    GemBack.spriteName = "groove_3";
                    GemButtonBack.normalSprite = GemBack.spriteName;
                    if (equiped)
                    {
                        GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);
                        GemFront.gameObject.SetActiveRecursively(true);
                        GemFront.spriteName = ResourceString.UIGemSpriteName[gemInfo.ID];
                    }
                    else
                    {
                        GemFront.gameObject.SetActiveRecursively(false);
                    }
                    break;

                case GemType.Life:
                    GemBack.spriteName = "groove_5";
                    GemButtonBack.normalSprite = GemBack.spriteName;
                    if (equiped)
                    {
                        GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);
                        GemFront.gameObject.SetActiveRecursively(true);
                        GemFront.spriteName = ResourceString.UIGemSpriteName[gemInfo.ID];
                    }
                    else
                    {
                        GemFront.gameObject.SetActiveRecursively(false);
                    }
                    break;
                
                case GemType.Crit:
                    GemBack.spriteName = "groove_4";
                    GemButtonBack.normalSprite = GemBack.spriteName;
                    if (equiped)
                    {
                        GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);
                        GemFront.gameObject.SetActiveRecursively(true);
                        GemFront.spriteName = ResourceString.UIGemSpriteName[gemInfo.ID];
                    }
                    else
                    {
                        GemFront.gameObject.SetActiveRecursively(false);
                    }
                    break;
                
                case GemType.Avoid:
                    GemBack.spriteName = "groove_2";
                    GemButtonBack.normalSprite = GemBack.spriteName;
                    if (equiped)
                    {
                        GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);
                        GemFront.gameObject.SetActiveRecursively(true);
                        GemFront.spriteName = ResourceString.UIGemSpriteName[gemInfo.ID];
                    }
                    else
                    {
                        GemFront.gameObject.SetActiveRecursively(false);
                    }
                    break;
            }
        }
        else
        {
            GemBack.gameObject.SetActiveRecursively(false);
            GemFront.gameObject.SetActiveRecursively(false);
            GemLock.gameObject.SetActiveRecursively(true);
        }
        
    }

    /// <summary>
    /// Plays the click sound for any click, but only the lock button passes this socket's index on
    /// to the equip panel.
    /// </summary>
    void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        if (button == GemButtonLock.gameObject)
        {
            uiWeaponGemEquip.GemUnlockClicked(index);
        }
    }

    public void SetButtonHover()
    {
        // The hover size is 80x80; SetButtonUnHover and UpdateState set it back to 15x14.
        GemBack.SetDimensions(80, 80);  
    }

    public void SetButtonUnHover()
    {
        GemBack.SetDimensions(15, 14);
    }

    /// <summary>
    /// Enlarges the gem sprite to 70x70 while it is dragged and returns it to 13x12 when the drag
    /// ends.
    /// </summary>
    public void SetButtonDrag(bool isDraging)
    {
        if (isDraging)
        {
            GemFront.SetDimensions(70, 70);
        }
        else
        {
            GemFront.SetDimensions(13, 12);
        }
    }

    public GemType GetGemType()
    {
        return gemType;
    }

    public GemFusionItemState GetCurrentState()
    {
        return currentState;
    }

    /// <summary>
    /// Empties this socket on the saved weapon record and redraws it as UnEquip_Can. For example,
    /// index 1 sets GemID2 to -1. An index above 2 changes no field, but the record is still saved
    /// and the socket is still redrawn.
    /// </summary>
    public void RecyclingGem()
    {
        MyWeaponInfo myWeapon = WeaponLoad.GetMyWeaponInfo(weaponId);
        switch (index)
        {
            case 0:
                myWeapon.GemID1 = -1;
                break;

            case 1:
                myWeapon.GemID2 = -1;
                break;

            case 2:
                myWeapon.GemID3 = -1;
                break;
        }

        WeaponLoad.SetMyWeaponInfo(myWeapon);
        // Passing gem id -1 is harmless here because the UnEquip_Can path never loads gem info.
        UpdateState(GemFusionItemState.UnEquip_Can, gemType, -1
            , myWeapon.ID, true);
    }

    public void EnableButtons()
    {
        // Only the lock button is affected; the drag-drop on the front sprite is not touched.
        GemButtonLock.isEnabled = true;
    }

    public void DiableButtons()
    {
        GemButtonLock.isEnabled = false;
    }

    public delegate void ConfirmButtonUnequipedGem();
    /// <summary>
    /// Callback that runs once the unequip price can be paid; each call to
    /// ShowConfirmToUnequipedGem replaces it.
    /// </summary>
    public  ConfirmButtonUnequipedGem UnequipedSuccessFunc;
    /// <summary>
    /// Stores the callback to run once payment passes. Main-screen buttons stay disabled until the
    /// dialog is answered. Text id 16 is used for the title, the body and the Yes/No buttons.
    /// </summary>
    public void ShowConfirmToUnequipedGem(ConfirmButtonUnequipedGem _UnequipedSuccessFunc)
    {
        UnequipedSuccessFunc = _UnequipedSuccessFunc;
        int wordId = 16;
        WindowConfirmationPara confirmPara = new WindowConfirmationPara();
        confirmPara.titleIndex = wordId;
        confirmPara.infoIndex = wordId;
        confirmPara.buttonSelectIndex = wordId;
        confirmPara.buttonCancelIndex = wordId;
        // The dialog shows the unequip price and currency read from ParamLoader, the same values
        // UnequipedSuccess later charges.
        confirmPara.ShowMoney = true;
        confirmPara.priceType = ParamLoader.unequipGemPriceType;
        confirmPara.priceNum = ParamLoader.unequipGemPriceNum;
        confirmPara.ButtonListener = ClickedConfirmButton;
        uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.DisableButtons();
        // The answer comes back through ClickedConfirmButton, set as the dialog's listener above.
        UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons, confirmPara);
    }

    /// <summary>
    /// Re-enables the main screen's buttons before it reads the answer, so every answer, cancel
    /// included, restores them. Both bt_OK and bt_Select count as accepting.
    /// </summary>
    public void ClickedConfirmButton(WindowConfirmationButtons button)
    {
        uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.EnableButtons();
        switch (button)
        {
            case WindowConfirmationButtons.bt_OK:
            case WindowConfirmationButtons.bt_Select:
                UnequipedSuccess();
                break;
        }
    }

    /// <summary>
    /// Reads the balance in the configured currency. If it is below the price, it opens the store
    /// for that currency and nothing is unequipped or charged. Otherwise it runs the callback,
    /// saves the reduced balance and refreshes the money display. For example, a price of 20
    /// diamonds with 50 owned saves 30, while 15 owned opens the diamond store. Price types other
    /// than Diamond and Gold do nothing.
    /// </summary>
    void UnequipedSuccess()
    {
        int moneyNumber = 0;
        switch (ParamLoader.unequipGemPriceType)
        {
            case PriceType.Diamond:
                moneyNumber = GameDataSave.ReadDiamondNumber();
                if (moneyNumber < ParamLoader.unequipGemPriceNum)
                {
                    uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
                }
                else
                {
                    // Without a stored callback, nothing is charged.
                    if(UnequipedSuccessFunc!=null)
                    {
                        UnequipedSuccessFunc();
                        // The callback runs before the charge is saved.
                        GameDataSave.SaveDiamondNumber(moneyNumber - ParamLoader.unequipGemPriceNum);
                        uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.UpdateMoney();
                    }
                }
                break;
            case PriceType.Gold:
                moneyNumber = GameDataSave.ReadGoldNumber();
                if (moneyNumber < ParamLoader.unequipGemPriceNum)
                {
                    uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
                }
                else
                {
                    if(UnequipedSuccessFunc!=null)
                    {
                        UnequipedSuccessFunc();
                        GameDataSave.SaveGoldNumber(moneyNumber - ParamLoader.unequipGemPriceNum);
                        uiWeaponGemEquip.uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.UpdateMoney();
                    }
                }
                break;

        }
    }
}
