/*
 * Drives the weapon info panel and its gem bag. UpdateState picks the equip button state for the
 * shown item from what the player wears, owns and has reached. ButtonOnClicked then acts on that
 * state and plays a sound. Selling or removing a gem compacts the saved GemBags array, saves it
 * and redraws the bag through uiWeaponGenBag. Unlocking a level-locked item opens a confirmation
 * window. Its callback charges gold or diamonds, or opens the store when the balance is short.
 */
using UnityEngine;

public class UI_WeaponInfo : MonoBehaviour {
	public UI_WeaponMain uiWeaponMain;
	public UI_WeaponInfoGemBag uiWeaponGenBag;
	public UI_WeaponInfoWeaponInfo uiWeaponInfo;
	
	/// <summary>
	/// Price of unlocking an item whose openLevel is above the player's level. It is shown in the
	/// confirmation window and charged in UnLockLevelLock.
	/// </summary>
	public PriceType ulockLevelPriceType = PriceType.Diamond;
	public int ulockLevelPrice = 10;
	

	
	
	public void Show(){
		uiWeaponGenBag.Show(UIGemBagShowPart.Just_GemBag);
		uiWeaponInfo.Show();
	}

	public void ButtonOnClicked(WeaponInfoButtons buttonType){
		// Stays the plain click sound unless an equip or buy branch replaces it. It plays after
		// the switch in every case, including an Equiped button, which does nothing else.
		AudioName sound = AudioName.SFX_button_click;
		switch(buttonType){
		case WeaponInfoButtons.buttonEquip:
			switch(uiWeaponInfo.GetEquipButtonState()){
			case EquipButtonState.NotEquiped://装备
				sound = AudioName.SFX_equip_equipment;
				uiWeaponMain.ClickedDressing();
				break;
			case EquipButtonState.ShouldBuy://购买新装备
				uiWeaponMain.ClickedBuy();
				sound = AudioName.SFX_purchase_item;
				break;
			case EquipButtonState.LevelNotReach://暂时购买 解锁条件
				ClickedUnlockedLevel();
				break;
			}
			
			break;
		case WeaponInfoButtons.buttonGemBag:
			uiWeaponGenBag.Show(UIGemBagShowPart.Down_GemBag);
			
			// With the fusion window open, the info panel fades out instead of sliding left. The
			// back button mirrors this with Appear or Move_right.
			if(!uiWeaponMain.uiGemFusion.IsShowingGemFusionWindow())
				uiWeaponInfo.SetCurrentShowState(WeaponInfoShowState.Move_Left);
			else
				uiWeaponInfo.SetCurrentShowState(WeaponInfoShowState.Disappear);

			if(uiWeaponMain.uiTutorials.IsShowingTutorila()){
				uiWeaponMain.EnableButtons();
				uiWeaponMain.SetEquipTutorial();
			}
			break;
		case WeaponInfoButtons.buttonBack:
			uiWeaponGenBag.Hide(UIGemBagShowPart.Down_GemBag);
			if(!uiWeaponMain.uiGemFusion.IsShowingGemFusionWindow())
				uiWeaponInfo.SetCurrentShowState(WeaponInfoShowState.Move_right);
			else
				uiWeaponInfo.SetCurrentShowState(WeaponInfoShowState.Appear);
			break;
		case WeaponInfoButtons.buttonSell:
			SellGem();
			break;
		}
		
		AudioController.GetInstance().PlaySound(sound);
	}

	public void EnableButtons(){
		uiWeaponInfo.EnableButtons();
		uiWeaponGenBag.EnableButtons();
	}

	public void DiableButtons(){
		uiWeaponInfo.DiableButtons();
		uiWeaponGenBag.DisableButtons();
	}


	public bool GetIsShowingBagGem(){
		return uiWeaponGenBag.GetIsShowingBagGem();
	}
	
