/*
 * Builds and runs one row of the gem bag. If the saved flag marks the row unlocked, CreatItems
 * makes five gem item prefabs once, wires their drag-drop components to the equip and fusion
 * panels, and gives each item its bag slot index. A locked row shows its expand area, whose button
 * opens a confirmation priced for the first row that is still locked. Accepting that dialog
 * charges the price, marks that row unlocked, saves the flags and rebuilds the bag. Item clicks
 * and gem removals are passed up to the bag panel, and SetCurrentChoosedItem highlights the chosen
 * item.
 */
using System;
using UnityEngine;

public class UI_WeaponInfoGemLine : MonoBehaviour
{
    /// <summary>
    /// Set in CreatItems; the click, unlock and removal paths all go through it.
    /// </summary>
    UI_WeaponInfoGemBag uiGemBag;
    public UIButton buttonLock;
    public GameObject objectExpand;
    public GameObject GemLines;
    public UI_WeaponInfoGemLineItem[] uiWeaponGemItems;

    /// <summary>
    /// Row number; it indexes the unlock flags and sets the base for each item's bag slot.
    /// </summary>
    int lineNum; 
    /// <summary>
    /// Starts true but is overwritten from the saved flags in CreatItems.
    /// </summary>
    public bool isUnLocked = true;
    // Use this for initialization
	void Start () 
    {
        UIEventListener.Get(buttonLock.gameObject).onClick = ButtonOnClicked;
	}

    /// <summary>
    /// Can be called again: the items are made only while the array is empty, and later calls just
    /// re-initialise them. A locked row returns early, so its item array can stay empty.
    /// </summary>
    public void CreatItems(UI_WeaponInfoGemBag _uiGemBag, UI_WeaponGemFusion uiGemFusion, UI_WeaponInfoGemEquip uiInfoGemFusion, int _lineNum, float xSpace)
    {
        uiGemBag = _uiGemBag;
        lineNum = _lineNum;
        isUnLocked = GameDataSave.GemBagUnLocked[lineNum];

        if (!isUnLocked)
        {
            GemLines.SetActiveRecursively(false);
            // The expand area follows this row object's own active flag.
            objectExpand.SetActiveRecursively(this.gameObject.active);
            return;
        }

        if (uiWeaponGemItems == null || uiWeaponGemItems.Length <= 0)
        {
            // Each row holds exactly five items; the slot index below and the unlock scans rely on
            // that count.
            uiWeaponGemItems = new UI_WeaponInfoGemLineItem[5];
            UnityEngine.Object gemItemObject = Resources.Load("UIPrefab/GemItem");
            for (int i = 0; i < 5; i++)
            {
                GameObject createdObject = Instantiate(gemItemObject) as GameObject;
                createdObject.transform.parent = GemLines.transform;
                // Items are spaced along x by xSpace. For example, with xSpace 60 they sit at 0,
                // 60, 120, 180 and 240.
                createdObject.transform.localPosition = new Vector3(i * xSpace, 0, 0);
                createdObject.transform.localScale = Vector3.one;
                uiWeaponGemItems[i] = createdObject.GetComponent<UI_WeaponInfoGemLineItem>();
                // Expects a MyExampleDragDropItem on each prefab's front button.
                MyExampleDragDropItem dropItem = uiWeaponGemItems[i].buttonFront.gameObject.GetComponent<MyExampleDragDropItem>();
                dropItem.uiWeaponInfoGemFusion = uiInfoGemFusion;
                dropItem.uiGemFusion = uiGemFusion;
            }
        }
        GemLines.SetActiveRecursively(this.gameObject.active);
        objectExpand.SetActiveRecursively(false);
        for (int i = 0; i < uiWeaponGemItems.Length; i++)
        {
            // Bag slot index = row * 5 + position. For example, row 2, item 3 gives slot 13 in
            // GameDataSave.GemBags.
            uiWeaponGemItems[i].InitItem(this, lineNum * 5 + i);
        }
    }

