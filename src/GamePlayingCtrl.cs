/*
 * Drives one battle scene from loading to settlement. Awake stores the static instance, resets the
 * random record, builds the logic data and FSM entity and initializes both players; Start sends
 * the opening FSM messages. Update shows loading progress until the loading screen, both players
 * and other asset downloads finish, then runs SetLoadSuccess and InitUI once, and afterwards
 * updates input, swipe, logic entity, controller and both players each frame while time runs.
 * GameOverSettlement builds a FightingRewardInfo and saves coins and diamonds at once;
 * SaveLevelReward persists the rest once, from LoadTransitionScene or on pause.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SkillInfo;

/// <summary>
/// Per-battle attack counters that JudgeCurrentLevelStars turns into a hit ratio; RertyGame zeroes
/// them through ClearAttactInfo. The static LogicTime belongs to no instance, so replacing this
/// object in Awake leaves it untouched.
/// </summary>
public class GamePlayingCtrlData
{
	///////////////////////////////////////////////////////////////

	// data member
	public static float LogicTime = 0.0f;

	public int AttackSumNumber = 0;	   // 显示该场战斗我发动的攻击数	
	public int AttackDefendNumber = 0; // 显示该场战斗我成功防御敌人的攻击数
	public int AttackBehurtNumber = 0; // 显示该场战斗敌人伤害我到的攻击数

	// function
	public void ClearAttactInfo()
	{
		AttackSumNumber = 0;
		AttackDefendNumber = 0;
		AttackBehurtNumber = 0;
	}


}
/// <summary>
/// Scene-wide controller reached through GetInstance; the players, camera controller, shadow
/// component and asset manager come from the Inspector and are used directly by Awake, Start and
/// Update.
/// </summary>
public class GamePlayingCtrl : MonoBehaviour 
{
	///////////////////////////////////////////////////////////////
	// private static member
	static GamePlayingCtrl instance = null;
	
	///////////////////////////////////////////////////////////////
	
	// score visual member
	public LoadingAssetsMangers loadingAssetManager;
	/// <summary>
	/// Overwritten in Awake with a new controller bound to MyPlayer, so a value set in the
	/// Inspector is replaced.
	/// </summary>
	public MyControlPlayer MyControlPlayer;
	public Player MyPlayer;
	public Player AIPlayer;
	public CharacterShadowTest shadowCtr;
	
	// entity and data member
	public GamePlayingCtrlEntity m_dGPCEntity;
	public GamePlayingCtrlData  m_dGameLogicCtrlData;

	public MainCameraCtrl mainCameraCtrl;
	
	/// <summary>
	/// Stays false while loading; Update sets it once, right after SetLoadSuccess and InitUI, and
	/// from then on runs the game loop.
	/// </summary>
	public bool hasInitUI = false;
	
	/// <summary>
	/// Last value sent to the loading bar; written only while hasInitUI is false.
	/// </summary>
	float curProgress = 0;
	
	////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>
	/// The instance.
	/// </returns>
	public static GamePlayingCtrl GetInstance()
	{
		// Null until this object's Awake runs, and again after LoadTransitionScene clears it
		// before leaving the scene.
		return instance;
	}
	
	//////////////////////////////////////////////////////////////
	void Awake()
	{
		// Logs the time since the previous loading checkpoint, then moves the checkpoint here so
		// the "Loading all cost" log in Update measures only the in-scene loading.
		Debug.Log ("Loading Scene cost :" + (Time.realtimeSinceStartup - GameLoadingCtrl.LoadingCurrentTime).ToString());
		GameLoadingCtrl.LoadingCurrentTime = Time.realtimeSinceStartup;

		// static pointer point to This Scene
		instance = this;

		// Each fight records its random draws afresh.
		MyRange.ClearMyRange();
		
		// create the logic ctrl data 
		m_dGameLogicCtrlData = new GamePlayingCtrlData();
		
		// initialize the FSM für game Logic
		m_dGPCEntity = new GamePlayingCtrlEntity(this);
		
		// make my player  initialize
		MyPlayer.InitPlayer(false);
		
		// make my targe player initialize
		AIPlayer.InitPlayer(true);
		
		// Initialize my player 
		MyControlPlayer = new MyControlPlayer(MyPlayer, MyControlPlayerStates.GameStartState.GetInstance());
		
		// Loads stored daily-task and achievement progress; LoadTransitionScene writes it back
		// when the battle ends.
		GameDataSave.ReadFightingSuccessDialyTask();
		GameDataSave.ReadFightingSuccessAchievement();
	}
	
	/// <summary>
	/// Holds only one earlier scale, so calls do not nest: from 1, SetTimeScale(0.2) then
	/// SetTimeScale(0) makes RecoverTimeScale restore 0.2, not 1.
	/// </summary>
	static float lastTimeScale = 1f;
	
	public static void SetTimeScale(float timeScale)
	{
		lastTimeScale = Time.timeScale;
		Time.timeScale = timeScale;
	}
	
	public static void RecoverTimeScale()
	{
		Time.timeScale = lastTimeScale;
	}
	
	// init the data of logic 
	void Start ()
	{
		// Start sends the opening messages in order: my player is told it is controlled, the AI
		// that the game starts, the controller enters GameStartState, and the logic entity
		// messages itself to wait for the first touch.
		UISceneCtrl.loadInterface = UIInterface.GameLevel;
		
		PlayerShaderEffectsCtrl.GetInstance().Hide();
		
		// The camera stays hidden during loading; SetLoadSuccess reactivates it and places it at
		// the battle-ready position.
		mainCameraCtrl.gameObject.SetActiveRecursively(false);
		
		// 第几关战斗
		AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Battlelevel_start, GameDataSave.ReadCurrentBattleLevelID());
		
		
		// message info
		MessageDispatcher.GetInstance().DispatchMsg(m_dGPCEntity.ID(), MyPlayer.m_player.ID(), FSMMessageType.BeControlled);
		
		// send message to targer player
		MessageDispatcher.GetInstance().DispatchMsg(m_dGPCEntity.ID(), AIPlayer.m_player.ID(), FSMMessageType.GameStart);
		
		// transform to wait state
		MyControlPlayer.GetFSM().ChangeState(MyControlPlayerStates.GameStartState.GetInstance());
		
		// i play first
		MessageDispatcher.GetInstance().DispatchMsg(m_dGPCEntity.ID(), m_dGPCEntity.ID(), FSMMessageType.WaitingTouchFightingState);
		
		
	}
	
	/// <summary>
	/// Runs once from Update right after SetLoadSuccess: swaps the menu music for the pre-battle
	/// track, hides the loading screen, fades out the background and shows the fighting UI with
	/// fresh counters.
	/// </summary>
	public void InitUI()
	{
		AudioController.GetInstance().StopMusic(AudioName.Music_background_menu);
		AudioController.GetInstance().PlaySound(AudioName.Music_background_prepareBattle);
		
		// turn the on off ui
		UI_Manage.GetInstance().uiGameLoading.Hide();
		UI_Manage.GetInstance().uiBackgroud.PlayDisappearAni();
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Fighting_Show);

		UI_Manage.GetInstance().uiFightingCreator.ResetAvoidNumber();
		UI_Manage.GetInstance().uiFightingCreator.SetDefendButtonBackground (true);
	}
	/// <summary>
	/// Called once when all loading checks pass. Loading caches and player loading assets are
	/// dropped, then unused resources are unloaded and collected, before the players and the camera
	/// are activated.
	/// </summary>
	void SetLoadSuccess()
	{
		LoadOtherAssets.ClearCache();
		loadingAssetManager.ClearPlayersAsset();
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		//place player
		MyPlayer.gameObject.SetActiveRecursively(true);
		AIPlayer.gameObject.SetActiveRecursively(true);
		MyPlayer.animationCtrl.PlayAnimationEnforce(0.9f, animation_type.Move_Stance);
		AIPlayer.animationCtrl.PlayAnimationEnforce(1.1f, animation_type.Move_Stance);
	
		// Shadows are switched on or off from AssistCal.CanGenerateShadow each time a battle
		// finishes loading.
		if(AssistCal.CanGenerateShadow())
		{
			this.shadowCtr.enabled = true;
		}
		else
		{
			this.shadowCtr.enabled = false;
		}
	
		mainCameraCtrl.gameObject.SetActiveRecursively(true);
		mainCameraCtrl.SetCameraPosAndAngle(CameraPos.BattleReadyPos);
	}

	// bitch game loop run here
	// my target logic update order
	// 1、Swipe Update()   2、Player Update() 3、Target Player Update() 
	void Update () 
	{
		// if the map has been rendered
		if(!hasInitUI && (!UI_Manage.GetInstance().uiGameLoading.GetLoadingOver () || 
		!this.MyPlayer.m_dPlayerData.playerGeneratePara.isFinish || 
		!this.AIPlayer.m_dPlayerData.playerGeneratePara.isFinish ||
		!LoadOtherAssets.IsAllOtherAssetsWWWDone()))
		{	
			
			// Progress is the mean of both players' generation progress, mapped onto the part of
			// the bar above LoadPlayingMaxProgress. Example: with that value at 0.6 and players at
			// 0.5 and 1.0, the mean 0.75 gives 0.6 + 0.4 × 0.75 = 0.9.
			curProgress = MyPlayer.m_dPlayerData.playerGeneratePara.currentProgress;
			curProgress = (curProgress + AIPlayer.m_dPlayerData.playerGeneratePara.currentProgress) / 2;
			curProgress = Mathf.Lerp (GameLoadingCtrl.LoadPlayingMaxProgress, 1.0f ,curProgress);
			// Values within 0.002 of the end are snapped to 1 so the bar reads full.
			if (curProgress> 0.998f){
				curProgress = 1.0f;
			}
			UI_Manage.GetInstance().uiGameLoading.SetProgress(curProgress);
			return;
		}
		
		// Reached on the first frame where the loading screen, both players and the other asset
		// downloads all report done.
		if(!hasInitUI)
		{
			Debug.Log ("************************************************");
			Debug.Log ("Loading all cost :" +(Time.realtimeSinceStartup - GameLoadingCtrl.LoadingCurrentTime).ToString());
			SetLoadSuccess();
			InitUI();
			hasInitUI = true;
			
			return;
		}
		
		// A near-zero time scale counts as paused: nothing below runs, so LogicTime and
		// ParamLoader.GameUpdateTime stop advancing.
		if(Time.timeScale < 0.0001f)
		{
			return;
		}
		
		// update the game time static veriable
		ParamLoader.GameUpdateTime = Time.deltaTime;
		// Adds scaled frame time, so slow motion set through SetTimeScale slows logic time as
		// well.
		GamePlayingCtrlData.LogicTime += Time.deltaTime;

		// user input update m_Input device 
		InputPoolUpdate.MyUpdate();
		
		// visual object update  swipe contorl update
		MySwipeRecognizer.MyUpdate();
		
		// main logic of game 
		m_dGPCEntity.MyUpdate();
		
		this.MyControlPlayer.MyUpdate();
		
		// my target update
		MyPlayer.MyUpdate();
		
		// enemy update
		AIPlayer.MyUpdate();	
	}
	
	// load next scene
	public void LoadScene()
	{
		// Hides the fighting UI and shows the background at once; the scene change itself waits in
		// LoadTransitionScene.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Fighting_Hide);

		UI_Manage.GetInstance().uiBackgroud.PlayAppearAni(true);
		StartCoroutine(LoadTransitionScene(0.5f));
	}
	
	// stay time, and then load  scene
	IEnumerator LoadTransitionScene(float time) 
	{
	    // WaitForSeconds counts scaled time, so with Time.timeScale at zero this wait does not
	    // end.
	    yield return new WaitForSeconds(time);
		
		UI_Manage.GetInstance().uiGameLoading.Show(GameLoadingType.LoadingScene, null);
		UI_Manage.GetInstance().uiGameLoading.ShowCurrntProgress(0);
			
		// save the player weman and weapon
		GameObject player = MyPlayer.animationCtrl.charactorHolder.gameObject;
		// The player's character object is kept for the menu: its trail and SwooshTest component
		// are destroyed, it is deactivated and handed to UIGenneratePlayer.
		SwooshTest swooshTest = player.GetComponent<SwooshTest>();
		
		Destroy(swooshTest._trail);
		Destroy(swooshTest);
		
		player.SetActiveRecursively(false);
		UIGenneratePlayer.GetInstance().SetPlayerInit(player);
		
		// store the daily task and achievement
		GameDataSave.SaveFightingSuccessDialyTask();
		// Daily-task and achievement progress read in Awake is written back here.
		GameDataSave.SaveFightingSuccessAchievement();
		
		if(TutorialStageControl.IsTutorial())
		{
			TutorialStageControl.SetFlurry();
		}
		AudioController.GetInstance().StopAllSounds();
		// Tells the loading flow to go on to the UI once TransitionScene is loaded.
		GameLoadingCtrl.loadingWhichScene = LoadGameScene.Loading_UI;
		
		// pass the reward
		SaveLevelReward();
		
		// save current blood
		bool test = GameDataSave.ReadIsFullBlood();
		int currentBlood = GameDataSave.ReadPlayerCurrentBlood(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax);
		// Blood carried to the next battle: below max and above zero saves the current value and
		// marks not full; at zero or below nothing is written, so the stored values stay; at max
		// marks full. Example: BloodMax 500 and BloodCurrent 320 saves 320 of 500 with the full
		// flag false.
		if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent  < MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax)
		{
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent <= 0)
			{
			}
			else
			{
				GameDataSave.SaveIsFullBlood(false);
				GameDataSave.SavePlayerCurrentBlood(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent, MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax);
			}
		}
		else
		{
			GameDataSave.SaveIsFullBlood(true);
			GameDataSave.SavePlayerCurrentBlood(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent, MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax);
		}
		
		// Destory the static pointer 
		instance = null;
		// load next scene
		Application.LoadLevelAsync("TransitionScene");
	}

	/// <summary>
	/// Null until GameOverSettlement; SaveCoinAndDiamondAdd and SaveLevelReward read it, and its
	/// hasSaveReward flag limits SaveLevelReward to one run per settlement.
	/// </summary>
	public FightingRewardInfo fightingRewardInfo;

	/// <summary>
	/// Builds the settlement for the current battle level. A win uses the win reward fields, may
	/// restore blood, and decides drops, stars and unlocks; a loss uses the lose reward fields
	/// only. Bonuses are derived from the base reward, exp and levels are resolved in IfLevelUp,
	/// and coins and diamonds are saved immediately while everything else waits for
	/// SaveLevelReward.
	/// </summary>
	public void GameOverSettlement(bool playerWin)
	{
		fightingRewardInfo = new FightingRewardInfo();
		
		BattleLevelInfo battleLevelInfo = BattleLevelLoad.GetBattleLevelInfo(GameDataSave.ReadCurrentBattleLevelID());
		int coins = GameDataSave.ReadGoldNumber();
		int exp = GameDataSave.ReadExpNumber();
		
		int battleLevelInfoRewardCoins = Mathf.Max(0, battleLevelInfo.rewardCoins);
		int battleLevelInfoRewardExp = Mathf.Max(0, battleLevelInfo.rewardExp);
		
		int playerExpAdd = 0;
		int playerCoinsAdd = 0;
		
		// battle info
		fightingRewardInfo.playerWined = playerWin;
		
		// if player wined
		if(playerWin)
		{
			// recover the blood, according to the victory layer
			int currentBlood = MyPlayer.m_player.GetCurrentBlood();
			// With the talent on, recoverBleedRatio of max blood is added, truncated and capped at
			// BloodMax. Example: max 1000, current 400 and ratio 0.3 give 700.
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.victoryHornOn)
			{
				currentBlood += (int)(MyPlayer.m_player.GetMaxBlood() * MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.recoverBleedRatio);
				
				currentBlood = Mathf.Min(currentBlood, MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax);
				MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent = currentBlood;
			}
			
			fightingRewardInfo.currentBlood = currentBlood;
			fightingRewardInfo.maxBlood = MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;
			
			// coins info
			coins = GameDataSave.ReadGoldNumber();
			
			// exp info
			exp = GameDataSave.ReadExpNumber();
			
			battleLevelInfoRewardCoins = Mathf.Max(0, battleLevelInfo.rewardCoins);
			battleLevelInfoRewardExp = Mathf.Max(0, battleLevelInfo.rewardExp);
			
			// priceType decides in SaveCoinAndDiamondAdd whether the coin reward goes to gold or
			// to diamonds.
			fightingRewardInfo.priceType = battleLevelInfo.rewardCoinType;
			
			playerExpAdd = 0;
			playerCoinsAdd = 0;
			
			// my evil player talent add some  effect
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.moreCoinsOn)
			{
				// The talent bonus is a truncated share of the base reward. Example: base 150 with
				// coinsAddRatio 0.2 adds 30.
				playerCoinsAdd = (int)(battleLevelInfoRewardCoins * MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.coinsAddRatio);
			}
			
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.moreExpOn)
			{
				playerExpAdd += (int)(battleLevelInfoRewardExp * MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.expAddRatio);
			}
			
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.potionEated.eatedExperience)
			{
				PotionInfo potionInfo = PotionLoad.GetPotionInfo(PotionType.Experience);
				// The experience potion's para1 is a percentage, raised by potionRatio when the
				// advanced talent is on. Example: base exp 200, para1 50 and expAddRatio 0.1 give
				// 20 + 100 = 120 bonus exp.
				float ratio =(float)potionInfo.para1 / 100.0f;
				if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.advancedPoisonOn)
				{
					ratio += MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.potionRatio;
				}
				
				playerExpAdd += (int)(battleLevelInfoRewardExp * ratio);
				
			}
			
			
			// reward items
			GetRewardItems(battleLevelInfo, fightingRewardInfo);
	
			// score we get
			JudgeCurrentLevelStars(battleLevelInfo, fightingRewardInfo);		
	
			// unlock the other battle levels
			UnLockOtherLevels(battleLevelInfo, fightingRewardInfo);
		}
		else
		{
			// coins info
			coins = GameDataSave.ReadGoldNumber();
			
			// exp info
			exp = GameDataSave.ReadExpNumber();
			
			// A loss pays the lose rewards with the same talent and potion bonuses but grants no
			// items, stars or unlocks, and leaves blood unchanged.
			battleLevelInfoRewardCoins = Mathf.Max(0, battleLevelInfo.rewardCoinsLose);
			battleLevelInfoRewardExp = Mathf.Max(0, battleLevelInfo.rewardExpLose);			
			
			// my evil player talent add some  effect
			fightingRewardInfo.priceType = battleLevelInfo.rewardCoinTypeLose;
			
			playerExpAdd = 0;
			playerCoinsAdd = 0;
			
			// my evil player talent add some  effect
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.moreCoinsOn)
			{
				playerCoinsAdd = (int)(battleLevelInfoRewardCoins * MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.coinsAddRatio);
			}
			
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.moreExpOn)
			{
				playerExpAdd += (int)(battleLevelInfoRewardExp * MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.expAddRatio);
			}
			
			if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.potionEated.eatedExperience)
			{
				PotionInfo potionInfo = PotionLoad.GetPotionInfo(PotionType.Experience);
				float ratio =(float)potionInfo.para1 / 100.0f;
				if(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.advancedPoisonOn)
				{
					ratio += MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.potionRatio;
				}
				
				playerExpAdd += (int)(battleLevelInfoRewardExp * ratio);
			}
		}
		
		// exp info;
		fightingRewardInfo.ExpBase = battleLevelInfoRewardExp;
		// Bonuses are kept at zero or above; ExpBase and ExpAdd feed IfLevelUp, and CoinsBase plus
		// CoinsAdd feed SaveCoinAndDiamondAdd.
		fightingRewardInfo.ExpAdd = Mathf.Max(0, playerExpAdd);
		fightingRewardInfo.CoinsBase = battleLevelInfoRewardCoins;
		fightingRewardInfo.CoinsAdd = Mathf.Max(0, playerCoinsAdd);
		
		// if level up
		IfLevelUp(fightingRewardInfo);
		
		// The played level, carrying its updated stars and drop flags, is added after any levels
		// unlocked above; SaveLevelReward writes them in this order.
		fightingRewardInfo.battleLevelInfo.Add(battleLevelInfo);
			
		// save the coins
		SaveCoinAndDiamondAdd();
	}
	
	// Judge current level stars
	void JudgeCurrentLevelStars(BattleLevelInfo battleLevel, FightingRewardInfo fightingRewardInfo)
	{
		int currentLevelGetStars = 3;
		float hitRatio = 1.0f;

		if(this.m_dGameLogicCtrlData.AttackSumNumber <= 0)
		{
			hitRatio = 1.0f;
		}
		else
		{
			hitRatio = 1.0f - (float) this.m_dGameLogicCtrlData.AttackBehurtNumber / (float) this.m_dGameLogicCtrlData.AttackSumNumber;
		}
		
		if(hitRatio >= 0.99f)
		{
			currentLevelGetStars = 3;	
		}
		else if(hitRatio >= 0.6f && hitRatio < 0.99f)
		{
			currentLevelGetStars = 2;	
		}
		else{
			currentLevelGetStars = 1;	
		}
		
		// check my current level stars
		if(battleLevel.getStars <= 0)
		{
			// 首次通关
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Battlelevel_FirstWin, GameDataSave.ReadCurrentBattleLevelID());
			
			// First clear: stars are stored as earned and all of them count toward the difficulty
			// total.
			battleLevel.getStars = currentLevelGetStars;
			fightingRewardInfo.shouldAddDifficultyThreeStars = true;
			fightingRewardInfo.difficulty = battleLevel.difficult;
			fightingRewardInfo.addStars = currentLevelGetStars;
		}
		else if(battleLevel.getStars > 0)
		{
			// Later clears count only an improvement: 1 stored and 3 earned adds 2; an equal or
			// lower result changes nothing.
			if(battleLevel.getStars < currentLevelGetStars)
			{
				fightingRewardInfo.addStars = currentLevelGetStars - battleLevel.getStars;
				
				battleLevel.getStars = currentLevelGetStars;
				fightingRewardInfo.shouldAddDifficultyThreeStars = true;
				
				fightingRewardInfo.difficulty = battleLevel.difficult;
			}
		}
		
		// add three star achievement
		if(currentLevelGetStars == 3)
		{
			// Set on every 3-star fight, even when the level already had 3 stars.
			fightingRewardInfo.shouldAddAchievementThreeStars = true;
		}
		
		fightingRewardInfo.getStars = currentLevelGetStars;
		
		// Only reward levels raise this achievement.
		switch(battleLevel.levelType)
		{
		case BattleLevelType.Reward:
			fightingRewardInfo.shouldAddAchievementRewardLevel = true;
			break;
		}
	}
	/// <summary>
	/// Applies this battle's exp to the stored exp and level. At or above the level cap, exp shows
	/// as 1 of 1 and no level is gained.
	/// </summary>
	void IfLevelUp(FightingRewardInfo fightingRewardInfo)
	{		
		int currentLevel = GameDataSave.ReadPlayerCurrentLevel();
		int maxLevel = GameDataSave.ReadLevelSumNumber();
		
		fightingRewardInfo.CurrentLevel = currentLevel;
	
		if(currentLevel >= maxLevel)
		{
			fightingRewardInfo.LevelUp = 0;
			fightingRewardInfo.currentExp = 1;
			fightingRewardInfo.NextExp = 1;
			return;
		}
	
		LevelUpInfo levelUpInfo = LevelUpLoad.GetLevelUpInfo(currentLevel);
		int exp = GameDataSave.ReadExpNumber();
		exp += fightingRewardInfo.ExpBase;
		exp += fightingRewardInfo.ExpAdd;
	
		// Not enough for the next level: show the new total against the threshold.
		if(exp < levelUpInfo.levelUpExp)
		{
			fightingRewardInfo.LevelUp = 0;
			fightingRewardInfo.currentExp = exp;
			fightingRewardInfo.NextExp = levelUpInfo.levelUpExp;
			return;
		}
	
		// Each level subtracts its threshold, grants its rewards and loads the next threshold; exp
		// rewards are added back and can trigger further levels. Example: level 3 with 80 stored
		// and 50 earned has 130; threshold 100 leaves 30 at level 4, which is then compared with
		// level 4's threshold.
		while(currentLevel < maxLevel && exp >= levelUpInfo.levelUpExp)
		{
			// got the left exp
			exp -= levelUpInfo.levelUpExp;
		
		
			fightingRewardInfo.LevelUp ++;
			// differrent level up, have differrent item rewards
			for(int i = 0; i < levelUpInfo.rewardSum; i++)
			{
				// priceTypes and priceRewards are parallel arrays read up to rewardSum; other
				// price types are ignored.
				switch(levelUpInfo.priceTypes[i])
				{
					case PriceType.Diamond:
						fightingRewardInfo.levelUpAddDiamond += levelUpInfo.priceRewards[i];
						break;
					case PriceType.Gold:
						fightingRewardInfo.levelUpAddCoin += levelUpInfo.priceRewards[i];
						break;
					case PriceType.Exp:
						exp += levelUpInfo.priceRewards[i];
						break;
					case PriceType.SP:
						fightingRewardInfo.levelUpAddSkills += levelUpInfo.priceRewards[i];
						break;
				}
			}
		
			// got the next exp
			currentLevel ++;
			if(currentLevel <= maxLevel)
			{
				
				levelUpInfo = LevelUpLoad.GetLevelUpInfo(currentLevel);
			}
		}
		
		// Reaching the cap sets the display to 1 of 1, and SaveLevelReward then stores exp 1.
		if(currentLevel >= maxLevel)
		{
			fightingRewardInfo.currentExp = 1;
			fightingRewardInfo.NextExp = 1;
		}
		else
		{
			
			fightingRewardInfo.currentExp = exp;
			fightingRewardInfo.NextExp = levelUpInfo.levelUpExp;
		}
		
		fightingRewardInfo.CurrentLevel = currentLevel;
	}
	
	// judge the other levels can be unlock or not ?
	void UnLockOtherLevels(BattleLevelInfo battleLevel, FightingRewardInfo fightingRewardInfo)
	{
		// Called after JudgeCurrentLevelStars, so battleLevel already holds the new star count; it
		// is used in place of a fresh load of the same ID.
		BattleChapterInfo chapterInfo = BattleLevelLoad.GetChapterInfo(battleLevel.difficult, battleLevel.chapter);
		BattleLevelInfo[] battleLevelInfos = new BattleLevelInfo[chapterInfo.levelList.Count];
		int totalStars = 0;
		
		// sum this battle stars 
		bool AllLevelHasUnlock = true;
		for(int i = 0; i < battleLevelInfos.Length; i++)
		{
			if(chapterInfo.levelList[i] != battleLevel.ID)
			{
				battleLevelInfos[i] = BattleLevelLoad.GetBattleLevelInfo(chapterInfo.levelList[i]);
			}
			else
			{
				battleLevelInfos[i] = battleLevel;
			}
			
			// Stars count only from unlocked levels with positive stars; the chapter counts as all
			// unlocked only if every level is unlocked and none has negative stars.
			if(battleLevelInfos[i].hasUnLock && battleLevelInfos[i].getStars > 0)
			{
				totalStars += battleLevelInfos[i].getStars;
			}
			
			if(!battleLevelInfos[i].hasUnLock || battleLevelInfos[i].getStars < 0)
			{
				AllLevelHasUnlock = false;
			}
		}
		
		// if the stars is enough to unlock the connected level
		if(AllLevelHasUnlock && totalStars >= 12 && battleLevelInfos[battleLevelInfos.Length - 1].backLevels > 0)
		{
			// save the boss level
			BattleLevelInfo bossLevel = BattleLevelLoad.GetBattleLevelInfo(battleLevelInfos[battleLevelInfos.Length - 1].backLevels);
			// With all levels unlocked, at least 12 stars and a positive backLevels on the last
			// listed level, that target is unlocked. Example: five levels with 3, 3, 2, 2 and 2
			// stars total 12 and qualify.
			bossLevel.hasUnLock = true;
			
			// get the all current battal levels and saveit
			fightingRewardInfo.battleLevelInfo.Add (bossLevel);
			
			// A target in another difficulty also marks that difficulty unlocked; the flag array
			// holds difficulty 1 at slot 0, and SaveLevelReward persists it.
			if(bossLevel.difficult != battleLevelInfos[battleLevelInfos.Length - 1].difficult)
			{
				fightingRewardInfo.shouldSaveDiffUnlock = true;
				GameDataSave.DifficultyHasUnlock[bossLevel.difficult - 1] = true;
			}
			
		}
		
		// While some level in the chapter is still locked, the played level's own backLevels
		// target is unlocked instead.
		if(!AllLevelHasUnlock && battleLevel.backLevels > 0)
		{
			BattleLevelInfo level2 = BattleLevelLoad.GetBattleLevelInfo(battleLevel.backLevels);
			level2.hasUnLock = true;
			fightingRewardInfo.battleLevelInfo.Add (level2);
		}
	}
	
	/// <summary>
	/// Decides item rewards for a win. Reward levels record the clear time and their fixed reward.
	/// One roll against a drop chance decides a trophy; if the dropped item is a weapon already
	/// owned, the additional item is given instead.
	/// </summary>
	void GetRewardItems(BattleLevelInfo battleLevel, FightingRewardInfo fightingRewardInfo)
	{
		// reward items if this levels is a reward levels
		if(battleLevel.levelType == BattleLevelType.Reward)
		{
			battleLevel.passRewardLevelTime = AssistCal.GetCurrenySeconds().ToString();
			fightingRewardInfo.isRewardLevel = true;
			fightingRewardInfo.rewardItemsType = battleLevel.rewardItemsType;
			fightingRewardInfo.rewardItems = battleLevel.rewardItemsID;
		}
		
		// Until a first-time drop succeeds, the first-time chance and item are used;
		// hasRewardEquipment is set only when that roll succeeds, so a failed roll is tried again
		// on the next win.
		if(!battleLevel.hasRewardEquipment)
		{
			// A drop happens when the roll is below the chance: with a chance of 30, rolls under
			// 30 drop.
			if(MyRange.GetRandomInt(1, 100) < battleLevel.dropChance_FirstTime)
			{
				if(battleLevel.dropItemsType_FirstTime == RewardType.Weapon && AssistCal.GetWeaponOwneds(battleLevel.dropItemsID_FirstTime))
				{
					fightingRewardInfo.hasTrophy = true;
					fightingRewardInfo.dropItemsType = battleLevel.dropItemsType_Additional;
					fightingRewardInfo.dropItemsID = battleLevel.dropItemsID_Additional;
				}
				else
				{
					fightingRewardInfo.hasTrophy = true;
					fightingRewardInfo.dropItemsType = battleLevel.dropItemsType_FirstTime;
					fightingRewardInfo.dropItemsID = battleLevel.dropItemsID_FirstTime;
				}
				battleLevel.hasRewardEquipment = true;
			}			
		}
		else
		{
			if(MyRange.GetRandomInt(1, 100) < battleLevel.dropChance)
			{
				if(battleLevel.dropItemsType == RewardType.Weapon && AssistCal.GetWeaponOwneds(battleLevel.dropItemsID))
				{
					fightingRewardInfo.hasTrophy = true;
					fightingRewardInfo.dropItemsType = battleLevel.dropItemsType_Additional;
					fightingRewardInfo.dropItemsID = battleLevel.dropItemsID_Additional;
				}
				else
				{
					fightingRewardInfo.hasTrophy = true;
					fightingRewardInfo.dropItemsType = battleLevel.dropItemsType;
					fightingRewardInfo.dropItemsID = battleLevel.dropItemsID;
				}
			}				
		}
	}
	
	void SaveCoinAndDiamondAdd()
	{
		// Only gold and diamonds are handled here; weapons, gems and potions wait for AddReward in
		// SaveLevelReward. Skipped once the reward has been saved.
		if(fightingRewardInfo == null || fightingRewardInfo.hasSaveReward ==true)
		{
			return;
		}
		
		int diamonds = GameDataSave.ReadDiamondNumber();
		int coins = GameDataSave.ReadGoldNumber();
	
		switch(fightingRewardInfo.priceType)
		{
		case PriceType.Gold:
			coins += fightingRewardInfo.CoinsBase + fightingRewardInfo.CoinsAdd;
			break;
		case PriceType.Diamond:
			diamonds += fightingRewardInfo.CoinsBase + fightingRewardInfo.CoinsAdd;
			break;
		}
		
		// Level-up coins and diamonds are added whatever the priceType.
		coins += fightingRewardInfo.levelUpAddCoin;
		diamonds += fightingRewardInfo.levelUpAddDiamond;
		
		if(fightingRewardInfo.isRewardLevel)
		{
			switch(fightingRewardInfo.rewardItemsType)
			{
			case RewardType.Coins:
				coins += fightingRewardInfo.rewardItems;
				break;
			case RewardType.Diamond:
				diamonds += fightingRewardInfo.rewardItems;
				break;
			}
		}
		
		// For coin and diamond drops the item ID field holds the amount.
		if(fightingRewardInfo.hasTrophy)
		{
			switch(fightingRewardInfo.dropItemsType)
			{
			case RewardType.Coins:
				coins += fightingRewardInfo.dropItemsID;
				break;
			case RewardType.Diamond:
				diamonds += fightingRewardInfo.dropItemsID;
				break;
			}
		}
		
		GameDataSave.SaveGoldNumber(coins);
		GameDataSave.SaveDiamondNumber(diamonds);
	}
	
	// rerty game
	public void RertyGame()
	{
		// Resets the fight for another attempt: random record and attack counters cleared, AI
		// blood full, my blood from the stored value, shields refilled, UI counters refreshed, and
		// the camera stopped and returned to the battle-ready pose.
		MyRange.ClearMyRange();
		this.m_dGameLogicCtrlData.ClearAttactInfo();
		
		this.AIPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent = AIPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;
		this.MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodCurrent = MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ReadMyCurrentBlood(MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax);
		
		this.MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber = MyPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldNumber;
		
		UI_Manage.GetInstance().uiFightingCreator.UpdateShieldNumber();
		UI_Manage.GetInstance().uiFightingCreator.ResetAvoidNumber();
		
		mainCameraCtrl.cameraShake.StopShake();
		mainCameraCtrl.SetCurrentCameraState(CameraState.Slience);
		mainCameraCtrl.cameraRandomMove.StopCameraMoveRandom();
		mainCameraCtrl.cameraMove.StopMove();
	
		mainCameraCtrl.StopAnimation();
		mainCameraCtrl.EnableDragView(false);
		Debug.Log ("RertyGame():SetCameraPosAndAngle(CameraPos.BattleReadyPos);");
		mainCameraCtrl.SetCameraPosAndAngle(CameraPos.BattleReadyPos);
		
		AIPlayer.m_player.ClearAttackAnimation();
		AIPlayer.m_player.m_dMyPlayerBaseData.ShouldAvoidTaunt = true;
	}
	
	/// <summary>
	/// Saving on pause keeps a settled reward if the app is closed in the background; hasSaveReward
	/// makes the later call from LoadTransitionScene do nothing.
	/// </summary>
	void OnApplicationPause()
	{
		SaveLevelReward();
	}
	
	/// <summary>
	/// Persists the settlement once: talent points, exp, level, battle level changes, achievements,
	/// item rewards, win or loss record and difficulty unlocks. Coins and diamonds were already
	/// saved by SaveCoinAndDiamondAdd.
	/// </summary>
	void SaveLevelReward()
	{
		if(fightingRewardInfo == null || fightingRewardInfo.hasSaveReward == true)
		{
			return;
		}
		
		// Set first, so a second call, from pause or the scene change, returns early.
		fightingRewardInfo.hasSaveReward = true;
	
		// save the player level and exp 
		GameDataSave.SaveTalentPoints(GameDataSave.ReadTalentPoints() + fightingRewardInfo.levelUpAddSkills);
		GameDataSave.SaveExpNumber(fightingRewardInfo.currentExp);
		if(fightingRewardInfo.LevelUp > 0)
		{
			GameDataSave.SavePlayerCurrentLevel(fightingRewardInfo.CurrentLevel);
			// levle up
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Level, fightingRewardInfo.CurrentLevel);
		}
		
		// UnLock battle level
		for(int i = 0; i < fightingRewardInfo.battleLevelInfo.Count; i++)
		{
			BattleLevelLoad.SetBattleLevelInfo(fightingRewardInfo.battleLevelInfo[i]);
		}
		
		// adddddddddd achievement and dialy task
		if(fightingRewardInfo.shouldAddAchievementRewardLevel)
		{
			GameDataSave.AddAchievementRewardLevel();
		}
		
		if(fightingRewardInfo.shouldAddAchievementThreeStars)
		{
			GameDataSave.AddDialyTaskGainThreeStar();
			GameDataSave.AddAchievementGainThreeStar();
		}
		
		if(fightingRewardInfo.shouldAddDifficultyThreeStars)
		{
			// addStars holds only the gain over the stored stars, so the difficulty total grows
			// only by new stars.
			GameDataSave.SaveAchievementAllStarsEachDiff(fightingRewardInfo.difficulty, 
				GameDataSave.ReadAchievementAllStarsEachDiff(fightingRewardInfo.difficulty) + fightingRewardInfo.addStars); 
		}
		
		if(fightingRewardInfo.isRewardLevel)
		{
			// Coin and diamond rewards pass through AddReward unchanged, having been counted in
			// SaveCoinAndDiamondAdd.
			AddReward(fightingRewardInfo.rewardItemsType, fightingRewardInfo.rewardItems);
		}
		
		if(fightingRewardInfo.hasTrophy)
		{
			AddReward(fightingRewardInfo.dropItemsType, fightingRewardInfo.dropItemsID);
		}
		
		GameDataSave.SaveFinishedFirstLevel(true);
		
		if(fightingRewardInfo.playerWined)
		{
			// achievement
			GameDataSave.SaveCanShow5Stars(true);
			
			// if battle wined
			GameDataSave.SaveLastBattlePlayerWined(true);
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Battlelevel_win, GameDataSave.ReadCurrentBattleLevelID());
		}
		else
		{
			GameDataSave.SaveLastBattlePlayerWined(false);
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Battlelevel_fail, GameDataSave.ReadCurrentBattleLevelID());
		}
		
		if(fightingRewardInfo.shouldSaveDiffUnlock)
		{
			GameDataSave.SaveDifficultyHasUnlock();
		}
	}
	
	// add a reward
	public void AddReward(RewardType type, int rewards)
	{
		// Adds an item reward by type: weapons by ID, gems and potions by their loaded info and
		// ID. A gem is not stored when the gem bag is full; other types are ignored here.
		switch(type)
		{
		case RewardType.Weapon:
			{
				AssistCal.SetAndSaveWeaponOwneds(rewards);
				break;
			}
			
		case RewardType.Gem:
			{
				if(AssistCal.IsGemBagsFull ()){
					break;
				}
				AssistCal.SetAndSaveWeaponOwneds(GemInfoLoad.GetGemInfo(rewards), rewards);
				GameDataSave.AddAchievementGainGems();
				break;
			}
	
		case RewardType.Potion:
			{
				AssistCal.SetAndSaveWeaponOwneds(PotionLoad.GetPotionInfo(rewards), rewards);
				break;
			}
		}
	}
	
	/// <summary>
	/// Boss levels get boss music; otherwise the stored scene ID 1 to 3 picks camp, arena or castle
	/// music, and any other ID plays nothing.
	/// </summary>
	public void PlayFightingAudio()
	{
		BattleLevelInfo battleLevelInfo = BattleLevelLoad.GetBattleLevelInfo(GameDataSave.ReadCurrentBattleLevelID());
	
		switch (battleLevelInfo.levelType) {
		case BattleLevelType.Boss:
			AudioController.GetInstance().PlaySound(AudioName.Music_background_boss);
			break;
		
		default:
			switch(GameDataSave.ReadSceneID())
			{
			case 1:
				AudioController.GetInstance().PlaySound(AudioName.Music_background_camp);
				break;
			case 2:
				AudioController.GetInstance().PlaySound(AudioName.Music_background_arena);
				break;
			case 3:
				AudioController.GetInstance().PlaySound(AudioName.Music_background_castle);
				break;
			}
			break;
		}
	
	}
}