	public void UpdateState(bool hasWeapon,WeaponBase weaponInfo,MyPlayerProperties playerProperties){
		// A null item leaves the panel unchanged. For armor, helmet, shield and sword, a null
		// playerProperties also returns before any button state is set.
		if(weaponInfo == null)
			return;

		if(!hasWeapon){
			uiWeaponInfo.SetButtonState(EquipButtonState.Null);
			uiWeaponInfo.SetCostState(null,EquipButtonState.Null);
			uiWeaponInfo.SetCurrentShowState(WeaponInfoShowState.Hide_NoWeapon);
			return;
		}


		// Holds the ID currently worn in the item's slot. Gems, potions and any unlisted type keep
		// -1, so they can only be bought or not sold.
		int waearID = -1;
		switch(weaponInfo.weaponType){
		case WeaponType.Armor:
			if(playerProperties == null) return;
			waearID = playerProperties.armorID;
			break;
		case WeaponType.Helmet:
			if(playerProperties == null) return;
			waearID = playerProperties.helmetID;
			break;
		case WeaponType.Shield:
			if(playerProperties == null) return;
			waearID = playerProperties.shieldID;
			break;
		case WeaponType.Sword:
			if(playerProperties == null) return;
			waearID = playerProperties.weaponID;
			break;
		case WeaponType.Gem:
			waearID = -1;
			break;
		case WeaponType.Potion:
			waearID = -1;
			break;
		}
		
		EquipButtonState state;
		// The checks run in order. Example: an unowned, unworn sword with openLevel 5 and player
		// level 3 gets LevelNotReach. At level 5 it gets ShouldBuy.
		if(waearID < 0){
			if(weaponInfo.priceType == PriceType.NotForSale)
				state = EquipButtonState.Null;
			else
				state = EquipButtonState.ShouldBuy;
		}
		else if(weaponInfo.ID == waearID){
			state = EquipButtonState.Equiped;
		}
		else if(AssistCal.GetWeaponOwneds(weaponInfo.weaponType,weaponInfo.ID)){
			state = EquipButtonState.NotEquiped;
		}
		else if(weaponInfo.openLevel > GameDataSave.ReadPlayerCurrentLevel()){
			state = EquipButtonState.LevelNotReach;
		}
		else{
			state = EquipButtonState.ShouldBuy;
		}
		uiWeaponInfo.SetButtonState(state);
		uiWeaponInfo.SetCostState(weaponInfo,state);
		
		uiWeaponInfo.UpdateState(weaponInfo);
	}
	
	
	private void SellGem(){
		int indexGem = uiWeaponGenBag.GetCurrentGemIndex();
		
		// The gem's price is read before DeleteGemBag, because deleting shifts later gems into
		// this slot.
		int gemID = GameDataSave.GemBags[indexGem];
		GemInfo gemInfo = GemInfoLoad.GetGemInfo(gemID);

		UI_Manage.GetInstance().uiCoinAndDiamond.AddMoney(gemInfo.sellPriceType,gemInfo.sellPrice);
		UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();//用于更新界面
		
		DeleteGemBag(indexGem);
		// -1 clears the sell info panel, since nothing stays selected after the sale.
		uiWeaponGenBag.ShowCurrentGemInfo(-1);
	}


	//移除 指定的宝石
	// call by fusion，already set player info
	public void RemoveGem(int indexGem){
		DeleteGemBag(indexGem);
	}

	//从gem bags 中删除指定的宝石
	private void DeleteGemBag(int index){
		int lastInex = index;
		// Shifts every following gem left until the first non-positive entry, so the bag stays
		// packed from the front. Example: [5,7,9,-1], index 1, becomes [5,9,-1,-1], with lastInex
		// ending at 3. The loop reads at most up to slot 24.
		for(int i = index; i < 24 && GameDataSave.GemBags[i] > 0; i++){
			GameDataSave.GemBags[i] = GameDataSave.GemBags[i+1];
			lastInex = i+1;
		}
		GameDataSave.GemBags[lastInex] = -1;

		GameDataSave.SaveGemBags();//删除完要保存一下
		uiWeaponGenBag.UpdateGemBags();
	}

	public void PlayWeaponInfoDisappear(bool disappear){
		uiWeaponInfo.PlayDisappearAni(disappear);
	}
	
	//===================================================================

	#region UnlockLevel
	public void ClickedUnlockedLevel(){
		// Main buttons stay disabled until ClickedConfirmButton runs, and it re-enables them for
		// either answer.
		uiWeaponMain.DisableButtons();
		// The same text index fills the title, body and both button labels.
		int contentIndex = 17;//解锁条件的 提示文本 ，在文本文件中可以找到
		WindowConfirmationPara windowConfirmationPara = new WindowConfirmationPara();
		windowConfirmationPara.titleIndex = contentIndex;
		windowConfirmationPara.infoIndex = contentIndex;
		windowConfirmationPara.buttonSelectIndex = contentIndex;
		windowConfirmationPara.buttonCancelIndex = contentIndex;

		
		windowConfirmationPara.ShowMoney = true;
		windowConfirmationPara.priceType = ulockLevelPriceType;
		windowConfirmationPara.priceNum = ulockLevelPrice;

		windowConfirmationPara.ButtonListener = ClickedConfirmButton;
		UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons,windowConfirmationPara);
	}

	public void ClickedConfirmButton(WindowConfirmationButtons button){
		uiWeaponMain.EnableButtons();
		
		switch(button){
		case WindowConfirmationButtons.bt_Cancel:
			
			break;
		case WindowConfirmationButtons.bt_Select:
			UnLockLevelLock();
			break;
		}
	}
	
	
	private void UnLockLevelLock(){	
		int haveMoney = 0;
		// A short balance opens the matching store page and returns without charging or unlocking.
		// Any other price type skips the charge and goes straight to the success call.
		switch(ulockLevelPriceType){
		case PriceType.Gold:
			haveMoney = GameDataSave.ReadGoldNumber();
			if(haveMoney < ulockLevelPrice){//金钱不足
				uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
				return;
			}
			GameDataSave.SaveGoldNumber(haveMoney-ulockLevelPrice);
			break;
		case PriceType.Diamond:
			haveMoney = GameDataSave.ReadDiamondNumber();
			if(haveMoney < ulockLevelPrice){//钻石不足
				uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
				return;
			}
			GameDataSave.SaveDiamondNumber(haveMoney-ulockLevelPrice);
			break;
		}
		
		//----------更新界面
		UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
		uiWeaponMain.UpdateMoney();
		uiWeaponMain.ClickedUnlockLevelSuccess();
	}
	#endregion
}
