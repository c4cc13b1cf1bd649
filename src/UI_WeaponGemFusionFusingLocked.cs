/*
 * Shows the unlock price for one locked gem fusion slot and runs its purchase. Show stores the
 * slot index and parent item, then fills the cost label and currency sprite from the ParamLoader
 * tables. The unlock button disables the main weapon screen's buttons and opens a two-button
 * confirmation, whose callback re-enables them. On Select, the price is checked against saved gold
 * or diamonds. A short balance opens the store and changes nothing; otherwise the balance drops,
 * the slot is saved as unlocked and not fusing, and the displays refresh.
 */
using UnityEngine;

public class UI_WeaponGemFusionFusingLocked : MonoBehaviour {


    private UI_WeaponGemFusionFusingItem uiFusingItem;
    public UIButton buttonUnlock;
    public UILabel labelCost;
    public UISprite spriteCost;
    /// <summary>
    /// Stays -1 until Show runs. UpdateState, ClickedUnlocked and SureToUnlocked all index
    /// ParamLoader and GameDataSave arrays with it, so Show must come first.
    /// </summary>
    private int index = -1;

    private void Start()
    {
        UIEventListener.Get(buttonUnlock.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(int _index, UI_WeaponGemFusionFusingItem parent)
    {
        uiFusingItem = parent;
        index = _index;
        UpdateState();
    }

    public void UpdateState()
    {
        // Only Gold and Diamond set a sprite; any other price type keeps the current sprite name.
        switch(ParamLoader.GemFusingUnLockedType[index])
        {
            case PriceType.Gold:
                spriteCost.spriteName = "Coin";
                break;
            case PriceType.Diamond:
                spriteCost.spriteName = "Diamond";
                break;
        }
        labelCost.text = ParamLoader.GemFusingUnLockedCost[index].ToString();
    }

    public void EnableButtons()
    {
        buttonUnlock.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonUnlock.isEnabled = false;
    }

    void ButtonOnClicked(GameObject button)
    {

            if (button == buttonUnlock.gameObject)
            {
                ClickedUnlocked();
                AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
            }

    }

    public void ClickedUnlocked()
    {
        // Kept disabled while the confirmation is open; ClickedConfirmButton re-enables them
        // whichever button is pressed.
        uiFusingItem.uiList.uiGemFusion.uiWeaponMain.DisableButtons();
        WindowConfirmationPara confirmParam = new WindowConfirmationPara();
        confirmParam.titleIndex = 2;
        confirmParam.infoIndex = 2;
        confirmParam.buttonSelectIndex = 2;
        confirmParam.buttonCancelIndex = 2;
        confirmParam.ShowMoney = true;
        confirmParam.priceType = ParamLoader.GemFusingUnLockedType[index];
        confirmParam.priceNum = ParamLoader.GemFusingUnLockedCost[index];
        confirmParam.ButtonListener = ClickedConfirmButton;
        UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons, confirmParam);
    }

    public void ClickedConfirmButton(WindowConfirmationButtons button)
    {
        uiFusingItem.uiList.uiGemFusion.uiWeaponMain.EnableButtons();
        switch(button)
        {
            case WindowConfirmationButtons.bt_Select:
                SureToUnlocked();
                break;
        }
    }

    void SureToUnlocked()
    {
        // Example: a Diamond cost of 50 with 30 saved gives 30 < 50, so the store opens through
        // DiamandClicked and the method returns before saving anything. With 80 saved, 30 is
        // written back.
        PriceType type = ParamLoader.GemFusingUnLockedType[index];
        int num = ParamLoader.GemFusingUnLockedCost[index];
        int haveNum = 0;
        switch(type)
        {
            case PriceType.Gold:
                haveNum = GameDataSave.ReadGoldNumber();
                if (haveNum < num)
                {
                    uiFusingItem.uiList.uiGemFusion.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
                    return;
                }
                else
                {
                    GameDataSave.SaveGoldNumber(haveNum - num);
                }
                break;
            case PriceType.Diamond:
                haveNum = GameDataSave.ReadDiamondNumber();
                if (haveNum < num)
                {
                    uiFusingItem.uiList.uiGemFusion.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
                    return;
                }
                else
                {
                    GameDataSave.SaveDiamondNumber(haveNum - num);
                }
                break;
        }

        // Reached only after payment is saved, so an early return above leaves both slot flags
        // untouched.
        GameDataSave.GemFusingIsUnlock[index] = true;
        GameDataSave.SaveGemFusingIsUnlock();
        GameDataSave.GemIsFusing[index] = false;
        GameDataSave.SaveGemIsFusing();

        uiFusingItem.UpdateState();
        // Both money displays refresh because the saved balance has just changed.
        UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
        UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.UnlockFusionSlot, index);


    }
}
