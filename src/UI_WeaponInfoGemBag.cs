/*
 * Shows the gem bag as rows of gem slots and routes its bag, back and sell button clicks to
 * UI_WeaponInfo. It also remembers the selected slot so the info panel can sell it. Selecting a
 * gem stores its bag index and ID, marks it in every row and shows its sell info. Selling asks for
 * confirmation first. A confirmed sale calls back into UI_WeaponInfo.ButtonOnClicked, which reads
 * the stored index through GetCurrentGemIndex. Show and Hide switch the top and bottom parts and
 * fade the bottom in or out.
 */
using UnityEngine;

public class UI_WeaponInfoGemBag : MonoBehaviour {
	public UI_WeaponInfo uiWeaponInfo;
	public UI_WeaponInfoGemEquip uiWeaponInfoGemFusion;
	public UI_WeaponGemFusion uiGemFusion;
	public UI_WeaponInfoGemSellInfo uiGemSellInfo;

	public UI_WeaponInfoGemLine[] uiGemLines;


	//btn back and gemBag===================
	public UIButton buttonGemBag;//打开宝石背包界面的 按钮
	public UIButton buttonBack;//关闭宝石背包界面的 按钮
	//宝石出售 ======================
	public UIButton buttonSell;

	//=======================================画面小部分切换
	public GameObject objectTopGemBag;
	public GameObject objectTopGemInfo;
	public GameObject objectDown;
	public TweenAlpha tweenAlphaDown;
	
