/*
 * Drives the three gem slots of the weapon info panel: it shows each slot as locked, empty or
 * holding a gem, inserts dropped gems and sells slot unlocks. Show must run first to bind the
 * parent panel and the slot items. UpdateState must run before the handlers, because it stores the
 * weaponBase they all read. Saved per-weapon data from WeaponLoad is read, changed, written back
 * and then redrawn through UpdateState. Unlocking runs through ClickedUnlocked, then the
 * confirmation window's callback ClickedConfirmButton, then SureToUnlocked, which charges gold or
 * diamonds before opening the slot.
 */
using UnityEngine;
public class UI_WeaponInfoGemEquip : MonoBehaviour {
	
	public UI_WeaponInfoWeaponInfo uiWeaponInfoWeaponInfo;
	/// <summary>
	/// Indices 0, 1 and 2 are written directly by the slot-drawing methods, so the array needs at
	/// least three entries.
	/// </summary>
	public UI_WeaponInfoGemFusionItem[] uiGemFusionItems;
	
	private WeaponBase weaponBase;//định lượng của trang bị
	
	public void Show(UI_WeaponInfoWeaponInfo _uiWeaponInfoWeaponInfo){
		
		uiWeaponInfoWeaponInfo = _uiWeaponInfoWeaponInfo;
		
		for(int i=0; i < uiGemFusionItems.Length; i ++){
			uiGemFusionItems[i].Show(this, i);
		}
	}
	
	//更新显示
	public void UpdateState(WeaponBase _weaponBase){
		weaponBase = _weaponBase;
		
		// Gems and potions have no slots, so the whole object is hidden and nothing is drawn; any
		// other type is made visible again before drawing.
		switch(weaponBase.weaponType){
		case WeaponType.Gem:
		case WeaponType.Potion:
			gameObject.SetActiveRecursively(false);
			return;
		default:
			gameObject.SetActiveRecursively(true);
			break;
		}
		
		//如果已经拥有 显示镶嵌情况
		if(AssistCal.GetWeaponOwneds(weaponBase.weaponType, weaponBase.ID)){
			SetOwnedWeaponGem(weaponBase);
		}//如果没有拥有
		else{
			SetNotOwnedWeaponGem(weaponBase);
		}
		
		
	}
	
	//尚未拥有的武器 可镶嵌宝石情况
	private void SetNotOwnedWeaponGem(WeaponBase weaponBase){
		
		// A slot whose inlay price type is None is shown as UnEquip_Not, and any priced slot as
		// Locked; -1 is passed as the gem id.
		WeaponInfo weaponInfo = (WeaponInfo)weaponBase;
		//孔1
		if(weaponInfo.inlayPriceType1 == PriceType.None){
			uiGemFusionItems[0].UpdateState(GemFusionItemState.UnEquip_Not, weaponInfo.gemType1, -1, weaponInfo.ID, false);//镶嵌尚未拥有
		}else{
			uiGemFusionItems[0].UpdateState(GemFusionItemState.Locked, weaponInfo.gemType1, -1, weaponInfo.ID, false);//未解锁
		}
		//孔2
		if(weaponInfo.inlayPriceType2 == PriceType.None){
			uiGemFusionItems[1].UpdateState(GemFusionItemState.UnEquip_Not, weaponInfo.gemType2, -1, weaponInfo.ID, false);//镶嵌尚未拥有
		}else{
			uiGemFusionItems[1].UpdateState(GemFusionItemState.Locked, weaponInfo.gemType2, -1, weaponInfo.ID, false);//未解锁
		}
		//孔3
		if(weaponInfo.inlayPriceType3 == PriceType.None){
			uiGemFusionItems[2].UpdateState(GemFusionItemState.UnEquip_Not, weaponInfo.gemType3, -1, weaponInfo.ID, false);//镶嵌尚未拥有
		}else{
			uiGemFusionItems[2].UpdateState(GemFusionItemState.Locked, weaponInfo.gemType3, -1, weaponInfo.ID, false);//未解锁
		}
		
	}
	
