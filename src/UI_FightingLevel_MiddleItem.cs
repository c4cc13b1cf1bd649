/*
 * Builds a chapter's level-selection screen: a map of small level markers and a scrolling list of
 * larger level cards, each painted from a BattleLevelInfo (lock state, stars, background, reward
 * chest). The middle component links the two halves. Its Show hands itself to the map and the
 * list, which pass themselves and an index to their items, and its UpdateItem sends one level's
 * data to both views at the same index. Clicks climb back up that chain to UI_FightingLevels.
 * Reward cards count down a wait from a start time, polled from Update, and become playable when
 * it ends. A potion button grants a free health potion, saves when it did so, and counts down a
 * cooldown from server time plus real time elapsed since that server time was fetched.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One card in the scrolling list. UpdateItem sets currentState, which decides whether Update polls
/// a countdown and which timer object the focus methods show. Show must run before any click,
/// because clicks are forwarded through the parent list it stores.
/// </summary>
public class UI_FightingLevelBigItem : MonoBehaviour {
	
	[HideInInspector]
	public UI_FightingLevelRightLevelList uiFightingRightLevelList ;
	public UIButton buttonBackground;
	public UISprite uiChoosed ;
	public UISprite uiBackground ;
	public UISprite uiBaoXiang ;
	public UILabel labelTitleWhite ;
	public UILabel labelTitleBlue ;
	
	/// <summary>
	/// After UpdateItem, the first getStars sprites show the earned star and the rest show the
	/// empty one.
	/// </summary>
	public UISprite[] stars ;
	
	public GameObject objectLocked ;
	/// <summary>
	/// The white and black timers are two copies of the countdown; only cards in UnlockWaitTime
	/// show one, white when unfocused and black when focused.
	/// </summary>
	public GameObject objectWhiteTime ;
	public GameObject objectBlackTime ;
	public UILabel labelHourWhite ;
	public UILabel labelHourBlack ;
	public UILabel labelMinuteWhite ;
	public UILabel labelMinuteBlack ;
	public UILabel labelSecondWhite ;
	public UILabel labelSecondBlack ;
	
	private int index ;
	
	private FightintgLevelState currentState ;
	
	/// <summary>
	/// Seconds value from GetRewardTime; UpdateTime treats zero or less as a wait that is already
	/// over.
	/// </summary>
	private long startTime ;
	/// <summary>
	/// Length of the reward wait in seconds; UpdateItem replaces the initial 10800 with the level's
	/// rewardbetweentime.
	/// </summary>
	private long fusingTimeSeconds = 10800 ;
	
	private FlexibleRealTimeRegulator timeRegular = new FlexibleRealTimeRegulator() ;
	
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonBackground.gameObject).onClick = ButtonOnClicked ;
	}
	
	// Update is called once per frame
	void Update () {
		// Only waiting reward cards do per-frame work; once UpdateTime finds the wait over, it
		// switches the state to UnlockCanPlay, so polling stops.
		switch(currentState )
		{
		case FightintgLevelState.UnlockWaitTime :
			if(timeRegular.IsTimeEnd())
			{
				// Re-arming the regulator with 0.5 before calling UpdateTime spaces the label
				// refreshes out instead of running them every frame.
				timeRegular.ResetPeriodTime(0.5f) ;
				
				UpdateTime() ;
			}
			break ;
		}
	}
	
	/// <summary>
	/// Stores the parent list and this card's list index, which the click handler reports upward,
	/// and starts a fresh regulator.
	/// </summary>
	public void Show(UI_FightingLevelRightLevelList uiParent , int _index )
	{
		uiFightingRightLevelList = uiParent ;
		index = _index ;
		
		timeRegular = new FlexibleRealTimeRegulator() ;
		timeRegular.ResetPeriodTime(0.5f) ;
	}
	
	public void ButtonOnClicked(GameObject buttonObject)
	{
		if(buttonObject == buttonBackground.gameObject)
		{
			uiFightingRightLevelList.ClickedBattleLevelButton(index , currentState) ;
		}
	}
	
	/// <summary>
	/// Repaints the whole card from the level data and finishes with SetUnfocused, so the card is
	/// left unfocused with timer objects that match the new state.
	/// </summary>
	public void UpdateItem(int index , BattleLevelInfo battleLevelInfo)
	{
		labelTitleWhite.text = battleLevelInfo.name ;
		labelTitleBlue.text = battleLevelInfo.name ;
		
		fusingTimeSeconds = battleLevelInfo.rewardbetweentime ;
		if(battleLevelInfo.hasUnLock)
		{
			objectLocked.SetActiveRecursively(false);
			int posID = battleLevelInfo.pic_ID;
			// When ShouldForbidColosseo is true, picture ids 4 to 6 are shifted to 7 to 9 (for
			// example 5 becomes 8) before indexing the sprite-name table; the locked branch
			// applies the same remap.
			if(AssistCal.ShouldForbidColosseo() && posID >= 4 && posID <= 6)
			{
				posID += 3;
			}
			uiBackground.spriteName = ResourceString.UIBattleLevelUnLock [posID];
			buttonBackground.normalSprite = uiBackground.spriteName ;
		
			// Example with three star sprites: getStars 2 fills indexes 0 and 1 and the next loop
			// empties index 2. A negative getStars skips this loop, and Mathf.Max starts the next
			// loop at 0, so every star is emptied.
			for(int i = 0 ; i < battleLevelInfo.getStars && i < stars.Length ; i++ )
			{
				stars[i].spriteName = "GameLevel_star_1" ;
			}
			for(int i = Mathf.Max(battleLevelInfo.getStars , 0 ) ; i < stars.Length ; i++ )
			{
				stars[i].spriteName = "GameLevel_star_2" ;
			}
			
			switch( battleLevelInfo.levelType )
			{
			case BattleLevelType.Reward :
				uiBaoXiang.gameObject.SetActiveRecursively(true) ;
				startTime = battleLevelInfo.GetRewardTime() ;
				currentState = FightintgLevelState.UnlockWaitTime ;
				// Calling UpdateTime right away sets the chest sprite and labels before the first
				// poll, and may move the card straight to UnlockCanPlay if the wait has already
				// passed.
				UpdateTime() ;
				break ;
			case BattleLevelType.Normal :
			case BattleLevelType.Boss :
			default :
				currentState = FightintgLevelState.UnlockCanPlay ;
				uiBaoXiang.gameObject.SetActiveRecursively(false) ;
				break ;
			}
		}
		else
		{
			// Locked cards show every star empty and, for reward levels, the chest sprite without
			// any countdown.
			objectLocked.SetActiveRecursively(true);
			

			int posID = battleLevelInfo.pic_ID;
			if(AssistCal.ShouldForbidColosseo() && posID >= 4 && posID <= 6)
			{
				posID += 3;
			}
			uiBackground.spriteName = ResourceString.UIBattleLevelLocked [posID];
			buttonBackground.normalSprite = uiBackground.spriteName ;
			for(int i = 0 ; i < stars.Length ; i++ )
			{
				stars[i].spriteName = "GameLevel_star_2" ;
			}
			
			switch( battleLevelInfo.levelType )
			{
			case BattleLevelType.Reward :
				uiBaoXiang.gameObject.SetActiveRecursively(true) ;
				uiBaoXiang.spriteName = "jiangli_2" ;
				break ;
			case BattleLevelType.Normal :
			case BattleLevelType.Boss :
			default :
				uiBaoXiang.gameObject.SetActiveRecursively(false) ;
				break ;
			}
			currentState = FightintgLevelState.Locked ;
		}
		
		SetUnfocused() ;
	}
	
	/// <summary>
	/// Hides both timers and leaves the waiting state, which also ends the polling in Update.
	/// </summary>
	private void SetTimeOverCanPlay()
	{
		objectWhiteTime.SetActiveRecursively(false);
		objectBlackTime.SetActiveRecursively(false);
		currentState = FightintgLevelState.UnlockCanPlay ;
	}
	
	/// <summary>
	/// Remaining time is fusingTimeSeconds minus (now minus startTime). Example: wait 10800, start
	/// 1000, now 5000 gives 4000 passed, 6800 remaining, shown as 01:53:20.
	/// </summary>
	public void UpdateTime()
	{
		long currentSeconds = AssistCal.GetCurrenySeconds() ;
		long passedTime = currentSeconds - startTime ;
		if(passedTime >= fusingTimeSeconds || startTime <= 0 )
		{
			SetTimeOverCanPlay() ;
			uiBaoXiang.spriteName = "jiangli_1";
		}
		else 
		{
			uiBaoXiang.spriteName = "jiangli_2";
			long remainSeconds = fusingTimeSeconds - passedTime ;
			
			long hours = remainSeconds / 3600 ;
			long minutes = (remainSeconds % 3600) / 60 ;
			long seconds  = remainSeconds % 60 ;
			
			// Each field is padded to two digits; hours of 100 or more print with three.
			if(hours < 10 )
			{
				labelHourWhite.text = "0"+hours.ToString();
				labelHourBlack.text = "0"+hours.ToString();
			}
			else 
			{
				labelHourWhite.text = hours.ToString();
				labelHourBlack.text = hours.ToString();
			}
			
			if(minutes < 10 )
			{
				labelMinuteWhite.text = "0"+minutes.ToString();
				labelMinuteBlack.text = "0"+minutes.ToString();
			}
			else 
			{
				labelMinuteWhite.text = minutes.ToString();
				labelMinuteBlack.text = minutes.ToString();
			}
			
			if(seconds < 10 )
			{
				labelSecondWhite.text = "0"+seconds.ToString();
				labelSecondBlack.text = "0"+seconds.ToString();
			}
			else 
			{
				labelSecondWhite.text = seconds.ToString();
				labelSecondBlack.text = seconds.ToString();	
			}

		}
	}
	
	public void EnableButtons()
	{
		buttonBackground.isEnabled = true ;
	}
	
	public void DisableButtons()
	{
		buttonBackground.isEnabled = false ;
	}
	
	/// <summary>
	/// Shows the highlight and the blue title; a waiting card swaps its white timer for the black
	/// one.
	/// </summary>
	public void SetFocused()
	{
		uiChoosed.gameObject.SetActiveRecursively(true);
		labelTitleWhite.gameObject.SetActiveRecursively(false);
		labelTitleBlue.gameObject.SetActiveRecursively(true);
		
		switch(currentState )
		{
		case FightintgLevelState.Locked :
			objectWhiteTime.SetActiveRecursively(false);
			objectBlackTime.SetActiveRecursively(false);
			break ;
		case FightintgLevelState.UnlockCanPlay :
			objectWhiteTime.SetActiveRecursively(false);
			objectBlackTime.SetActiveRecursively(false);
			break ;
		case FightintgLevelState.UnlockWaitTime :
			objectWhiteTime.SetActiveRecursively(false);
			objectBlackTime.SetActiveRecursively(true);
			break ;
		}
	}
	
	/// <summary>
	/// Reverses SetFocused: the white title returns and a waiting card shows the white timer.
	/// </summary>
	public void SetUnfocused()
	{
		uiChoosed.gameObject.SetActiveRecursively(false);
		labelTitleWhite.gameObject.SetActiveRecursively(true);
		labelTitleBlue.gameObject.SetActiveRecursively(false);
		switch(currentState )
		{
		case FightintgLevelState.Locked :
			objectWhiteTime.SetActiveRecursively(false);
			objectBlackTime.SetActiveRecursively(false);
			break ;
		case FightintgLevelState.UnlockCanPlay :
			objectWhiteTime.SetActiveRecursively(false);
			objectBlackTime.SetActiveRecursively(false);
			break ;
		case FightintgLevelState.UnlockWaitTime :
			objectWhiteTime.SetActiveRecursively(true);
			objectBlackTime.SetActiveRecursively(false);
			break ;
		}
	}
}


/// <summary>
/// Holds the map markers in array order; an index here must match the same level's index in the
/// scrolling list, because UpdateItem and SetFocusedItem use it for both.
/// </summary>
public class UI_FightingLevelLeftMap : MonoBehaviour {
	[HideInInspector]
	public UI_FightingLevel_MiddleItem uiFightingMiddle ;
	public UI_FightingLevelLeftMapItem[] uiLeftMapItems ;
	
	public void Show(UI_FightingLevel_MiddleItem uiParent)
	{
		uiFightingMiddle = uiParent ;
		for( int i = 0 ; i < uiLeftMapItems.Length ; i++ )
		{
			uiLeftMapItems[i].Show(this , i) ;
		}
	}	
	
	/// <summary>
	/// Places marker i at BattleLevelMapPos[i], so that table needs at least as many entries as
	/// there are markers.
	/// </summary>
	public void UpdateState(BattleChapterInfo chapterInfo )
	{
		for(int i = 0 ; i < uiLeftMapItems.Length ; i++ )
		{
			uiLeftMapItems[i].transform.localPosition = GameRegionPos.BattleLevelMapPos[i];
		}
	}
	
	public void UpdateItem(int index , BattleLevelInfo battleLevelInfo )
	{
		uiLeftMapItems[index].UpdateItem(index , battleLevelInfo ) ;
	}
	
	public void ClickedLeftLevelButton(int index)
	{
		uiFightingMiddle.ClickedLeftLevelButton(index ) ;
	}
	
	/// <summary>
	/// Clears every marker first, so that exactly one stays highlighted.
	/// </summary>
	public void SetFocusedItem(int index )
	{
		for(int i = 0 ; i < uiLeftMapItems.Length ; i++ )
		{
			uiLeftMapItems[i].SetUnFocused() ;
		}
		uiLeftMapItems[index ].SetFocused() ;
	}
	
	public void EnableButtons()
	{
		for(int i = 0 ; i < uiLeftMapItems.Length ; i++ )
		{
			uiLeftMapItems[i].EnableButtons() ;
		}
	}
	
	public void DisableButtons()
	{
		for(int i = 0 ; i < uiLeftMapItems.Length ; i++ )
		{
			uiLeftMapItems[i].DisableButtons() ;
		}
	}
}

/// <summary>
/// One marker on the map; Show must run before a click, since the click is reported through the
/// stored map and index.
/// </summary>
public class UI_FightingLevelLeftMapItem : MonoBehaviour
{
	[HideInInspector]
	public int index ;
	[HideInInspector]
	public UI_FightingLevelLeftMap uiLeftMap ;
	public UIButton uiButton ;
	public UISprite buttonSprite ;
	public UISprite buttonSelected ;
	public UISprite[] stars ;
	
	public void Show(UI_FightingLevelLeftMap uiParent , int _index )
	{
		uiLeftMap = uiParent ;
		index = _index ;
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(uiButton.gameObject).onClick = ButtonOnClicked ;
	}
	
	public void ButtonOnClicked(GameObject button )
	{
		if(button == uiButton.gameObject)
		{
			uiLeftMap.ClickedLeftLevelButton(index) ;
		}
	}

	/// <summary>
	/// Locked levels get the locked marker and empty stars. Unlocked normal and boss levels share
	/// one marker sprite, and reward levels pick one of two sprites by hasRewardEquipment. Any
	/// other level type keeps the marker sprite set earlier.
	/// </summary>
	public void UpdateItem(int index , BattleLevelInfo battleLevelInfo)
	{
		SetUnFocused() ;
		
		if(battleLevelInfo.hasUnLock == false)
		{
			uiButton.normalSprite = "GameLevel_map_3" ;
			buttonSprite.spriteName = "GameLevel_map_3" ;
			for(int i = 0 ; i < stars.Length ; i++ )
			{
				stars[i].spriteName = "GameLevel_star_4" ;
			}
		}
		else 
		{
			switch(battleLevelInfo.levelType )
			{
			case BattleLevelType.Normal :
			case BattleLevelType.Boss :
				uiButton.normalSprite = "GameLevel_map_2" ;
				buttonSprite.spriteName = "GameLevel_map_2" ;
				break ;
			case BattleLevelType.Reward :
				if(battleLevelInfo.hasRewardEquipment == true )
				{
					uiButton.normalSprite = "GameLevel_map_5";
					buttonSprite.spriteName = "GameLevel_map_5" ;
				}
				else 
				{
					uiButton.normalSprite = "GameLevel_map_4";
					buttonSprite.spriteName = "GameLevel_map_4" ;
				}
				break ;
			}
			
			// Same star split as the cards, using this marker's own filled and empty sprites.
			for( int i = 0 ; i < battleLevelInfo.getStars && i < stars.Length ; i++ )
			{
				stars[i].spriteName = "GameLevel_star_3" ;
			}
			for(int i = Mathf.Max(0 , battleLevelInfo.getStars ) ; i < stars.Length ; i++ )
			{
				stars[i].spriteName = "GameLevel_star_4" ;
			}
		}
	}
	
	public void SetUnFocused()
	{ 
		buttonSelected.gameObject.SetActiveRecursively(false);
	}
	
	public void SetFocused()
	{
		buttonSelected.gameObject.SetActiveRecursively(true);
	}
	
	public void EnableButtons()
	{
		uiButton.isEnabled = true ;
	}
	
	public void DisableButtons()
	{
		uiButton.isEnabled = false ;
	}
}

/// <summary>
/// Scrolling list of level cards, created from a prefab on the first Show and reused afterward.
/// </summary>
public class UI_FightingLevelRightLevelList : MonoBehaviour {
	public GameObject uiGrid ;
	[HideInInspector]
	public UI_FightingLevel_MiddleItem uiMiddleItem ;
	public UIPanel uiScrollPanel ;
	public UIScrollView uiScrollView ;
	public UIScrollBar uiScrollBar ;
	
	public UIButton buttonScrollBar ;
	public UIButton buttonScrollBarFront ;
	
	public UIScrollViewFits uiScrollViewFits ;
	
	/// <summary>
	/// Number of cards created; indexes passed to UpdateItem and SetFocusedItem must stay below it.
	/// </summary>
	private int bigLevelsNumber = 7;
	public List<UI_FightingLevelBigItem> bigLevelsList ;
	
	// Use this for initialization
	void Start() {
		 // A Unity object converts to true only while it is assigned and not destroyed, so this
		 // tells UpdateScrollbars whether a scrollbar is present.
		 uiScrollView.UpdateScrollbars((bool)uiScrollBar);
	}
	
	public void Show(UI_FightingLevel_MiddleItem uiParent)
	{
		uiMiddleItem = uiParent ;
		// Cards are built only when the list is missing or empty, so repeated Show calls just
		// rebind the existing cards to this list.
		if(bigLevelsList == null || bigLevelsList.Count <= 0)
		{
		
			bigLevelsList = new List<UI_FightingLevelBigItem>() ;
			Object source = Resources.Load("UIPrefab/UIBigLevelsItem");
			for(int i = 0 ; i < bigLevelsNumber ; i++)
			{
				
				GameObject item = Instantiate(source) as GameObject ;
				item.transform.parent = uiGrid.transform ;
				// The scale is reset after parenting so each card sits at unit scale inside the
				// grid.
				item.transform.localScale = Vector3.one ;
				
				// New cards start inactive.
				item.SetActiveRecursively(false);
				
				UI_FightingLevelBigItem scriptItem = item.GetComponent< UI_FightingLevelBigItem >() ;
				bigLevelsList.Add(scriptItem) ;
			}
		}
		
		for(int i = 0 ; i < bigLevelsList.Count ; i++ )
		{
			bigLevelsList[i].Show(this , i ) ;
		}
		
		ResetListPostion() ;
	}
	
	/// <summary>
	/// Moves the list back to its starting position by zeroing both the panel's clip offset and its
	/// local y, then refreshes the scrollbar to match.
	/// </summary>
	public void ResetListPostion()
	{
		uiScrollPanel.clipOffset = Vector2.zero ;
		
		Vector3 deltaPosition = uiScrollPanel.transform.localPosition ;
		deltaPosition.y = 0;
		uiScrollPanel.transform.localPosition = deltaPosition ;
		
		uiScrollView.UpdateScrollbars((bool)uiScrollBar);
	}
	
	public void UpdateState(BattleChapterInfo chapterInfo)
	{

	}
	
	public void UpdateItem(int index , BattleLevelInfo battleLevelInfo)
	{
		bigLevelsList[index].UpdateItem(index , battleLevelInfo ) ;
	}
	
	public void ClickedBattleLevelButton(int index , FightintgLevelState currentState)
	{
		// Goes straight to the middle item's UI_FightingLevels field, bypassing the middle item's
		// own forwarding method.
		uiMiddleItem.uiFightingLevels.ClickedBattleLevelButton(index , currentState) ;
	}
	
	public void EnableButtons()
	{
		// Checking for null in the loop condition makes this a no-op before Show has built the
		// list.
		for(int i = 0 ; bigLevelsList != null && i < bigLevelsList.Count ; i++ )
		{
			bigLevelsList[i].EnableButtons() ;
		}
	}
	
	public void DisableButtons()
	{
		for(int i = 0 ; bigLevelsList != null && i < bigLevelsList.Count ; i++ )
		{
			bigLevelsList[i].DisableButtons() ;
		}
	}
	
	public void SetFocusedItem(int index , bool shouldFits)
	{
		for(int i = 0 ; i < bigLevelsList.Count ; i++ )
		{
			bigLevelsList[i].SetUnfocused() ;
		}
		
		bigLevelsList[index].SetFocused();
		
		if(shouldFits)
		{
			CenterOn(index) ;
		}
	}
	
	public void CenterOn(int index)
	{
		// Clamping to 1 through Count-2 keeps a neighbour visible beside the centered card. With 7
		// cards, index 0 centers card 1 and index 6 centers card 5.
		int index2 = Mathf.Clamp(index , 1 , bigLevelsList.Count -2 ) ;
		   
		uiScrollViewFits.CenterOn(bigLevelsList[index2].transform);
	}
}

/// <summary>
/// Connects the map and the list to UI_FightingLevels: it passes itself down in Show and relays
/// clicks back up.
/// </summary>
public class UI_FightingLevel_MiddleItem : MonoBehaviour {
	[HideInInspector]
	public UI_FightingLevels uiFightingLevels ;
	public UI_FightingLevelRightLevelList uiFightingRightLevelList ;
	public UI_FightingLevelLeftMap uiFightingLeftMap ;
	
	private int index ;
	
	public void Show(UI_FightingLevels uiParent , int _index) 
	{
		uiFightingLevels = uiParent ;
		
		index = _index ;
		
		uiFightingLeftMap.Show(this ) ;
		uiFightingRightLevelList.Show(this ) ;
	}
	
	public void UpdateState(BattleChapterInfo chapterInfo)
	{
		uiFightingRightLevelList.UpdateState(chapterInfo ) ;
		uiFightingLeftMap.UpdateState(chapterInfo) ;
	}
	
	/// <summary>
	/// The same index goes to both views, so the map markers and the list cards must be ordered
	/// alike.
	/// </summary>
	public void UpdateItem(int index , BattleLevelInfo battleLevelInfo)
	{
		uiFightingRightLevelList.UpdateItem(index , battleLevelInfo ) ;
		uiFightingLeftMap.UpdateItem(index , battleLevelInfo) ;
	}
	
	public void ClickedBattleLevelButton( int index , FightintgLevelState currentState)
	{
		uiFightingLevels.ClickedBattleLevelButton(index , currentState ) ;
	}
	
	public void ClickedLeftLevelButton(int index )
	{
		uiFightingLevels.ClickedLeftLevelButton(index ) ;
	}
	
	public void EnableButtons()
	{
		uiFightingLeftMap.EnableButtons() ;
		uiFightingRightLevelList.EnableButtons() ;
	}
	
	public void DisableButtons()
	{
		uiFightingLeftMap.DisableButtons() ;
		uiFightingRightLevelList.DisableButtons() ;
	}
}

public class UI_FightingLevel_Potion : MonoBehaviour {
	
	public UIButton buttonPotion ;
	public UISprite buttonSprite ;
	
	private UI_FightingLevels uiWeaponLevels ;
	
	public UILabel labelTime ;
	public UILabel labelFreeTop ;
	public UILabel labelFreeMiddle ;
	
	/// <summary>
	/// Server time in seconds; it stays -1 until fetched, and any negative value puts the button in
	/// the offline state.
	/// </summary>
	private long ServeTime = -1 ;
	
	//the time when get the serve time.
	private float getServeTimeToNow = -1 ;
	
	/// <summary>
	/// Estimated server seconds of the last grant, saved through GameDataSave; zero or less means
	/// no grant has been recorded.
	/// </summary>
	private long lastGetServeTime ;
	
	private ButtonStates buttonStates ;
	
	//the health potion can got every 8 hours.
	private long CooldownTime = 3600*8 ;
	
	private FlexibleRealTimeRegulator timeRegulator = new FlexibleRealTimeRegulator() ;
	
	public void Show(UI_FightingLevels parent )
	{
		uiWeaponLevels = parent ;
		gameObject.SetActiveRecursively(true);
		
		ServeTime = AssistCal.GetServeSecondsTime() ;
		if(BillingManager.instance != null)
		{
			getServeTimeToNow = BillingManager.RealTimeWhenGetServeTime ;
		}
		
		lastGetServeTime = GameDataSave.ReadLastGetHealthPotionTime();
		
		UpdateState() ;
	}
	
	/// <summary>
	/// A missing server time takes priority, then a grant that was never claimed. Otherwise
	/// TimeNotReach runs UpdateTime at once, which can move straight to CanReceiver if the cooldown
	/// has already passed.
	/// </summary>
	public void UpdateState()
	{
		if(ServeTime < 0 || getServeTimeToNow < 0)
		{
			SetButtonStates(ButtonStates.NotConnectServer) ;
		}
		else if(lastGetServeTime <= 0)
		{
			SetButtonStates(ButtonStates.CanReceiver) ;
		}
		else 
		{
			SetButtonStates(ButtonStates.TimeNotReach) ;
		}
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonPotion.gameObject ).onClick = ButtonOnClicked ;
	}
	
	void Update()
	{
		switch( buttonStates )
		{
		case ButtonStates.NotConnectServer :
		case ButtonStates.CanReceiver :
			break ;
		case ButtonStates.TimeNotReach :
			if(timeRegulator.IsTimeEnd())
			{
				timeRegulator.ResetPeriodTime(0.5f) ;
				UpdateTime() ;
			}
			break ;
		}
	}
	
	/// <summary>
	/// Estimates current server time from real time. Example: server time 1000000 fetched at
	/// realtime 20.0, now at 95.7, adds 75.7 truncated to 75, giving 1000075.
	/// </summary>
	private long GetCurrentTime()
	{
		return ServeTime + (long)(Time.realtimeSinceStartup - getServeTimeToNow) ;
	}
	
	private void SetButtonStates(ButtonStates states )
	{
		buttonStates = states ;
		switch(buttonStates)
		{
		case ButtonStates.NotConnectServer :
			buttonPotion.normalSprite = "potion_1_2" ;
			buttonSprite.spriteName = "potion_1_2" ;
			labelTime.gameObject.SetActiveRecursively(false);
			labelFreeTop.gameObject.SetActiveRecursively(false) ;
			labelFreeMiddle.gameObject.SetActiveRecursively(true) ;
			break ;
		case ButtonStates.CanReceiver :
			buttonPotion.normalSprite = "potion_1" ;
			buttonSprite.spriteName = "potion_1" ;
			labelTime.gameObject.SetActiveRecursively(false);
			labelFreeTop.gameObject.SetActiveRecursively(false) ;
			labelFreeMiddle.gameObject.SetActiveRecursively(true) ;
			break ;
		case ButtonStates.TimeNotReach :
			buttonPotion.normalSprite = "potion_1_2" ;
			buttonSprite.spriteName = "potion_1_2" ;
			// Re-arms the polling regulator and fills the label immediately, so the countdown
			// shows before the first poll.
			timeRegulator.ResetPeriodTime(0.5f) ;
			labelTime.gameObject.SetActiveRecursively(true);
			labelFreeTop.gameObject.SetActiveRecursively(true) ;
			labelFreeMiddle.gameObject.SetActiveRecursively(false) ;
			UpdateTime() ;
			break ;
		}
	}
	
	private void ButtonOnClicked(GameObject button)
	{
		if(button == buttonPotion.gameObject )
		{
			switch(buttonStates )
			{
			case ButtonStates.NotConnectServer :
				UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(" You need to connect to network to recieve the free Health Potion.");
				break ;
			case ButtonStates.CanReceiver :
				// Adds one potion to the saved count, then records and saves the grant time before
				// switching state, so the countdown starts from this grant.
				GameDataSave.SavePotionNumber(PotionType.Health , GameDataSave.ReadPotionNumber(PotionType.Health) + 1);
				lastGetServeTime = GetCurrentTime() ;	
				GameDataSave.SaveLastGetHealthPotionTime(lastGetServeTime) ;
			
				SetButtonStates(ButtonStates.TimeNotReach) ;
				UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni("You recieved a free Health Potion. You can recieve a free Health Potion every once in a while.") ;
				break ;
			case ButtonStates.TimeNotReach :
				UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni("The free Health Potion is still in the duration of the cooldown period.") ;
				break ;
			}
		}
	}
	
	public void EnableButtons()
	{
		buttonPotion.enabled = true ;
	}
	
	public void DisableButtons()
	{
		buttonPotion.enabled = false ;
	}

	/// <summary>
	/// Example: 1000 seconds after a grant, 27800 remain, shown as 07:43:20. Once 28800 have
	/// passed, the button returns to CanReceiver and polling stops.
	/// </summary>
	public void UpdateTime()
	{
		long currentTime = GetCurrentTime() ;
		long passedTime = currentTime - lastGetServeTime ;
		if(passedTime >= CooldownTime)
		{
			SetButtonStates(ButtonStates.CanReceiver );
		}
		else 
		{
			long remainSeconds = CooldownTime - passedTime ;
			long hours = remainSeconds / 3600 ;
			long minutes = (remainSeconds % 3600)/60 ;
			long seconds = remainSeconds % 60 ;
			
			string strtime = string.Empty ;
			if(hours < 10 )
			{
				strtime = "0"+ hours.ToString() ;
			}
			else 
			{
				strtime = hours.ToString();
			}
			strtime += (":") ;
			
			if(minutes < 10 )
			{
				strtime = (strtime + "0"+ minutes.ToString()) ;
			}
			else 
			{
				strtime += (minutes.ToString()) ;
			}
			strtime += (":") ;
			
			if(seconds < 10 )
			{
				strtime = (strtime + "0"+ seconds.ToString()) ;
			}
			else
			{
				strtime += (seconds.ToString()) ;
			}
			
			labelTime.text = strtime ;
		}
	}
	private enum ButtonStates
	{
		NotConnectServer ,
		CanReceiver ,
		TimeNotReach ,
	}
}