	/// <summary>
	/// Bag slot of the last clicked gem. SellGem reads it, so a gem must be clicked before selling.
	/// </summary>
	private int index;
	private int ID;
	public float Xspace = 10f;//每件物品 的间隔距离
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonGemBag.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonSell.gameObject).onClick = ButtonOnClicked;
	}
	

	//按钮响应
	private void ButtonOnClicked(GameObject button){
		if(button == buttonGemBag.gameObject){
			uiWeaponInfo.ButtonOnClicked(WeaponInfoButtons.buttonGemBag);
		}
		else if(button == buttonBack.gameObject){
			uiWeaponInfo.ButtonOnClicked(WeaponInfoButtons.buttonBack);
		}
		else if(button == buttonSell.gameObject){
			ClickedSellButton();
		}
	}



	public bool GetIsShowingBagGem(){
		// The back button is active only while the bag view is open, so it serves as the open
		// flag.
		return buttonBack.gameObject.active;
	}

	public int GetCurrentGemIndex(){
		return index;
	}
	
	public void GemButtonClicked(int _index,int _ID){
		index =_index;
		ID = _ID;
		
		SetCurrentChoosedItem(index);
		ShowCurrentGemInfo(ID);
	}


	//设置出现 蓝色框框，表示已经选择的物品
	public void SetCurrentChoosedItem(int index){
		for(int i = 0; i < uiGemLines.Length;i++){
			uiGemLines[i].SetCurrentChoosedItem(index);
		}
	}
	
	
	public void ShowCurrentGemInfo(int ID){
		uiGemSellInfo.Show(ID);		
	}



	//判断宝石的丢弃位置 是否合理
	//surface	gem手中拿着的那个物体  for fusion
	public bool DropGemSuccess(GameObject surface){
		bool success = false;
		
		for(int i = 0; i < uiGemLines.Length;i++){
			if(uiGemLines[i].isUnLocked){
			for(int n= 0; n < uiGemLines[i].uiWeaponGemItems.Length;n++){
						//=======表面或者背面
						if(uiGemLines[i].uiWeaponGemItems[n].buttonBack.gameObject == surface ||
						   uiGemLines[i].uiWeaponGemItems[n].buttonFront.gameObject == surface )
							success = true;
				}
			}
		}
		
		
		if(AssistCal.IsGemBagsFull()){
			//背包满了
			success = false;//   所有向背包中增加的操作   都无效
		}

		return success;
	}
	
	//actually, waepon info should call this func...
	public void Show(UIGemBagShowPart part){
		switch(part){
		case UIGemBagShowPart.Just_GemBag:
			gameObject.SetActiveRecursively(true);
			
			objectDown.SetActiveRecursively(false);
			objectTopGemInfo.SetActiveRecursively(false);
			break;
		case UIGemBagShowPart.Just_GemInfo:
			// Only the root is activated here, not its children, so hidden sub-parts stay as they
			// were.
			gameObject.active = true;
			
			objectTopGemBag.SetActiveRecursively(true);
			objectTopGemInfo.SetActiveRecursively(false);
			break;
		case UIGemBagShowPart.Down_GemBag:
			gameObject.SetActiveRecursively(true);
			
			objectTopGemBag.SetActiveRecursively(false);
			// Clears the sell info and rebuilds every row from saved data before the bottom part
			// fades in.
			uiGemSellInfo.Show(-1);
			UpdateGemBags();
			
			tweenAlphaDown.enabled = true;
			tweenAlphaDown.PlayForward();
			break;
		}
	}
	
	
	//根据 加载进来的数据， 更新界面 4,0---------5个一行 ，不同行可以购买
	public void UpdateGemBags(){
		//隐藏界面
		uiGemSellInfo.Show(-1);

		for(int i = 0; i < uiGemLines.Length;i++){
			// Each row gets its own index and the slot spacing to lay out its items.
			uiGemLines[i].CreatItems(this,uiGemFusion ,uiWeaponInfoGemFusion,i,Xspace );
		}
	}



	//自动底部追加物品后，出现光圈特效 ,最后一个物品的
	public void PlayLastGemsEffect(){
		int xID = -1;
		int yID = -1;
		
		//找到光圈的位置
		for(int i = 0; i < uiGemLines.Length;i++){
			// Slots are stored five per row, so row i, column n is GemBags[i*5+n]. Only unlocked
			// rows are scanned. The last positive slot wins. Example: if GemBags[7] is the last
			// gem, the effect plays at row 1, column 2. An empty bag plays nothing.
			if(GameDataSave.GemBagUnLocked[i]){
				for(int n = 0; n < 5; n++){
					if(GameDataSave.GemBags[i*5+n] > 0){
						xID = i;
						yID =n;
					}
				}
			}
		}

		if(xID >= 0 && yID >= 0){
			uiGemLines[xID].uiWeaponGemItems[yID].PlayGemsEffect();
		}

	}
	
	
	//====================================================================================
	#region fusion gem,remove from gem bags
	//call by fusion
	public void RemoveGem(int indexGem ){
		uiWeaponInfo.RemoveGem(indexGem);
	}



	public void Hide(UIGemBagShowPart part){
		switch(part){
		case UIGemBagShowPart.All:
			gameObject.SetActiveRecursively(false);
			break;
		case UIGemBagShowPart.Down_GemBag:
			tweenAlphaDown.enabled = true;
			// Reverses the fade of Show(Down_GemBag) and swaps the top back from gem info to the
			// bag.
			tweenAlphaDown.PlayReverse();
			
			objectTopGemInfo.SetActiveRecursively(false);
			objectTopGemBag.SetActiveRecursively(true);
			break;
		}
	}
	#endregion




	#region enable disable button
	public void EnableButtons(){
		buttonGemBag.isEnabled  = true;
		buttonBack.isEnabled  = true;
		buttonSell.isEnabled  = true;

		for(int i = 0; i < uiGemLines.Length;i++){
			uiGemLines[i].EnableButtons();
		}
	}
	
	public void DisableButtons(){
		buttonGemBag.isEnabled  = false;
		buttonBack.isEnabled  = false;
		buttonSell.isEnabled  = false;

		for(int i = 0; i < uiGemLines.Length;i++){
			uiGemLines[i].DisableButtons();
		}
	}

	#endregion

	#region Sell Gem
	public void ClickedSellButton(){
		uiWeaponInfo.uiWeaponMain.DisableButtons();
		// This text index is used for the title, body and both buttons. No price is shown, unlike
		// the unlock window.
		int contentIndex = 6;//这个序号，实在文件的哪几行，自己找去吧
		WindowConfirmationPara windowConfirmationPara = new WindowConfirmationPara();
		windowConfirmationPara.titleIndex = contentIndex;
		windowConfirmationPara.infoIndex = contentIndex;
		windowConfirmationPara.buttonSelectIndex = contentIndex;
		windowConfirmationPara.buttonCancelIndex = contentIndex;


		windowConfirmationPara.ButtonListener = ClickedConfirmButton;
		UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons,windowConfirmationPara);
	}
	
	public void ClickedConfirmButton(WindowConfirmationButtons button){
		// Re-enables the main buttons for either answer. Only Select goes on to the sell path.
		uiWeaponInfo.uiWeaponMain.EnableButtons();
		
		switch(button){
		case WindowConfirmationButtons.bt_Cancel:
			
			break;
		case WindowConfirmationButtons.bt_Select:
			uiWeaponInfo.ButtonOnClicked(WeaponInfoButtons.buttonSell);
			break;
		}
	}
	#endregion
}
