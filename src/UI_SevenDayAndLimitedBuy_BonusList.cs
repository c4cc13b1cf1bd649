/*
 * Drives a daily-bonus panel that lets the player claim one reward per server day along a streak.
 * Show stores the parent and calls UpdateState, which reads the saved bonus table, streak count
 * and last claim day, decides whether today is already claimed, swaps the receive button for the
 * received label, and passes the state to every bonus item. Clicking receive grants the reward at
 * the streak index, saves the incremented streak and today's day, then calls UpdateState again.
 * Close is forwarded to the parent UI_SevenDay, and Start wires both buttons to one click handler.
 */
using UnityEngine;

public class UI_SevenDayAndLimitedBuy_BonusList : MonoBehaviour {
	[HideInInspector]
	public UI_SevenDay uiSevenDay;
	public UI_SevenDayAndLimitedBuy_BonusItem[] uiBonusItems;

	private DailyBonusInfo dailyBonusInfo;
	private int rewardDays;
	private bool todayHasReward;

	public UIButton buttonReceive;
	public UIButton buttonClose;
	public UILabel labelReceived;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonReceive.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;
	}

	public void Show(UI_SevenDay _uiParent)
	{
		uiSevenDay = _uiParent;
		gameObject.SetActiveRecursively(true);

		UpdateState();
	}

	private void UpdateState()
	{
		dailyBonusInfo = GameDataSave.ReadDailyBonusInfo( GameDataSave.ReadDailyBonusCurrentID() );
		rewardDays = GameDataSave.ReadDailyBonusRewardDays();

		long todayTime = AssistCal.GetServeDayTime();
		long lastUpdateTime = GameDataSave.ReadDailyBonusUpdateTime();
		// Days are compared as whole-day counts: last=100, today=100 means already claimed;
		// today=101 continues the streak; today=103 resets rewardDays to 0 in memory, which is
		// saved only on the next claim.
		if( todayTime == lastUpdateTime ){
			todayHasReward = true;
		}
		else if( todayTime - lastUpdateTime == 1 ){
			todayHasReward = false;
		}
		else
		{
			rewardDays = 0;
			todayHasReward = false;
		}

		// replace with ReceiveButton or ReceiveLabel
		if( todayHasReward ){
			buttonReceive.gameObject.SetActiveRecursively( false );
			labelReceived.gameObject.SetActiveRecursively( true );
		}
		else
		{
			labelReceived.gameObject.SetActiveRecursively( false );
			buttonReceive.gameObject.SetActiveRecursively( true );
		}

		// update bonus items state
		for( int index = 0; index < uiBonusItems.Length; index ++ ){
			uiBonusItems[index].UpdateState( dailyBonusInfo, index, todayHasReward, rewardDays );
		}
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	private void ButtonOnClicked(GameObject button)
	{
		if( button == buttonReceive.gameObject ){
			ClickedReceive();
		}
		else if( button == buttonClose.gameObject ){
			uiSevenDay.ButtonOnclicked( UI_SevenDay.SevenDayButtons.Close );
		}
	}

	public void EnableButtons()
	{
		buttonReceive.isEnabled = true;
	}

	public void DisableButtons()
	{
		buttonReceive.isEnabled = false;
	}

	public void ClickedReceive()
	{
		// rewardDays indexes both parallel lists; for Coins and Diamond the rewardIDList entry is
		// the amount added, for Gem and Potion it is the item ID.
		switch( dailyBonusInfo.rewardTypeList[ rewardDays ] ){
		case RewardType.Coins:
			GameDataSave.SaveGoldNumber( GameDataSave.ReadGoldNumber() + dailyBonusInfo.rewardIDList[ rewardDays ] );
			UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
			UI_Manage.GetInstance().uiSevenDayAndBuyCreator.UpdateMoney();
			break;
		case RewardType.Diamond:
			GameDataSave.SaveDiamondNumber( GameDataSave.ReadDiamondNumber() + dailyBonusInfo.rewardIDList[ rewardDays ] );
			UI_Manage.GetInstance().uiCoinAndDiamond.UpdateMoney();
			UI_Manage.GetInstance().uiSevenDayAndBuyCreator.UpdateMoney();
			break;
		case RewardType.Gem:
			if( !AssistCal.IsGemBagsFull() ){
				GameDataSave.AddAchievementGainGems ();
				AssistCal.SetAndSaveWeaponOwneds( dailyBonusInfo.rewardIDList[ rewardDays ] );
			}
			else{
				// Returning here skips saving the streak and claim day, so the day stays claimable
				// once gem bag space frees up.
				UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[0], 1.5f);
				return;
			}
			break;
		case RewardType.Potion:
			AssistCal.SetAndSaveWeaponOwneds( dailyBonusInfo.rewardIDList[ rewardDays ] );
			break;
		}

		// Saving today's day makes the following UpdateState see todayTime == lastUpdateTime and
		// show the received label.
		rewardDays ++;
		GameDataSave.SaveDailyBonusRewardDays( rewardDays );
		GameDataSave.SaveDailyBonusUpdateTime( AssistCal.GetServeDayTime() );

		UpdateState();
		AndroidUnityInteract.FlurryTouched (AndroidUnityInteract.FlurryType.daily_bonus, rewardDays);
	}
}