	//已经拥有的武器 可镶嵌宝石情况
	private void SetOwnedWeaponGem(WeaponBase weaponBase){
		
		bool unEquipedGems = AssistCal.GetTalentUnEquipedGems();//可镶嵌宝石列表
		
		// A slot whose hasUnLocked flag is false is Locked. An unlocked slot with a gem id above 0
		// is Equiped, otherwise UnEquip_Can. For example, hasUnLocked2 true with GemID2 0 shows
		// slot 2 ready to take a gem.
		MyWeaponInfo myWeaponInfo = WeaponLoad.GetMyWeaponInfo(weaponBase.ID);
		//孔1
		if(myWeaponInfo.hasUnLocked1){
			if(myWeaponInfo.GemID1 > 0){
				uiGemFusionItems[0].UpdateState(GemFusionItemState.Equiped, myWeaponInfo.gemType1, myWeaponInfo.GemID1, myWeaponInfo.ID, unEquipedGems);//已镶嵌宝石
			}else{
				uiGemFusionItems[0].UpdateState(GemFusionItemState.UnEquip_Can, myWeaponInfo.gemType1, myWeaponInfo.GemID1, myWeaponInfo.ID, unEquipedGems);//可镶嵌宝石状态
			}
		}else{
			uiGemFusionItems[0].UpdateState(GemFusionItemState.Locked, myWeaponInfo.gemType1, myWeaponInfo.GemID1, myWeaponInfo.ID, unEquipedGems);//未解锁
		}
		//孔2
		if(myWeaponInfo.hasUnLocked2){
			if(myWeaponInfo.GemID2 > 0){
				uiGemFusionItems[1].UpdateState(GemFusionItemState.Equiped, myWeaponInfo.gemType2, myWeaponInfo.GemID2, myWeaponInfo.ID, unEquipedGems);//已镶嵌宝石
			}else{
				uiGemFusionItems[1].UpdateState(GemFusionItemState.UnEquip_Can, myWeaponInfo.gemType2, myWeaponInfo.GemID2, myWeaponInfo.ID, unEquipedGems);//可镶嵌宝石状态
			}
		}else{
			uiGemFusionItems[1].UpdateState(GemFusionItemState.Locked, myWeaponInfo.gemType2, myWeaponInfo.GemID2, myWeaponInfo.ID, unEquipedGems);//未解锁
		}		
		//孔3
		if(myWeaponInfo.hasUnLocked3){
			if(myWeaponInfo.GemID3 > 0){
				uiGemFusionItems[2].UpdateState(GemFusionItemState.Equiped, myWeaponInfo.gemType3, myWeaponInfo.GemID3, myWeaponInfo.ID, unEquipedGems);//已镶嵌宝石
			}else{
				uiGemFusionItems[2].UpdateState(GemFusionItemState.UnEquip_Can, myWeaponInfo.gemType3, myWeaponInfo.GemID3, myWeaponInfo.ID, unEquipedGems);//可镶嵌宝石状态
			}
		}else{
			uiGemFusionItems[2].UpdateState(GemFusionItemState.Locked, myWeaponInfo.gemType3, myWeaponInfo.GemID3, myWeaponInfo.ID, unEquipedGems);//未解锁
		}
		
	}
	
	//隐藏
	public void Hide(){
		gameObject.SetActiveRecursively(false);
	}
	