    void ButtonOnClicked(GameObject button)
    {
        if (button == buttonLock.gameObject)
        {
            ClickedUnlocked();
        }
    }
    
     
    public void ClickedUnlocked()
    {
        // The main buttons stay disabled until ClickedConfirmButton runs.
        uiGemBag.uiWeaponInfo.uiWeaponMain.DisableButtons();
        int wordId = 14;
        WindowConfirmationPara confirmPara = new WindowConfirmationPara();
        confirmPara.titleIndex = wordId;
        confirmPara.infoIndex = wordId;
        confirmPara.buttonSelectIndex = wordId;
        confirmPara.buttonCancelIndex = wordId;
        confirmPara.ShowMoney = true;

        // The price belongs to the first locked row among the first five, which may not be this
        // row; if none is locked, lineNum is used. For example, with rows 0 and 1 unlocked,
        // clicking row 3 shows row 2's price.
        int unlockIndex = lineNum;
        for (int i = 0; i < 5; i++)
        {
            if(!GameDataSave.GemBagUnLocked[i])
            {
                unlockIndex = i;
                break;
            }
        }

        // A price type other than Gold or Diamond leaves the dialog's price fields at their
        // defaults.
        switch(ParamLoader.GemBagUnLockedType[unlockIndex])
        {
            case PriceType.Gold:
                confirmPara.priceType = PriceType.Gold;
                confirmPara.priceNum = ParamLoader.GemBagUnLockedCost[unlockIndex];
                break;
            case PriceType.Diamond:
                confirmPara.priceType = PriceType.Diamond;
                confirmPara.priceNum = ParamLoader.GemBagUnLockedCost[unlockIndex];
                break;
        }

        // Sends an analytics event with the index of the row being unlocked.
        AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.UnlockBagSlot, unlockIndex);


        confirmPara.ButtonListener = ClickedConfirmButton;
        UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons, confirmPara);
    }

    /// <summary>
    /// Re-enables the main buttons for any answer; only bt_Select goes on to unlock.
    /// </summary>
    public void ClickedConfirmButton(WindowConfirmationButtons button)
    {
        uiGemBag.uiWeaponInfo.uiWeaponMain.EnableButtons();
        switch (button)
        {
            case WindowConfirmationButtons.bt_Cancel:
                break;
            case WindowConfirmationButtons.bt_Select:
                UnLockGemBag();
                break;
        }
    }

    public void EnableButtons()
    {
        buttonLock.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonLock.isEnabled = false;
    }

    /// <summary>
    /// Finds the same first locked row that the dialog priced. A short balance opens the store for
    /// that currency and returns before anything is saved. Otherwise it deducts the cost, refreshes
    /// both money displays, marks the row unlocked, saves the flags and asks the bag to rebuild.
    /// For example, a cost of 100 gold with 250 owned leaves 150.
    /// </summary>
    void UnLockGemBag()
    {
        int moneyNumber = 0;

        int unlockIndex = lineNum;
        for (int i = 0; i < 5; i++)
        {
            if(!GameDataSave.GemBagUnLocked[i])
            {
                unlockIndex = i;
                break;
            }
        }

        switch(ParamLoader.GemBagUnLockedType[unlockIndex])
        {
            case PriceType.Gold:
                moneyNumber = GameDataSave.ReadGoldNumber();
                if(moneyNumber < ParamLoader.GemBagUnLockedCost[unlockIndex])
                {
                    uiGemBag.uiWeaponInfo.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
                    return;

                }
                GameDataSave.SaveGoldNumber(moneyNumber - ParamLoader.GemBagUnLockedCost[unlockIndex]);
                break;
            case PriceType.Diamond:
                moneyNumber = GameDataSave.ReadDiamondNumber();
                if(moneyNumber < ParamLoader.GemBagUnLockedCost[unlockIndex])
                {
                    uiGemBag.uiWeaponInfo.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
                    return;
                }
                GameDataSave.SaveDiamondNumber(moneyNumber - ParamLoader.GemBagUnLockedCost[unlockIndex]);
                break;
        }

        UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
        UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();

        // The flag is set only after the payment branch, so an early return leaves the row locked.
        GameDataSave.GemBagUnLocked[unlockIndex] = true;
        GameDataSave.SaveGemBagUnLocked();

        uiGemBag.UpdateGemBags();
    }

    public void GemButtonClicked(int index, int ID)
    {
        uiGemBag.GemButtonClicked(index,ID); 
    }

    /// <summary>
    /// Highlights the item that holds a gem and has the given bag slot index, and clears the
    /// highlight on every other item; the null check lets this run on a row that never built its
    /// items.
    /// </summary>
    public void SetCurrentChoosedItem(int index)
    {
        for (int i = 0; uiWeaponGemItems != null && i < uiWeaponGemItems.Length; i++)
        {
            if (uiWeaponGemItems[i].GetItemHasGem() && uiWeaponGemItems[i].index == index)
            {
                uiWeaponGemItems[i].SetItemChoosed(true);
            }
            else
            {
                uiWeaponGemItems[i].SetItemChoosed(false);
            }
        }
    }

    public void RemoveGem(int indexBag)
    {
        uiGemBag.RemoveGem(indexBag);
    }

   
}
