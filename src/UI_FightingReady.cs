/*
 * Runs the pre-battle screen, where the player checks both fighters' health, drinks potions, and
 * then starts the fight, opens the coin or diamond store, or goes back after confirming. Show
 * takes both player objects from GamePlayingCtrl, refreshes money, health bars and potion counts
 * from GameDataSave, and plays the fade-in tween. Every click goes through ButtonOnClick, either
 * to a per-potion handler that spends and saves a potion and sets this round's drunk flags, or to
 * StoreButtonClicked. Each way out runs the WaitingAniFinish coroutine. It first saves counts and
 * applies the shield and attack boosts once, then locks input. One tween serves both entry and
 * exit, and enableFinishFunc tells InFinsihed which of the two just ended.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;

/// <summary>
/// All of the inspector fields below must be assigned, because Start and the refresh methods use
/// them without null checks.
/// </summary>
public class UI_FightingReady : MonoInstance<UI_FightingReady>, UIBase {
   #region 公开组件

   /// <summary>
   /// The coin, diamond and close buttons go through StoreButtonClicked, which is the same path the
   /// Escape key takes for close.
   /// </summary>
   public UIButton buttonDiamond;
   public UIButton buttonCoins;
   public UIButton buttonClose;

   public UILabel labelCoins;
   public UILabel labelDiamond;

   //经验和药剂按钮
   public UIButton buttonBattle;
   /// <summary>
   /// Each potion button is paired with the same-named sprite below, and UpdatePotionButtonState
   /// sets both to the same sprite name.
   /// </summary>
   public UIButton buttonExperience;
   public UIButton buttonGuardian;
   public UIButton buttonHealth;
   public UIButton buttonSupreme;
   public UIButton buttonWarrior;
   public UISprite spriteExperience;
   public UISprite spriteGuardian;
   public UISprite spriteHealth;
   public UISprite spriteSupreme;
   public UISprite spriteWarrior;


   //药剂购买按钮
   public UISprite spriteExperienceAdd;
   public UISprite spriteGuardianAdd;
   public UISprite spriteHealthAdd;
   public UISprite spriteSupremeAdd;
   public UISprite spriteWarriorAdd;

   //已喝效果
   public UISprite spriteExperienceBack;
   /// <summary>
   /// These drunk markers, and spriteExperienceBack above them, follow the ForUI flags in
   /// HasDrunkPotionUI, and ClearDrunkPotionUI hides them all together.
   /// </summary>
   public UISprite spriteGuardianBack;
   public UISprite spriteHealthBack;
   public UISprite spriteSupremeBack;
   public UISprite spriteWarriorBack;


   /// <summary>
   /// Each Number label holds an "x" plus the count, such as "x3", and UpdatePotions writes it.
   /// </summary>
   public UILabel labelExperience;
   public UILabel labelExperienceNumber;

   public UILabel labelGuardian;
   public UILabel labelGuardianNumber;

   public UILabel labelHealth;
   public UILabel labelHealthNumber;

   public UILabel labelSupreme;
   public UILabel labelSupremeNumber;

   public UILabel labelWarrior;
   public UILabel labelWarriorNumber;

   /// <summary>
   /// Show fills these two labels from the AI player's properties, so a level of 7 reads "Lv.7".
   /// </summary>
   public UILabel labelAIname;
   public UILabel labelAILevel;

   public GameObject objectBattleUI;

   //UI整体动画
   public TweenAlpha tweenAll;

   //player血条
   public UILabel bloodInt;
   /// <summary>
   /// UpdateBlood sets fillAmount to current blood divided by BloodMax, so 250 of 1000 gives 0.25.
   /// </summary>
   public UISprite bloodSprite;

   //AI血条
   public UILabel AIbloodInt;
   public UISprite AIbloodSprite;

   //生命药剂动画
   public TweenAlpha HealthPotionTweenAlpha;
   /// <summary>
   /// Its alpha is put back to 1 when blinking stops, so the icon is not left half faded by the
   /// disabled tween.
   /// </summary>
   public UISprite HealthPotionAlpha;
   #endregion

   #region 私有变量
   /// <summary>
   /// WaitingAniFinish takes this value to choose what follows the shared save step. Skip has no
   /// case there, so it would only save and lock the buttons.
   /// </summary>
   private enum FighitingReadyButtons {
      Back,//返回
      Battle,//开始战斗
      Skip,//跳过战斗
      Diamond,//钻石按钮
      Coin
   }

   /// <summary>
   /// Show fetches this from the player's properties. The eated flags block a second drink in the
   /// round and feed UpdatePotionAndProperties, while the ForUI flags only drive the drunk markers.
   /// </summary>
   private PotionEat playerPotionEated; //玩家喝药记录

   private MyPlayerBase mPlayer; //玩家的数据
   private MyPlayerBase aiPlayer; //ai的数据

   /// <summary>
   /// These five counts copy the saved values. UpdatePotions reloads them, and each potion handler
   /// and UpdatePotionAndProperties write them back.
   /// </summary>
   private int experienceNumber;//经验药剂数量
   private int guardianNumber;//守护药剂
   private int healthNumber;//生命药剂
   private int supremeNumber;//至尊药剂
   private int warriorNumber;//勇士药剂

   /// <summary>
   /// This flag makes Show force the scale to one only on its first call.
   /// </summary>
   private bool hasSetScale = false;

   // 动画播放进入或者退出完成，是否继续调用回调方法
   private bool enableFinishFunc;
    /// <summary>
    /// DisableButtons clears this flag. While it is false, Update ignores Escape, so a back dialog
    /// that is already open is not asked for again.
    /// </summary>
    bool buttonEnable = true;
   #endregion

   #region 公开变量
   public enum UIFightingReadyParts {
      BattleUI
   }

   #endregion

   #region 私有方法
   // Use this for initialization
   void Start() {
      //注册button的UI事件
      UIEventListener.Get(buttonBattle.gameObject).onClick = ButtonOnClick;
      // All nine buttons share ButtonOnClick, which tells them apart by comparing GameObjects.
      UIEventListener.Get(buttonExperience.gameObject).onClick = ButtonOnClick;
      UIEventListener.Get(buttonGuardian.gameObject).onClick = ButtonOnClick;
      UIEventListener.Get(buttonHealth.gameObject).onClick = ButtonOnClick;
      UIEventListener.Get(buttonSupreme.gameObject).onClick = ButtonOnClick;
      UIEventListener.Get(buttonWarrior.gameObject).onClick = ButtonOnClick;

      UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClick;
      UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClick;
      UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClick;
      // The tween's finish event fires after both the fade-in and the fade-out, and InFinsihed
      // uses enableFinishFunc to tell which one ended.
      EventDelegate.Add(tweenAll.onFinished, InFinsihed);
   }

    /// <summary>
    /// Escape works like the close button, but only while the buttons are enabled.
    /// </summary>
    void Update (){
        if(!buttonEnable){
            return;
        }
        if(Input.GetKeyDown(KeyCode.Escape)){
            StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
        }

    }
   /// <summary>
   /// 刷新药剂数量显示
   /// </summary>
   public void UpdatePotions() {
      // The counts are read again from storage on every call, so the fields match what each
      // handler just saved.
      experienceNumber = GameDataSave.ReadPotionNumber(PotionType.Experience);
      guardianNumber = GameDataSave.ReadPotionNumber(PotionType.Guardian);
      healthNumber = GameDataSave.ReadPotionNumber(PotionType.Health);
      supremeNumber = GameDataSave.ReadPotionNumber(PotionType.Supreme);
      warriorNumber = GameDataSave.ReadPotionNumber(PotionType.Warrior);

      labelExperienceNumber.text = "x" + experienceNumber.ToString(); ;
      labelGuardianNumber.text = "x" + guardianNumber.ToString();
      labelHealthNumber.text = "x" + healthNumber.ToString();
      labelSupremeNumber.text = "x" + supremeNumber.ToString();
      labelWarriorNumber.text = "x" + warriorNumber.ToString();

      // The buy marker shows only when no potion is left: a count of 0 shows it and a count of 1
      // hides it.
      if ( experienceNumber > 0 ) {
         spriteExperienceAdd.gameObject.SetActiveRecursively(false);
      } else {
         spriteExperienceAdd.gameObject.SetActiveRecursively(true);
      }

      if ( guardianNumber > 0 ) {
         spriteGuardianAdd.gameObject.SetActiveRecursively(false);
      } else {
         spriteGuardianAdd.gameObject.SetActiveRecursively(true);
      }

      if ( healthNumber > 0 ) {
         spriteHealthAdd.gameObject.SetActiveRecursively(false);
      } else {
         spriteHealthAdd.gameObject.SetActiveRecursively(true);
      }

      if ( supremeNumber > 0 ) {
         spriteSupremeAdd.gameObject.SetActiveRecursively(false);
      } else {
         spriteSupremeAdd.gameObject.SetActiveRecursively(true);
      }

      if ( warriorNumber > 0 ) {
         spriteWarriorAdd.gameObject.SetActiveRecursively(false);
      } else {
         spriteWarriorAdd.gameObject.SetActiveRecursively(true);
      }

      // The button art and the health blink depend on the counts just loaded, so these two calls
      // run last.
      UpdatePotionButtonState();
      JudgeHealthPotionTwinkle();
   }

   /// <summary>
   /// 更新药剂按钮状态
   /// </summary>
   void UpdatePotionButtonState() {
      // A count of zero or less switches both the sprite and the button's normal state to the name
      // with the _2 suffix.
      if ( healthNumber <= 0 ) {
         spriteHealth.spriteName = "potion_1_2";
         buttonHealth.normalSprite = "potion_1_2";
      } else {
         spriteHealth.spriteName = "potion_1";
         buttonHealth.normalSprite = "potion_1";
      }

      if ( warriorNumber <= 0 ) {
         spriteWarrior.spriteName = "potion_2_2";
         buttonWarrior.normalSprite = "potion_2_2";
      } else {
         if ( playerPotionEated.eatedWarrior ) {
            spriteWarrior.spriteName = "potion_2";
            buttonWarrior.normalSprite = "potion_2";
         } else {
            spriteWarrior.spriteName = "potion_2";
            buttonWarrior.normalSprite = "potion_2";
         }
      }

      if ( guardianNumber <= 0 ) {
         spriteGuardian.spriteName = "potion_4_2";
         buttonGuardian.normalSprite = "potion_4_2";
      } else {
         if ( playerPotionEated.eatedGuardiance ) {
            spriteGuardian.spriteName = "potion_4";
            buttonGuardian.normalSprite = "potion_4";
         } else {
            spriteGuardian.spriteName = "potion_4";
            buttonGuardian.normalSprite = "potion_4";
         }
      }

      if ( experienceNumber <= 0 ) {
         spriteExperience.spriteName = "potion_3_2";
         buttonExperience.normalSprite = "potion_3_2";
      } else {
         if ( playerPotionEated.eatedExperience ) {
            spriteExperience.spriteName = "potion_3";
            buttonExperience.normalSprite = "potion_3";
         } else {

            spriteExperience.spriteName = "potion_3";
            buttonExperience.normalSprite = "potion_3";
         }
      }

      if ( supremeNumber <= 0 ) {
         spriteSupreme.spriteName = "potion_5_2";
         buttonSupreme.normalSprite = "potion_5_2";
      } else {
         if ( playerPotionEated.eatedSupreme ) {
            spriteSupreme.spriteName = "potion_5";
            buttonSupreme.normalSprite = "potion_5";
         } else {
            spriteSupreme.spriteName = "potion_5";
            buttonSupreme.normalSprite = "potion_5";
         }
      }
   }

   /// <summary>
   /// 刷新血条
   /// </summary>
   void UpdateBlood() {
      // The blink check runs first, so the health icon matches the current blood even right after
      // a heal.
      JudgeHealthPotionTwinkle();

      //player的状态
      bloodInt.text = mPlayer.GetCurrentBlood().ToString() + "/" + mPlayer.GetMaxBlood().ToString();
      // This code only ever raises the saved blood. A saved 600 with a current 800 writes 800,
      // while a saved 900 is left as it is.
      if ( GameDataSave.ReadPlayerCurrentBlood(mPlayer.GetMaxBlood()) < mPlayer.GetCurrentBlood() ) {
         GameDataSave.SavePlayerCurrentBlood(mPlayer.GetCurrentBlood(), mPlayer.GetMaxBlood());
      }
      bloodSprite.fillAmount = (float) mPlayer.GetCurrentBlood() / (float) mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;

      //AI的状态
      AIbloodInt.text = aiPlayer.GetCurrentBlood().ToString() + "/" + aiPlayer.GetMaxBlood().ToString();
      // The AI bar uses the same ratio as the player's, but nothing is saved for the AI.
      AIbloodSprite.fillAmount = (float) aiPlayer.GetCurrentBlood() / (float) aiPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax;
   }

   #endregion

   #region 公开方法
   public void Show() {
      if ( hasSetScale == false ) {
         // The scale is forced to one only on the first Show.
         transform.localScale = UnityEngine.Vector3.one;
         hasSetScale = true;
      }

      // Both players must be fetched before UpdateBlood and UpdatePotions, because those methods
      // dereference mPlayer and aiPlayer.
      mPlayer = GamePlayingCtrl.GetInstance().MyPlayer.m_player;
      aiPlayer = GamePlayingCtrl.GetInstance().AIPlayer.m_player;
      playerPotionEated = mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.potionEated;
      gameObject.SetActiveRecursively(true);
      UpdateMoney();
      UpdateBlood(); //刷新血条状态
      UpdatePotions();  //刷新药剂状态
      // PlayInAnimation sets enableFinishFunc, so the end of the fade-in also enables the buttons.
      PlayInAnimation();
      HasDrunkPotionUI();

      PlayerProperties dMaxAI = GamePlayingCtrl.GetInstance().AIPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties;
      labelAIname.text = dMaxAI.name;
      labelAILevel.text = "Lv." + dMaxAI.level.ToString();
      // The buttons are enabled at once here, not only when the fade-in ends.
      EnableButtons();
   }

   public void Hide() {
      gameObject.SetActiveRecursively(false);
   }

   /// <summary>
   /// Besides the nine buttons, this sets buttonEnable, which lets Update react to Escape again.
   /// </summary>
   public void EnableButtons() {
      buttonBattle.isEnabled = true;
      buttonExperience.isEnabled = true;
      buttonGuardian.isEnabled = true;
      buttonHealth.isEnabled = true;
      buttonSupreme.isEnabled  = true;
      buttonWarrior.isEnabled = true;
      buttonEnable = true;
      buttonClose.isEnabled = true;
      buttonDiamond.isEnabled = true;
      buttonCoins.isEnabled = true;
   }

   /// <summary>
   /// This locks every button and the Escape key. EnableButtons undoes it, and Show, the end of the
   /// fade-in and a non-select confirm choice all call EnableButtons.
   /// </summary>
   public void DisableButtons() {
      buttonBattle.isEnabled = false;
      buttonExperience.isEnabled = false;
      buttonGuardian.isEnabled = false;
      buttonHealth.isEnabled = false;
      buttonSupreme.isEnabled = false;
      buttonWarrior.isEnabled = false;
      buttonEnable = false;
      buttonClose.isEnabled = false;
      buttonDiamond.isEnabled = false;
      buttonCoins.isEnabled = false;
   }

   /// <summary>
   /// This hides all five markers whatever the flags say, and HasDrunkPotionUI restores them from
   /// the flags.
   /// </summary>
   public void ClearDrunkPotionUI() {
      spriteExperienceBack.gameObject.SetActiveRecursively(false);
      spriteGuardianBack.gameObject.SetActiveRecursively(false);
      spriteHealthBack.gameObject.SetActiveRecursively(false);
      spriteSupremeBack.gameObject.SetActiveRecursively(false);
      spriteWarriorBack.gameObject.SetActiveRecursively(false);
   }

   /// <summary>
   /// Each marker mirrors its ForUI flag, so calling this after any drink or on Show brings all
   /// five back in line.
   /// </summary>
   public void HasDrunkPotionUI() {
      if ( playerPotionEated.eatedExperienceForUI ) {
         spriteExperienceBack.gameObject.SetActiveRecursively(true);
      } else {
         spriteExperienceBack.gameObject.SetActiveRecursively(false);
      }
      if ( playerPotionEated.eatedGuardianceForUI ) {
         spriteGuardianBack.gameObject.SetActiveRecursively(true);
      } else {
         spriteGuardianBack.gameObject.SetActiveRecursively(false);
      }
      if ( playerPotionEated.eatedWarriorForUI ) {
         spriteWarriorBack.gameObject.SetActiveRecursively(true);
      } else {
         spriteWarriorBack.gameObject.SetActiveRecursively(false);
      }
      if ( playerPotionEated.eatedHealthForUI ) {
         spriteHealthBack.gameObject.SetActiveRecursively(true);
      } else {
         spriteHealthBack.gameObject.SetActiveRecursively(false);
      }
      if ( playerPotionEated.eatedSupremeForUI ) {
         spriteSupremeBack.gameObject.SetActiveRecursively(true);
      } else {
         spriteSupremeBack.gameObject.SetActiveRecursively(false);
      }
   }

   /// <summary>
   /// The balances come straight from storage, so call this again after any purchase to refresh the
   /// labels.
   /// </summary>
   public void UpdateMoney() {
      labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
      labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
   }
   /// <summary>
   /// This reports gameObject.active, which Show and Hide set through SetActiveRecursively.
   /// </summary>
   public bool IsShowing() {
      bool isUIActive = true;
      return gameObject.active == isUIActive;
   }

   #endregion

   #region 响应方法
   /// <summary>
   /// button响应点击
   /// </summary>
   /// <param name="button">button的GameObject</param>
   void ButtonOnClick(GameObject button) {
      // The state machine hears about the click first. The coroutine then saves, applies the
      // potion boosts and fades out.
      if ( button == buttonBattle.gameObject ) { //开始战斗按钮
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

         MessageDispatcher.GetInstance().DispatchMsg(0, GamePlayingCtrl.GetInstance().m_dGPCEntity.ID(), FSMMessageType.WaitingTouchFightingState_ClickedBattle);
         StartCoroutine("WaitingAniFinish", FighitingReadyButtons.Battle);

      } else if ( button == buttonExperience.gameObject ) { //经验药剂按钮
         DealExperienceButton();

      } else if ( button == buttonGuardian.gameObject ) {//守护药剂
         DealGuardianButton();

      } else if ( button == buttonHealth.gameObject ) {//生命药剂
         DealHelathButton();

      } else if ( button == buttonSupreme.gameObject ) {//至尊药剂
         DealSupremeButton();

      } else if ( button == buttonWarrior.gameObject ) {//勇士药剂
         DealWarriorButton();

      } else if ( button == buttonCoins.gameObject ) { //跳转到金币购买界面
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

         // Coin and diamond skip any confirmation and go straight to WaitingAniFinish through
         // StoreButtonClicked.
         StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);

      } else if ( button == buttonDiamond.gameObject ) { //调转到钻石购买界面
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
       
         StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);

      } else if ( button == buttonClose.gameObject ) { //返回主界面
         // Close asks for confirmation instead of leaving at once.
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
       
         StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
      }
   }

    /// <summary>
    /// Back only opens the confirm dialog and locks the buttons, and the leaving happens in
    /// ClickedConfirmButton. Coin and Diamond start WaitingAniFinish directly.
    /// </summary>
    public void StoreButtonClicked(UICoinAndDiamondButton whichClicked){
        switch (whichClicked)
        {
            case UICoinAndDiamondButton.BackClicked:

                ShowHints();
                DisableButtons();
                break;
                    
            case UICoinAndDiamondButton.CoinClicked:

                StartCoroutine("WaitingAniFinish",FighitingReadyButtons.Coin);

                break;
                    
            case UICoinAndDiamondButton.DiamandClicked:

                StartCoroutine("WaitingAniFinish",FighitingReadyButtons.Diamond);

                break;
        }
    }
   #endregion
   /// <summary>
   /// 经验药剂按钮响应
   /// </summary>
   private void DealExperienceButton() {
      // The checks run in order: with no potion it opens the potion shop view for this type, with
      // one already drunk it only shows a hint, and only after both checks is one potion used.
      if ( experienceNumber <= 0 ) {  //没有药剂
         UI_Manage.GetInstance().uiWeaponMainCreator.ShowBackground(WhichCallWeapon.FightingReady, WeaponType.Potion, ResourceString.UIPotionID[ PotionType.Experience ]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }
      // The flag set below makes any later press of this button on this screen land here.
      if ( playerPotionEated.eatedExperience ) { //本局已经喝
         UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[1]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      } 

      AudioController.GetInstance().PlaySound(AudioName.SFX_potion_drink);
      playerPotionEated.eatedExperience = true;
      // The lower count is saved at once, and UpdatePotions rereads it, so the buy marker and the
      // sprite update if the count reaches zero.
      experienceNumber--;
      GameDataSave.SavePotionNumber(PotionType.Experience, experienceNumber);
      UpdatePotions();
      UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[6]);
      GameDataSave.AddDialyTaskDrunkPotion();
      GameDataSave.AddAchievementDrunkPotion();

      // This flag is separate from eatedExperience and only drives the drunk marker.
      playerPotionEated.eatedExperienceForUI = true;
      HasDrunkPotionUI();

      // The drink is reported with this potion's UI id.
      AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Drink, ResourceString.UIPotionID[ PotionType.Experience ]);
   }

   /// <summary>
   /// 守护按钮响应
   /// </summary>
   private void DealGuardianButton() {
      // This follows the same flow as the experience button. The shield boost is not applied here
      // but in UpdatePotionAndProperties, when the screen is left.
      if ( guardianNumber <= 0 ) {  //没有药剂
         UI_Manage.GetInstance().uiWeaponMainCreator.ShowBackground(WhichCallWeapon.FightingReady, WeaponType.Potion, ResourceString.UIPotionID[ PotionType.Guardian ]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }
      if ( playerPotionEated.eatedGuardiance ) { //本局已经喝
         UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[2]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }

      AudioController.GetInstance().PlaySound(AudioName.SFX_potion_drink);
      playerPotionEated.eatedGuardiance = true;
      guardianNumber--;
      GameDataSave.SavePotionNumber(PotionType.Guardian, guardianNumber);
      UpdatePotions();
      UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[7]);
      GameDataSave.AddDialyTaskDrunkPotion();
      GameDataSave.AddAchievementDrunkPotion();

      playerPotionEated.eatedGuardianceForUI = true;
      HasDrunkPotionUI();

      AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Drink, ResourceString.UIPotionID[ PotionType.Guardian ]);
   }

   /// <summary>
   /// 勇士按钮响应
   /// </summary>
   private void DealWarriorButton() {
      // This follows the same flow again. The attack boost is applied later in
      // UpdatePotionAndProperties.
      if ( warriorNumber <= 0 ) {  //没有药剂
         UI_Manage.GetInstance().uiWeaponMainCreator.ShowBackground(WhichCallWeapon.FightingReady, WeaponType.Potion, ResourceString.UIPotionID[ PotionType.Warrior ]);
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }
      if ( playerPotionEated.eatedWarrior ) { //本局已经喝
         UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[3]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }

      AudioController.GetInstance().PlaySound(AudioName.SFX_potion_drink);
      playerPotionEated.eatedWarrior = true;
      warriorNumber--;
      GameDataSave.SavePotionNumber(PotionType.Warrior, warriorNumber);
      UpdatePotions();
      UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[8]);
      GameDataSave.AddDialyTaskDrunkPotion();
      GameDataSave.AddAchievementDrunkPotion();

      playerPotionEated.eatedWarriorForUI = true;
      HasDrunkPotionUI();

      AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Drink, ResourceString.UIPotionID[ PotionType.Warrior ]);
   }

   /// <summary>
   /// 生命药剂响应
   /// </summary>
   private void DealHelathButton() {
      // Health has no per-round flag, so it can be drunk again and again while blood is below
      // BloodMax and potions remain.
      if ( healthNumber <= 0 ) {
         UI_Manage.GetInstance().uiWeaponMainCreator.ShowBackground(WhichCallWeapon.FightingReady, WeaponType.Potion, ResourceString.UIPotionID[ PotionType.Health ]);
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }
      if ( mPlayer.GetCurrentBlood() < mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax ) {
         AudioController.GetInstance().PlaySound(AudioName.SFX_potion_drink);

         PotionInfo dPotionInfo = PotionLoad.GetPotionInfo(PotionType.Health);

         // para1 is a percent, so a para1 of 50 gives 0.5. The talent adds potionRatio, so 0.25
         // makes the ratio 0.75.
         float dHealthRatio = dPotionInfo.para1 / 100f;
         if ( mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.advancedPoisonOn ) { //如果有天赋
            dHealthRatio += mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.potionRatio;
         }
         // With BloodMax at 1000 and a ratio of 0.75, 750 is added. The int cast drops any
         // fraction.
         int dHealthAdd = (int) ( mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax * dHealthRatio );

         // The result is capped at BloodMax, so a current 400 plus 750 gives 1000, not 1150.
         mPlayer.SetCurrentBlood(Mathf.Min(mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax, mPlayer.GetCurrentBlood() + dHealthAdd));

         healthNumber--;
         // UpdateBlood runs here so the bars and the saved blood show the heal before the potion
         // buttons refresh.
         UpdateBlood();   //刷新血条
         GameDataSave.SavePotionNumber(PotionType.Health, healthNumber);
         UpdatePotions();    //刷新药剂按钮状态
         GameDataSave.AddDialyTaskDrunkPotion();
         GameDataSave.AddAchievementDrunkPotion();
         UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[9]);

         playerPotionEated.eatedHealthForUI = true;
         HasDrunkPotionUI();

         AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Drink, ResourceString.UIPotionID[ PotionType.Health ]);
      } else {
         // At full blood no potion is used, and the player only gets a hint.
         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[0]);
      }
   }

   /// <summary>
   ///至尊药剂响应
   /// </summary>
   private void DealSupremeButton() {
      // Unlike the other handlers, this one sets the three single-potion flags as well as its own.
      if ( supremeNumber <= 0 ) {  //没有药剂
         UI_Manage.GetInstance().uiWeaponMainCreator.ShowBackground(WhichCallWeapon.FightingReady, WeaponType.Potion, ResourceString.UIPotionID[ PotionType.Supreme ]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }
      // The drink is refused only when blood is full and the experience, guardian and warrior
      // flags are all set. If any one is missing, the drink goes ahead, and eatedSupreme itself is
      // not checked.
      if ( mPlayer.GetCurrentBlood() >= mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax &&
          playerPotionEated.eatedExperience && playerPotionEated.eatedGuardiance &&
          playerPotionEated.eatedWarrior ) { //本局已经喝
         UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[4]);

         AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
         return;
      }

      AudioController.GetInstance().PlaySound(AudioName.SFX_potion_drink);

      // Setting these flags makes UpdatePotionAndProperties apply the guardian and warrior boosts,
      // and it also blocks those single potions for the round.
      playerPotionEated.eatedExperience = true;
      playerPotionEated.eatedGuardiance = true;
      playerPotionEated.eatedWarrior = true;
      playerPotionEated.eatedSupreme = true;
      //生命药剂的效果
      PotionInfo dPotionInfo = PotionLoad.GetPotionInfo(PotionType.Health);
      // This heals with the health potion's para1 but without the talent bonus that the health
      // button adds, so a para1 of 50 on a BloodMax of 1000 adds 500.
      int dHealthAdd = (int) ( mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax * ( dPotionInfo.para1 / 100f ) );
      mPlayer.SetCurrentBlood(Mathf.Min(mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.BloodMax, mPlayer.GetCurrentBlood() + dHealthAdd));

      UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.GameReadyWords[5]);

      supremeNumber--;
      GameDataSave.SavePotionNumber(PotionType.Supreme, supremeNumber);
      // UpdateBlood shows the heal and may raise the saved blood.
      UpdateBlood();
      UpdatePotions();    //刷新药剂按钮状态

      playerPotionEated.eatedSupremeForUI = true;
      HasDrunkPotionUI();
      AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Drink, ResourceString.UIPotionID[ PotionType.Supreme ]);

      GameDataSave.AddDialyTaskDrunkPotion();
      GameDataSave.AddAchievementDrunkPotion();
   }

   /// <summary>
   /// 保存药剂和喝药后玩家属性的改变
   /// </summary>
   void UpdatePotionAndProperties() {
      // This runs at the start of every WaitingAniFinish, so it can run more than once per screen,
      // for example on a store visit followed by a battle.
      GameDataSave.SavePotionNumber(PotionType.Experience, experienceNumber);
      GameDataSave.SavePotionNumber(PotionType.Guardian, guardianNumber);
      GameDataSave.SavePotionNumber(PotionType.Health, healthNumber);
      GameDataSave.SavePotionNumber(PotionType.Supreme, supremeNumber);
      GameDataSave.SavePotionNumber(PotionType.Warrior, warriorNumber);

      //保存喝药后玩家的属性改变，(检查是否只增加一次)
      if ( playerPotionEated.eatedGuardiance && ! playerPotionEated.hasAddGuardiance ) { //如果喝了守护药剂
         PotionInfo dPotionInfo = PotionLoad.GetPotionInfo(PotionType.Guardian);
         // A para1 of 25 gives a factor of 1.25, and the talent adds potionRatio on top.
         float dGuardianformgat = 1 + dPotionInfo.para1 / 100f;
         if ( mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.advancedPoisonOn ) { //如果有天赋
            dGuardianformgat += mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.potionRatio;
         }
         // The result is rounded up, so 5 shields times 1.25 is 6.25 and is stored as 7. The
         // current shield is then refilled to that value.
         mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldNumber = (int) Mathf.Ceil(mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldNumber * dGuardianformgat);
         mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber = mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldNumber;
         // The fight screen's shield display is told about the new count at once.
         UI_Manage.GetInstance().uiFightingCreator.UpdateShieldNumber();
         playerPotionEated.hasAddGuardiance = true;
      }
      // hasAddWarrior guards the attack boost in the same way, so it is applied only once.
      if ( playerPotionEated.eatedWarrior && ! playerPotionEated.hasAddWarrior ) { //如果勇士药剂
         PotionInfo dPotionInfo1 = PotionLoad.GetPotionInfo(PotionType.Warrior);
         float dWarriorformgat = 1 + dPotionInfo1.para1 / 100f;
         if ( mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.advancedPoisonOn ) { //如果有天赋
            dWarriorformgat += mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.potionRatio;
         }
         // This also rounds up, so an attack of 15 with a para1 of 50 becomes 15 × 1.5 = 22.5,
         // stored as 23.
         mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt = (int) Mathf.Ceil(mPlayer.m_dMyPlayerBaseData.m_dPlayerProperties.attackNormalHurt * dWarriorformgat);
         playerPotionEated.hasAddWarrior = true;
      }
   }



   /// <summary>
   /// The same text index is used for the title, the info text and the OK label. The two-button
   /// dialog answers through ClickedConfirmButton.
   /// </summary>
   private void ShowHints(){
        int index = 11;

        WindowConfirmationPara windowConfirmationPara = new WindowConfirmationPara();

        windowConfirmationPara.titleIndex = index;
        windowConfirmationPara.infoIndex = index;
        windowConfirmationPara.buttonOkIndex = index;

        windowConfirmationPara.ButtonListener = ClickedConfirmButton;

        UI_Manage.GetInstance().uiWindowConfirm.Show(WindowConfirmationShowType.TwoButtons,windowConfirmationPara);
   }

   public void ClickedConfirmButton(WindowConfirmationButtons button){
      switch ( button ) {
         // Only the select choice leaves, through the Back path of WaitingAniFinish.
         case WindowConfirmationButtons.bt_Select:
            StartCoroutine("WaitingAniFinish",FighitingReadyButtons.Back);
            break;
         default:
            // Any other choice just unlocks the buttons that StoreButtonClicked locked.
            EnableButtons();
            break;
      }
   }

   /// <summary>
   /// 判断生命药剂是否闪烁
   /// </summary>
   void JudgeHealthPotionTwinkle() {

      // Despite its name, this holds the raw current blood. The division below turns it into a
      // ratio, so 40 of 100 gives 0.4, which still blinks.
      float dHealthPercent = mPlayer.GetCurrentBlood();

      // This reads the saved health count rather than healthNumber, so it works even when
      // UpdateBlood calls it before UpdatePotions has loaded the fields.
      if ( dHealthPercent / mPlayer.GetMaxBlood() <= 0.4f && GameDataSave.ReadPotionNumber(PotionType.Health) > 0 ) {
         HealthPotionTweenAlpha.enabled = true;
         HealthPotionTweenAlpha.PlayForward();
      } else {
         HealthPotionTweenAlpha.enabled = false;
         HealthPotionAlpha.alpha = 1;
      }


   }

   /// <summary>
   /// 播放进入动画
   /// </summary>
   public void PlayInAnimation() {
      // PlayForward followed by ResetToBeginning restarts the fade-in from its first frame, even
      // if the tween last ran in reverse.
      enableFinishFunc = true;
      tweenAll.enabled = true;
      tweenAll.PlayForward();
      tweenAll.ResetToBeginning();
   }

   /// <summary>
   /// 动画播放进入或者退出完成
   /// </summary>
   public void InFinsihed() {
      // After the fade-in this unlocks the buttons, and after the fade-out it hides the screen.
      if ( enableFinishFunc ) {
         EnableButtons();
      } else {
         Hide();
      }
   }

   /// <summary>
   /// 播放退出动画
   /// </summary>
   public void PlayOutAnimation() {
      // This plays the same tween in reverse, and its finish event then calls Hide through
      // InFinsihed.
      enableFinishFunc = false;
      tweenAll.enabled = true;
      tweenAll.PlayReverse();
   }

   /// <summary>
   /// ButtonOnClick and StoreButtonClicked start this coroutine by name. Potions and boosts are
   /// saved first for every case, so nothing is lost whichever way the screen is left.
   /// </summary>
   IEnumerator WaitingAniFinish(FighitingReadyButtons whichButton) {
      UpdatePotionAndProperties();
      DisableButtons();
      switch ( whichButton ) {
         case FighitingReadyButtons.Battle:
            PlayOutAnimation();
            break;

         case FighitingReadyButtons.Back:
            PlayOutAnimation();
            // The scene load is asked for as soon as the fade-out starts, and the hide message
            // follows 0.1 s later.
            GamePlayingCtrl.GetInstance().LoadScene();
            break;

         case FighitingReadyButtons.Coin://转到金币购买界面
            // These static fields tell the store which screen opened it and which tab to show. The
            // buttons stay locked until something calls EnableButtons.
            UI_Store.whichCall = WhichCallStore.FightingReady;
            UI_Store.currentStoreShow = StoreShow.Coin;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
            break;

         case FighitingReadyButtons.Diamond:
            UI_Store.whichCall = WhichCallStore.FightingReady;
            UI_Store.currentStoreShow = StoreShow.Diamond;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
            break;
      }

      // This short wait lets the fade-out and the scene request start before the hide message is
      // sent.
      yield return new WaitForSeconds(0.1f);

      switch ( whichButton ) {
         case FighitingReadyButtons.Back:
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FightingReady_Hide);
            break;
         case FighitingReadyButtons.Battle:
            // Battle refreshes the fight screen's blood display before hiding, so heals from this
            // screen show there.
            UI_Manage.GetInstance().uiFightingCreator.UpdateBlood();
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FightingReady_Hide);
            break;
      }
   }

   
}