	//重设镶嵌宝石信息
	public void SetWeaponEquipedGem(int GemFusion, int gemID){
		
		// The sound and both counters run on every call. A GemFusion outside 0–2 changes no gem
		// id, but the counters, save and redraw still happen.
		AudioController.GetInstance().PlaySound(AudioName.SFX_equip_gem);
		
		GameDataSave.AddDialyTaskGemEquip();
		GameDataSave.AddAchievementGemEquip();//成就
		
		MyWeaponInfo myWeaponInfo = WeaponLoad.GetMyWeaponInfo(weaponBase.ID);
		
		switch(GemFusion){
		case 0:
			myWeaponInfo.GemID1 = gemID;
			break;
		case 1:
			myWeaponInfo.GemID2 = gemID;
			break;
		case 2:
			myWeaponInfo.GemID3 = gemID;
			break;
		}

		WeaponLoad.SetMyWeaponInfo(myWeaponInfo);
		UpdateState(myWeaponInfo);
		AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Inlay, gemID);
	}
	
	//装备槽解锁
	public void GemUnlockClicked(int index){
		// The index is ignored; ClickedUnlocked prices the first locked slot.
		ClickedUnlocked();
	}
	
	//判断是否成功拖拽 对应宝石到某个镶嵌孔上
	public bool DropGemSuccess( GameObject surface, GemType gemType, ref int index){
		
		// A drop succeeds only on a slot's back button that is in UnEquip_Can and has the same gem
		// type as the dragged gem. index is written only on success, so on false the caller's
		// value is left unchanged.
		for(int i = 0; i < uiGemFusionItems.Length; i ++){
			if( surface == uiGemFusionItems[i].GemButtonBack.gameObject 
				&& uiGemFusionItems[i].GetCurrentState() == GemFusionItemState.UnEquip_Can 
				&& gemType == uiGemFusionItems[i].GetGemType()){
				
				index = i;
				return true;
			}
		}
		
		return false;
	}
	
	//点击装备槽 准备解锁
	public void ClickedUnlocked(){
		
		//是否为可镶嵌状态
		if(!AssistCal.GetWeaponOwneds(weaponBase.weaponType, weaponBase.ID)){return;}
		
		// These buttons stay disabled until ClickedConfirmButton re-enables them.
		uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.DisableButtons();
		
		WindowConfirmationPara para = new WindowConfirmationPara();
		// One shared value selects the title, text and both button labels.
		int temp = 5;
		para.titleIndex = temp;
		para.infoIndex = temp;
		para.buttonSelectIndex = temp;
		para.buttonCancelIndex = temp;
		
		para.ShowMoney = true;
		
		
		// Slots open in order, so the first with a false hasUnLocked flag is priced; if all three
		// are unlocked, index stays 0.
		int index = 0;
		MyWeaponInfo myWeaponInfo = WeaponLoad.GetMyWeaponInfo(weaponBase.ID);
		if(!myWeaponInfo.hasUnLocked1){
			index = 0;
		}else if(!myWeaponInfo.hasUnLocked2){
			index = 1;
		}else if(!myWeaponInfo.hasUnLocked3){
			index = 2;
		}
		
		switch(index){
		case 0:
			para.priceType = myWeaponInfo.inlayPriceType1;
			para.priceNum = myWeaponInfo.inlayPrice1;
			break;
		case 1:
			para.priceType = myWeaponInfo.inlayPriceType2;
			para.priceNum = myWeaponInfo.inlayPrice2;
			break;
		case 2:
			para.priceType = myWeaponInfo.inlayPriceType3;
			para.priceNum = myWeaponInfo.inlayPrice3;
			break;
		}
		
		para.ButtonListener = ClickedConfirmButton;
		UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons, para);
	}
	
	//点击确认窗口按钮
	public void ClickedConfirmButton(WindowConfirmationButtons button){
		
		// Buttons are re-enabled for any result; only the select button continues to the purchase.
		uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.EnableButtons();
		switch(button){
		case WindowConfirmationButtons.bt_Select:
			SureToUnlocked();
			break;		
		}
		
	}
	
	//启用所有按钮
	public void EnableButtons(){
		for(int i = 0; i < uiGemFusionItems.Length; i++){
			uiGemFusionItems[i].EnableButtons();
		}
	}
	
	//关闭所有按钮
	public void DiableButtons(){
		for(int i = 0; i < uiGemFusionItems.Length; i++){
			uiGemFusionItems[i].DiableButtons();
		}
	}
	
	//确认解锁
	private void SureToUnlocked(){
		
		// Repeats ClickedUnlocked's slot choice from freshly loaded info, and logs an analytics
		// event only for slots two and three.
		int index = 0;
		MyWeaponInfo myWeaponInfo = WeaponLoad.GetMyWeaponInfo(weaponBase.ID);
		if(!myWeaponInfo.hasUnLocked1){
			index = 0;
		}else if(!myWeaponInfo.hasUnLocked2){
			index = 1;
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.UnlockGemSlotTwo, weaponBase.ID);
		}else if(!myWeaponInfo.hasUnLocked3){
			index = 2;
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.UnlockGemSlotThree, weaponBase.ID);
		}
		
		//支付类型
		PriceType PriceType = PriceType.None;
		//支付数量
		int priceNum = 0;
		switch(index){
		case 0:
			PriceType = myWeaponInfo.inlayPriceType1;
			priceNum = myWeaponInfo.inlayPrice1;
			break;
		case 1:
			PriceType = myWeaponInfo.inlayPriceType2;
			priceNum = myWeaponInfo.inlayPrice2;
			break;
		case 2:
			PriceType = myWeaponInfo.inlayPriceType3;
			priceNum = myWeaponInfo.inlayPrice3;
			break;
		}

		//当前玩家拥有量
		int current = 0;
		// A price type other than Gold or Diamond charges nothing and the slot opens. With 500
		// gold and a price of 300, 200 is saved; with 200 gold, the coin store opens and the
		// method returns with the slot still locked.
		switch(PriceType){
		case PriceType.Gold:
			current = GameDataSave.ReadGoldNumber();
			if(current < priceNum){
				uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
				return;
			}else{
				GameDataSave.SaveGoldNumber(current - priceNum);
			}
			break;
		case PriceType.Diamond:
			current = GameDataSave.ReadDiamondNumber();
			if(current < priceNum){
				uiWeaponInfoWeaponInfo.uiWeaponInfo.uiWeaponMain.StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
				return;
			}else{
				GameDataSave.SaveDiamondNumber(current - priceNum);
			}
			break;
		}
		
		switch(index){
		case 0:
			myWeaponInfo.hasUnLocked1 = true;
			break;
		case 1:
			myWeaponInfo.hasUnLocked2 = true;
			break;
		case 2:
			myWeaponInfo.hasUnLocked3 = true;
			break;
		
		}
		
		// Saves first, then redraws the slots and refreshes both money displays.
		WeaponLoad.SetMyWeaponInfo(myWeaponInfo);
		UpdateState(myWeaponInfo);
		UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
		UI_Manage.GetInstance().uiWeaponMainCreator.UpdateMoney();
		
	}
}
