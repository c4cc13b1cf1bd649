/*
 * Keeps a coin and diamond counter bar that slides in and out and reports clicks on its back, coin
 * and diamond buttons to whatever DealWithButtonClicked delegate is set. UpdateMoney reads the
 * saved balances and either snaps a label down at once or, for a rise, lets FixedUpdate count the
 * label up over about 30 ticks; UpdateDirectly skips that counting. The TweenTransform's finish
 * callback uses enableFinishFunc to tell a slide-in, which pins the position and enables buttons,
 * from a slide-out, which deactivates the bar.
 */
using UnityEngine;

public class UI_CoinAndDiamond : MonoBehaviour {
	
	public UIPanel uiPanel;
	public UILabel uiLabelDiamond;
	public UILabel uiLabelCoin;
	public UIButton buttonBack;
	public UIButton buttonCoin;
	public UIButton buttonDiamond;
	
	public TweenTransform tweenTransform;
	
	public GameObject objectBack;
	public GameObject objectDiamond;
	public GameObject objectCoin;
	
	public DealWithButtonClicked dealWithButtonClicked;
	bool enableFinishFunc = true;
	bool hasSetScale = false;
	/// <summary>
	/// Only y and z are used; SetPositionIn copies in the tween's current x before applying it.
	/// </summary>
	Vector3 InPosition = new Vector3(190f,200f,0f);
	
	int currentCoins;
	int currentDiamonds;
	/// <summary>
	/// Starts far above any expected balance so the first UpdateMoney takes the snap-down path
	/// instead of counting up.
	/// </summary>
	int lastCoins = 100000000;
	int lastDiamonds = 10000000;
	int CoinPerAdd;
	int DiamondPerAdd;
	bool ShouldAddCoin;
	
	public delegate void DealWithButtonClicked(UICoinAndDiamondButton whichButton);
	
	void Awake(){ EventDelegate.Add(tweenTransform.onFinished, InFinsihed); }
	
	public void Show(bool isPlayAnimation, CoinsShowPart showParts){
		if(hasSetScale == false){
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}
		
				
		UpdateDirectly();
		// Activated before the switch, so a CoinAndDiamond call followed by an All call shows
		// objectBack again.
		gameObject.SetActiveRecursively(true);
		
		switch (showParts){
		case CoinsShowPart.All:
			break;
		case CoinsShowPart.CoinAndDiamond:
			objectBack.SetActiveRecursively(false);
			break;
		}
		
		if(isPlayAnimation){
			PlayInAnimation();
		}
		else{
			SetPositionIn();
		}
	}
	
