using System.Collections;
using UnityEngine;

/// <summary>
/// Level select. It shows one chapter of one difficulty at a time: the levels on the map and
/// as cards in the list, with the free health potion. A click on a playable level asks to
/// confirm and then loads the fight through the loading scene; a locked level, or a reward
/// level on cooldown, is refused with a window.
/// </summary>
public class UI_FightingLevels : MonoInstance<UI_FightingLevels>, UIBase {

	public UI_FightingLevel_MiddleItem uiMiddleItem ;
	public UI_FightingLevel_Potion uiPotion ;
	public UI_FightingLevelTutorial uiTutorial ;

	public UIButton buttonDiamond ;
	public UIButton buttonCoins ;
	public UIButton buttonClose ;

	public UILabel labelCoins ;
	public UILabel labelDiamond ;

	/// <summary>
	/// Previous and next chapter of the shown difficulty.
	/// </summary>
	public UIButton buttonChapterLeft ;
	public UIButton buttonChapterRight ;

	/// <summary>
	/// One button per difficulty: element i shows difficulty i + 1, locked while
	/// GameDataSave.DifficultyHasUnlock[i] is false.
	/// </summary>
	public UIButton[] buttonDifficulty ;

	public TweenAlpha tweenAll ;

	/// <summary>
	/// Confirm-window texts (UIString.Window* index).
	/// </summary>
	private const int WindowBattle = 8 ;
	private const int WindowLocked = 9 ;
	private const int WindowCooldown = 10 ;
	private const int WindowDifficultyLocked = 15 ;

	private int currentDifficulty ;
	private int currentChapter ;
	private BattleChapterInfo currentChapterInfo ;
	private int chosenIndex ;

	private bool hasSetScale = false ;
	private bool buttonEnable = true ;
	private bool enableFinishFunc = true ;

	private enum FightingLevelsButtons
	{
		Back ,
		Battle ,
		Coin ,
		Diamond
	}

	void Start()
	{
		EventDelegate.Add(tweenAll.onFinished , InFinsihed) ;

		UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked ;
		UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked ;
		UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked ;
		UIEventListener.Get(buttonChapterLeft.gameObject).onClick = ButtonOnClicked ;
		UIEventListener.Get(buttonChapterRight.gameObject).onClick = ButtonOnClicked ;
		for(int i = 0 ; i < buttonDifficulty.Length ; i++ )
		{
			UIEventListener.Get(buttonDifficulty[i].gameObject).onClick = ButtonOnClicked ;
		}
	}

	void Update()
	{
		// Escape is ignored while the buttons are off: during the tweens, a window or the help
		// overlay.
		if(!buttonEnable)
		{
			return ;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			StoreButtonClicked(UICoinAndDiamondButton.BackClicked) ;
		}
	}

	public void Show()
	{
		if(hasSetScale == false)
		{
			transform.localScale = Vector3.one ;
			hasSetScale = true ;
		}
		gameObject.SetActiveRecursively(true) ;

		uiMiddleItem.Show(this , 0) ;
		uiPotion.Show(this) ;

		currentDifficulty = GameDataSave.ReadCurrentBattleDifficultyID() ;
		currentChapter = GameDataSave.ReadCurrentBattleChapterID() ;
		ShowChapter() ;

		UpdateMoney() ;
		DisableButtons() ;
		PlayInAnimation() ;

		// The help overlay shows once, the first time a harder difficulty is open; it gives the
		// buttons back when it is tapped away.
		GameDataSave.ReadDifficultyHasUnlock() ;
		if(GameDataSave.DifficultyHasUnlock[1] && !GameDataSave.ReadHaveShowUnlockDifficulty2Tutorial())
		{
			GameDataSave.SaveHaveShowUnlockDifficulty2Tutorial(true) ;
			uiTutorial.Show() ;
		}
		else if(GameDataSave.DifficultyHasUnlock[2] && !GameDataSave.ReadHaveShowUnlockDifficulty3Tutorial())
		{
			GameDataSave.SaveHaveShowUnlockDifficulty3Tutorial(true) ;
			uiTutorial.Show() ;
		}
		else
		{
			uiTutorial.Hide() ;
		}
	}

	/// <summary>
	/// Fills the map and the cards with the chapter's levels; cards and markers beyond its
	/// levels are hidden. The furthest unlocked level is focused.
	/// </summary>
	private void ShowChapter()
	{
		BattleDifficultyInfo difficultyInfo = GameDataSave.ReadBattleDifficultyInfo(currentDifficulty) ;
		if(!difficultyInfo.chapterList.Contains(currentChapter))
		{
			currentChapter = difficultyInfo.chapterList[0] ;
		}
		currentChapterInfo = BattleLevelLoad.GetChapterInfo(currentDifficulty , currentChapter) ;
		uiMiddleItem.UpdateState(currentChapterInfo) ;

		UI_FightingLevelRightLevelList list = uiMiddleItem.uiFightingRightLevelList ;
		UI_FightingLevelLeftMap map = uiMiddleItem.uiFightingLeftMap ;
		int focusIndex = 0 ;
		for(int i = 0 ; i < list.bigLevelsList.Count ; i++ )
		{
			bool hasLevel = i < currentChapterInfo.levelList.Count ;
			// Activating a card first turns all its parts back on; UpdateItem then hides those
			// the level does not use.
			list.bigLevelsList[i].gameObject.SetActiveRecursively(hasLevel) ;
			if(i < map.uiLeftMapItems.Length)
			{
				map.uiLeftMapItems[i].gameObject.SetActiveRecursively(hasLevel) ;
			}
			if(hasLevel)
			{
				BattleLevelInfo battleLevelInfo = BattleLevelLoad.GetBattleLevelInfo(currentChapterInfo.levelList[i]) ;
				uiMiddleItem.UpdateItem(i , battleLevelInfo) ;
				if(battleLevelInfo.hasUnLock)
				{
					focusIndex = i ;
				}
			}
		}
		SetFocusedItem(focusIndex , true) ;
	}

	private void SetFocusedItem(int index , bool centerList)
	{
		chosenIndex = index ;
		uiMiddleItem.uiFightingRightLevelList.SetFocusedItem(index , centerList) ;
		uiMiddleItem.uiFightingLeftMap.SetFocusedItem(index) ;
	}