	public void Hide(bool isPlayAnimation){
		// Because this is cleared here, a caller must assign the delegate again after each Hide to
		// keep receiving clicks.
		dealWithButtonClicked = null;
		if(isPlayAnimation){
			PlayOutAnimation();
		}
		else{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void InFinsihed(){
		if(enableFinishFunc){
			SetPositionIn();
			EnableButtons();
		}
		else{
			gameObject.SetActiveRecursively(false);
		}
	}
	
	//play in Animation
	public void PlayInAnimation(){
		enableFinishFunc = true;
		tweenTransform.enabled = true;
		tweenTransform.PlayForward();
		tweenTransform.ResetToBeginning();
	}
	
	public void PlayOutAnimation(){
		enableFinishFunc = false;
		tweenTransform.enabled = true;
		tweenTransform.PlayReverse();
	}

	public void SetPositionIn(){
		tweenTransform.enabled = false;
		InPosition.x = tweenTransform.transform.localPosition.x;
		tweenTransform.transform.localPosition = InPosition;
	}
	
	public void EnableButtons(){
		buttonBack.isEnabled = true;
		buttonCoin.isEnabled = true;
		buttonDiamond.isEnabled = true;
	}
	
	public void DisableButtons(){
		buttonBack.isEnabled = false;
		buttonCoin.isEnabled = false;
		buttonDiamond.isEnabled = false;
	}
	
	public void ButtonOnClicked(GameObject objectButton){
		bool temp = buttonBack.isEnabled;
			
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
		// A GameObject matching none of the three buttons is reported as CoinClicked.
		UICoinAndDiamondButton whichClicked = UICoinAndDiamondButton.CoinClicked;
		if(objectButton == buttonBack.gameObject){
			whichClicked = UICoinAndDiamondButton.BackClicked;
		}
		else if(objectButton == buttonDiamond.gameObject){
			whichClicked = UICoinAndDiamondButton.DiamandClicked;
		}
		else if(objectButton == buttonCoin.gameObject){
			whichClicked = UICoinAndDiamondButton.CoinClicked;
		}
		
		if(dealWithButtonClicked!=null){
			dealWithButtonClicked(whichClicked);
		}
	}
	
	//这个函数用来更新UI界面中的金币数量
	public void AddMoney(PriceType priceType,int price){
		int temp = 0;
		switch(priceType){
		case PriceType.Gold:
			temp = GameDataSave.ReadGoldNumber();
			temp += price;
			GameDataSave.SaveGoldNumber(temp);
			break;
		case PriceType.Diamond:
			temp = GameDataSave.ReadDiamondNumber();
			temp += price;
			GameDataSave.SaveDiamondNumber(temp);
			break;
		case PriceType.Exp:
			temp = GameDataSave.ReadExpNumber();
			temp += price;
			GameDataSave.SaveExpNumber(temp);
			break;
		}
		
		// The Exp case saves experience, but UpdateMoney only refreshes the gold and diamond
		// labels.
		UpdateMoney();
	}
	
	void FixedUpdate(){
		if(ShouldAddCoin){
			UpdateUI();
		}
	}
	
	public void UpdateMoney(){
		currentCoins = GameDataSave.ReadGoldNumber();
		currentDiamonds = GameDataSave.ReadDiamondNumber();
		// After these two snap-downs, last is never above current, so only a rise reaches the
		// counting branches below.
		if(lastCoins > currentCoins){
			uiLabelCoin.text = currentCoins.ToString();
			lastCoins = currentCoins;
		}
		if(lastDiamonds > currentDiamonds){
			uiLabelDiamond.text = currentDiamonds.ToString();
			lastDiamonds = currentDiamonds;
		}
		if(currentCoins > lastCoins){
			ShouldAddCoin = true;
			// Example: going from 100 to 250 gives 150/30 = 5 per tick over 30 ticks, with the
			// gold sound since the rise exceeds 10. A rise of 20 gives 0, which is clamped to 1,
			// so 20 ticks and no sound.
			CoinPerAdd = (currentCoins-lastCoins)/30;
			CoinPerAdd = CoinPerAdd<1 ? 1 : CoinPerAdd;
			
			if(currentCoins - lastCoins > 10){
				AudioController.GetInstance().PlaySound(AudioName.SFX_gold_add);
			}
		}
		else{
			CoinPerAdd = 0;
		}
		
		if(currentDiamonds > lastDiamonds){
			ShouldAddCoin = true;
			DiamondPerAdd = (currentDiamonds-lastDiamonds)/30;
			DiamondPerAdd = DiamondPerAdd<1 ? 1 : DiamondPerAdd;
			
			if(currentDiamonds - lastDiamonds > 10){
				AudioController.GetInstance().PlaySound(AudioName.SFX_diamond_add);
			}
		}
		else{
			DiamondPerAdd = 0;
		}
	}
	
	void UpdateUI(){
		lastCoins += CoinPerAdd;
		// Clamping stops the last step from overshooting when the difference is not a multiple of
		// the step.
		lastCoins = Mathf.Min(lastCoins,currentCoins);
		lastDiamonds += DiamondPerAdd;
		lastDiamonds = Mathf.Min(lastDiamonds,currentDiamonds);
		
		uiLabelCoin.text = lastCoins.ToString();
		uiLabelDiamond.text = lastDiamonds.ToString();
		
		if(lastCoins >= currentCoins && lastDiamonds >= currentDiamonds){
			ShouldAddCoin = false;
		}
	}
	
	public void UpdateDirectly(){
		currentCoins = GameDataSave.ReadGoldNumber();
		currentDiamonds = GameDataSave.ReadDiamondNumber();
		ShouldAddCoin = false;
		lastCoins = currentCoins;
		lastDiamonds = currentDiamonds;
		uiLabelCoin.text = currentCoins.ToString();
		uiLabelDiamond.text = lastDiamonds.ToString();
	}
	
	/// <summary>
	/// Writes the labels only; the last and current values stay as they were, so a later
	/// UpdateMoney or counting tick can overwrite these texts.
	/// </summary>
	public void SetCurrentDiamondAndCoins(int Diamonds, int coins){
		uiLabelCoin.text = coins.ToString();
		uiLabelDiamond.text = Diamonds.ToString();
	}
}