	public void ClickedLeftLevelButton(int index)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click) ;
		SetFocusedItem(index , true) ;
	}

	public void ClickedBattleLevelButton(int index , FightintgLevelState currentState)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click) ;
		SetFocusedItem(index , false) ;

		switch(currentState)
		{
		case FightintgLevelState.UnlockCanPlay :
			ShowWindow(WindowBattle , ClickedBattleConfirm) ;
			break ;
		case FightintgLevelState.UnlockWaitTime :
			ShowWindow(WindowCooldown , ClickedInfoConfirm) ;
			break ;
		case FightintgLevelState.Locked :
		default :
			ShowWindow(WindowLocked , ClickedInfoConfirm) ;
			break ;
		}
	}

	/// <summary>
	/// The windows used here have an OK button only (UIString.WindowOk); closing one counts as
	/// cancel.
	/// </summary>
	private void ShowWindow(int index , WindowConfirmationPara.WindowConfirmButtonListen listener)
	{
		DisableButtons() ;

		WindowConfirmationPara windowConfirmationPara = new WindowConfirmationPara() ;
		windowConfirmationPara.titleIndex = index ;
		windowConfirmationPara.infoIndex = index ;
		windowConfirmationPara.buttonOkIndex = index ;
		windowConfirmationPara.ButtonListener = listener ;

		UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.OneButtons , windowConfirmationPara) ;
	}

	public void ClickedInfoConfirm(WindowConfirmationButtons button)
	{
		EnableButtons() ;
	}

	public void ClickedBattleConfirm(WindowConfirmationButtons button)
	{
		switch(button)
		{
		case WindowConfirmationButtons.bt_OK :
			StartBattle() ;
			break ;
		default :
			EnableButtons() ;
			break ;
		}
	}

	/// <summary>
	/// Saves the chosen level with its chapter, difficulty, arena and enemy, which the loading
	/// scene and the fight read, and leaves for the loading scene.
	/// </summary>
	private void StartBattle()
	{
		BattleLevelInfo battleLevelInfo = BattleLevelLoad.GetBattleLevelInfo(currentChapterInfo.levelList[chosenIndex]) ;
		GameDataSave.SaveCurrentBattleLevelID(battleLevelInfo.ID) ;
		GameDataSave.SaveCurrentBattleChapterID(battleLevelInfo.chapter) ;
		GameDataSave.SaveCurrentBattleDifficultyID(battleLevelInfo.difficult) ;
		GameDataSave.SaveSceneID(battleLevelInfo.scene_ID) ;
		GameDataSave.SaveAICurrentID(battleLevelInfo.enemy_ID) ;

		GameLoadingCtrl.loadingWhichScene = LoadGameScene.Loading_Playing ;
		StartCoroutine("WaitingAniFinish" , FightingLevelsButtons.Battle) ;
	}

	private void ClickedDifficulty(int index)
	{
		if(index + 1 == currentDifficulty)
		{
			return ;
		}
		GameDataSave.ReadDifficultyHasUnlock() ;
		if(!GameDataSave.DifficultyHasUnlock[index])
		{
			ShowWindow(WindowDifficultyLocked , ClickedInfoConfirm) ;
			return ;
		}
		currentDifficulty = index + 1 ;
		currentChapter = GameDataSave.ReadBattleDifficultyInfo(currentDifficulty).chapterList[0] ;
		ShowChapter() ;
	}

	/// <summary>
	/// Moves by step chapters within the shown difficulty; past the first or last it stays.
	/// </summary>
	private void ClickedChapter(int step)
	{
		BattleDifficultyInfo difficultyInfo = GameDataSave.ReadBattleDifficultyInfo(currentDifficulty) ;
		int chapterIndex = difficultyInfo.chapterList.IndexOf(currentChapter) + step ;
		if(chapterIndex < 0 || chapterIndex >= difficultyInfo.chapterList.Count)
		{
			return ;
		}
		currentChapter = difficultyInfo.chapterList[chapterIndex] ;
		ShowChapter() ;
	}

	private void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click) ;
		if(button == buttonCoins.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.CoinClicked) ;
		}
		else if(button == buttonDiamond.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked) ;
		}
		else if(button == buttonClose.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.BackClicked) ;
		}
		else if(button == buttonChapterLeft.gameObject)
		{
			ClickedChapter(-1) ;
		}
		else if(button == buttonChapterRight.gameObject)
		{
			ClickedChapter(1) ;
		}
		else
		{
			for(int i = 0 ; i < buttonDifficulty.Length ; i++ )
			{
				if(button == buttonDifficulty[i].gameObject)
				{
					ClickedDifficulty(i) ;
				}
			}
		}
	}

	public void StoreButtonClicked(UICoinAndDiamondButton whichClicked)
	{
		switch(whichClicked)
		{
		case UICoinAndDiamondButton.BackClicked :
			StartCoroutine("WaitingAniFinish" , FightingLevelsButtons.Back) ;
			break ;
		case UICoinAndDiamondButton.CoinClicked :
			StartCoroutine("WaitingAniFinish" , FightingLevelsButtons.Coin) ;
			break ;
		case UICoinAndDiamondButton.DiamandClicked :
			StartCoroutine("WaitingAniFinish" , FightingLevelsButtons.Diamond) ;
			break ;
		}
	}

	IEnumerator WaitingAniFinish(FightingLevelsButtons whichButton)
	{
		DisableButtons() ;
		switch(whichButton)
		{
		case FightingLevelsButtons.Coin :
			UI_Store.whichCall = WhichCallStore.FightingLevels ;
			UI_Store.currentStoreShow = StoreShow.Coin ;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show) ;
			break ;
		case FightingLevelsButtons.Diamond :
			UI_Store.whichCall = WhichCallStore.FightingLevels ;
			UI_Store.currentStoreShow = StoreShow.Diamond ;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show) ;
			break ;
		case FightingLevelsButtons.Back :
			PlayOutAnimation() ;
			yield return new WaitForSeconds(0.1f) ;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show) ;
			break ;
		case FightingLevelsButtons.Battle :
			PlayOutAnimation() ;
			yield return new WaitForSeconds(0.1f) ;
			// The loading scene reads loadingWhichScene and loads the level's arena.
			Application.LoadLevel("TransitionScene") ;
			break ;
		}
	}

	public void PlayInAnimation()
	{
		enableFinishFunc = true ;
		tweenAll.enabled = true ;
		tweenAll.PlayForward() ;
		tweenAll.ResetToBeginning() ;
	}

	public void PlayOutAnimation()
	{
		enableFinishFunc = false ;
		tweenAll.enabled = true ;
		tweenAll.PlayReverse() ;
	}

	/// <summary>
	/// After the fade-in the buttons come on, unless the help overlay is up (it gives them back
	/// itself); after the fade-out the screen hides.
	/// </summary>
	public void InFinsihed()
	{
		if(enableFinishFunc)
		{
			if(!uiTutorial.IsShowingTutorila())
			{
				EnableButtons() ;
			}
		}
		else
		{
			Hide() ;
		}
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false) ;
	}

	public void UpdateMoney()
	{
		labelCoins.text = GameDataSave.ReadGoldNumber().ToString() ;
		labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString() ;
	}

	public void EnableButtons()
	{
		buttonEnable = true ;
		uiMiddleItem.EnableButtons() ;
		uiPotion.EnableButtons() ;
		SetButtonsEnabled(true) ;
	}

	public void DisableButtons()
	{
		buttonEnable = false ;
		uiMiddleItem.DisableButtons() ;
		uiPotion.DisableButtons() ;
		SetButtonsEnabled(false) ;
	}

	private void SetButtonsEnabled(bool isEnabled)
	{
		buttonClose.isEnabled = isEnabled ;
		buttonDiamond.isEnabled = isEnabled ;
		buttonCoins.isEnabled = isEnabled ;
		buttonChapterLeft.isEnabled = isEnabled ;
		buttonChapterRight.isEnabled = isEnabled ;
		for(int i = 0 ; i < buttonDifficulty.Length ; i++ )
		{
			buttonDifficulty[i].isEnabled = isEnabled ;
		}
	}

	public bool IsShowing()
	{
		return gameObject.active ;
	}
}
