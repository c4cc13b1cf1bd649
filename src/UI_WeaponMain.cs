/*
 * Drives the weapon screen, where the player browses equipment, gems and potions, buys them and
 * equips them. Show (full intro) and ShowBackground (fade in over a visible background) both
 * reload the gem-bag data and the player properties, and reset the current kind, type and ID to
 * sentinels so the next ShowWeaponList always rebuilds the list. The button kind and the weapon
 * type together decide the items that uiScroll builds, and selecting an item goes through
 * SetCurrentID into uiWeaponInfo. Buttons stay disabled while tweens play. The finish callbacks
 * re-enable them after an intro, or call Hide after an outro, depending on the enableFinishFunc
 * flags. A tutorial state is picked on Show and acted on once the intro finishes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Set from outside through the static ShowType, and read only by Show.
/// </summary>
public enum ShowWeaponType
{
	Equipment,
	Gems,
	Potion
}


public class UI_WeaponMain : MonoInstance<UI_WeaponMain>, UIBase
{
	/// <summary>
	/// Show reads this only when no tutorial was chosen. Equipment leaves the Armor tab that Show
	/// centers by default, while Gems and Potion re-center the type scroll one frame later.
	/// </summary>
	public static ShowWeaponType ShowType=ShowWeaponType.Equipment;

	/// <summary>
	/// Chosen in JudegeCurrentTutorialState during Show, then acted on by InFinsihed when the intro
	/// tween ends.
	/// </summary>
	private enum TutorialState
	{
		Null,
		ClickGemBag,
		ShowBuyBetterWeapon,
		ShowEquipBetterWeapon,
	}

	#region CustomMember

	public UI_WeaponMain_ButtonKinds uiButtonKinds;
	public UIScrollViewChild_WeaponList uiScroll;
	public UIScrollViewChild_WeaponType uiWeaponType;
	public UI_WeaponGemFusion uiGemFusion;
	public UI_WeaponMainTutorials uiTutorials;
	public UI_WeaponInfo uiWeaponInfo;
	public UI_WeaponMain_Loading uiLoading;
	public UIButton buttonDiamond;
	public UIButton buttonCoins;
	public UIButton buttonClose;
	public UILabel labelCoins;
	public UILabel labelDiamond;
	public UIButton buttonLeft;
	public UIButton buttonRight;
	public TweenTransform tweenTop;
	public TweenAlpha tweenMiddle;
	public TweenTransform tweenDown;
	public GameObject objectBackground;
	/// <summary>
	/// None, Null and -1 act as "nothing shown yet", so the equality check in ShowWeaponList cannot
	/// skip the first build. A currentID of -1 also makes ClickedDressing do nothing.
	/// </summary>
	private WeaponButtonKinds currentKind = WeaponButtonKinds.None;
	private WeaponType currentShowType = WeaponType.Null;
	private int currentID = -1;

	public MyPlayerProperties currentPlayerProperties;
	public WeaponBase currentWeaponInfo;

	/// <summary>
	/// Holds the result of uiScroll.CreatItems and is passed on every UpdateState call.
	/// </summary>
	public bool weaponCreateSuccess;
	/// <summary>
	/// Mirrors EnableButtons/DisableButtons and gates the Escape key in Update.
	/// </summary>
	private bool buttonEnable = true;

	/// <summary>
	/// Ensures the scale is forced to one only on the first show.
	/// </summary>
	private bool hasSetScale;
	private WhichCallWeapon whichCall;
	public TweenAlpha parentTween;
	private TutorialState tutorialState;

	#region GemTutorial
	/// <summary>
	/// Filled by reference by AssistCal.CanBuyBetterWeapon/CanEquipBetterWeapon. The tutorial
	/// helpers then use it to center the type scroll and the list.
	/// </summary>
	private WeaponType weaponType;
	private int weaponID;
	#endregion

	/// <summary>
	/// Governs parentTween. True means a finish callback comes from the fade-in and enables the
	/// buttons; false means it comes from the fade-out and hides the screen.
	/// </summary>
	private bool ALL_enableFinishFunc=true;
	/// <summary>
	/// Same role as ALL_enableFinishFunc, but for the three section tweens; only tweenMiddle's
	/// finish is listened to.
	/// </summary>
	private bool enableFinishFunc = true;

	#endregion

	/// <summary>
	/// Internal argument of WaitingAniFinish, mapped from UICoinAndDiamondButton in
	/// StoreButtonClicked.
	/// </summary>
	private enum WeaponButtons
	{
		Coin,
		Back,
		Diamand
	}

	/// <summary>
	/// All five buttons share one click handler that tells them apart by sender.
	/// </summary>
	private void Start()
	{
		#region  BUTTONS PART

		UIEventListener.Get(buttonLeft.gameObject).onClick = ButtonOnClicked;

		UIEventListener.Get(buttonRight.gameObject).onClick = ButtonOnClicked;

		UIEventListener.Get(buttonDiamond.gameObject).onClick = ButtonOnClicked;

		UIEventListener.Get(buttonCoins.gameObject).onClick = ButtonOnClicked;
		UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;

		#endregion

		// Only tweenMiddle reports completion, so its end stands for the end of the whole
		// top/middle/down intro or outro.
		EventDelegate.Add(tweenMiddle.onFinished, InFinsihed);
		EventDelegate.Add(parentTween.onFinished, ALL_InFinsihed);
	}

	/// <summary>
	/// Escape behaves like the close button. It is ignored while buttons are disabled, so pressing
	/// it during an animation or loading cannot start a second exit.
	/// </summary>
	private void Update()
	{
		if (!buttonEnable)
		{
			return;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
		}
	}

	#region  BUTTONS PART

	/// <summary>
	/// Plays the click sound for every button, then dispatches by comparing the sender with each
	/// button's GameObject.
	/// </summary>
	private void ButtonOnClicked(GameObject button)
	{
		AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

		if (button == buttonLeft.gameObject)
		{
			uiWeaponType.ClickedLeftButton();
		}

		else if (button == buttonRight.gameObject)
		{
			uiWeaponType.ClickedRightButton();
		}
		else if (button == buttonCoins.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
		}
		else if (button == buttonDiamond.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
		}
		else if (button == buttonClose.gameObject)
		{
			StoreButtonClicked(UICoinAndDiamondButton.BackClicked);
		}
	}

	/// <summary>
	/// While a left/right or kind button is held down, the player model's rotation is switched off;
	/// releasing it switches rotation back on.
	/// </summary>
	private void ResetOnPressListener()
	{
		UIEventListener.Get(buttonLeft.gameObject).onPress = ButtonOnPress;
		UIEventListener.Get(buttonRight.gameObject).onPress = ButtonOnPress;
		uiButtonKinds.ResetOnPressListener(ButtonOnPress);
	}

	private void ButtonOnPress(GameObject gameobject, bool isPressed)
	{
		UIGenneratePlayer.GetInstance().RotateEnable(!isPressed);
	}

	#endregion

	#region Show Or Hide Function

	/// <summary>
	/// Full entry with the sliding intro. The background is hidden and buttons stay disabled until
	/// InFinsihed runs.
	/// </summary>
	public void Show(WhichCallWeapon _whichCall)
	{
		whichCall = _whichCall;

		if (!hasSetScale)
		{
			this.transform.localScale = Vector3.one;
			hasSetScale = true;
		}

		// The gem-bag data must be read before uiWeaponInfo and uiGemFusion are shown, since both
		// are shown further down in this method.
		GameDataSave.ReadGemBags();
		GameDataSave.ReadGemIDs();
		GameDataSave.ReadGemBagUnLocked();
		currentPlayerProperties = PlayerPropertiesLoad.GetPlayerInfo();


		currentID = -1;
		currentShowType = WeaponType.Null;
		currentKind = WeaponButtonKinds.None;


		UIGenneratePlayer.GetInstance().RotateEnable(false);
		UIGenneratePlayer.GetInstance().SetInitPos();

		// Activates every child, including the background, which the next lines switch off again
		// for this entry.
		gameObject.SetActiveRecursively(true);
		UpdateMoney();

		objectBackground.SetActiveRecursively(false);
		uiWeaponInfo.Show();
		uiGemFusion.Show(this);
		uiTutorials.SetCurrentTutorialsState(WeaponMainTutorialsState.Null);

		uiLoading.Hide();

		// Trace: kind None becomes All with type still Null, so a list is built for Null. Then
		// SetCurrentCenterOn(Armor) differs in type and rebuilds it for All/Armor.
		SetShowCurrentKinds(WeaponButtonKinds.All, true);
		SetCurrentCenterOn(WeaponType.Armor, true);

		// May re-center the type and the list itself, which is why the ShowType centering below
		// only runs when no tutorial was picked.
		JudegeCurrentTutorialState();

		if (tutorialState == TutorialState.Null)
		{
			switch (ShowType)
			{
				case ShowWeaponType.Equipment:
					break;
				case ShowWeaponType.Gems:
					// The coroutine waits one frame before centering the type scroll.
					StartCoroutine("SetWeaponTypeCenterOn", WeaponType.Gem);
					break;
				case ShowWeaponType.Potion:
					StartCoroutine("SetWeaponTypeCenterOn", WeaponType.Potion);
					break;
			}
		}

		DisableButtons();
		PlayInAnimation();

		// After PlayReverse, NGUI's ResetToBeginning samples the reverse start, which is the
		// tween's end value. parentTween is then left disabled at full end state, so only the
		// section tweens animate here.
		SetAllAlpha();
	}

	/// <summary>
	/// Alternate entry that keeps the background visible, fades the whole panel in with
	/// parentTween, and snaps the sections to their final pose. It centers the given type and the
	/// item with centerID, and bypasses tutorial selection by forcing the Null state.
	/// </summary>
	public void ShowBackground(WhichCallWeapon _whichCall, WeaponType weaponType, int centerID)
	{
		this.whichCall = _whichCall;
		if (!this.hasSetScale)
		{
			this.transform.localScale = Vector3.one;
			this.hasSetScale = true;
		}
		GameDataSave.ReadGemBags();
		GameDataSave.ReadGemIDs();
		GameDataSave.ReadGemBagUnLocked();
		this.currentPlayerProperties = PlayerPropertiesLoad.GetPlayerInfo();
		this.currentID = -1;
		this.currentShowType = WeaponType.Null;
		this.currentKind = WeaponButtonKinds.None;
		UIGenneratePlayer.GetInstance().RotateEnable(false);
		UIGenneratePlayer.GetInstance().SetInitPos();
		this.gameObject.SetActiveRecursively(true);
		this.UpdateMoney();
		this.uiWeaponInfo.Show();
		this.uiGemFusion.Show(this);
		this.uiTutorials.SetCurrentTutorialsState(WeaponMainTutorialsState.Null);
		this.uiLoading.Hide();
		this.SetShowCurrentKinds(WeaponButtonKinds.All, false);
		this.SetCurrentCenterOn(weaponType, false);
		// Both coroutines wait one frame. The list one looks up centerID among the built items and
		// falls back to index 0 when it is not found.
		this.StartCoroutine("SetWeaponTypeCenterOn", weaponType);
		this.StartCoroutine("SetWeaponListCenterOn", centerID);
		ALL_PlayInAnimation();
		// Puts the three section tweens at their end pose and then disables them, so only the
		// parent fade is visible.
		this.SetPlayInLastPos();
		this.tweenTop.enabled = false;
		this.tweenMiddle.enabled = false;
		this.tweenDown.enabled = false;
		this.tutorialState = TutorialState.Null;
	}

	#endregion

	#region ALL_Tween

	/// <summary>
	/// PlayForward followed by ResetToBeginning restarts the fade from its start value each time.
	/// Its finish, via ALL_InFinsihed, enables the buttons.
	/// </summary>
	public void ALL_PlayInAnimation()
	{
		ALL_enableFinishFunc = true;
		parentTween.enabled = true;
		parentTween.PlayForward();
		parentTween.ResetToBeginning();
	}

	public void ALL_InFinsihed()
	{
		if (ALL_enableFinishFunc)
		{
			EnableButtons();
			

		}
		else
		{
			Hide();
		}
	}

	/// <summary>
	/// Reverses from the current alpha; with the flag cleared, ALL_InFinsihed calls Hide at the
	/// end.
	/// </summary>
	public void ALL_PlayOutAnimation()
	{
		ALL_enableFinishFunc = false;
		parentTween.enabled = true;
		parentTween.PlayReverse();
	}

	private void SetAllAlpha()
	{
		parentTween.enabled = true;
		parentTween.PlayReverse();
		parentTween.ResetToBeginning();
		parentTween.enabled = false;
	}

	#endregion

	#region All Button Clicked Function

	/// <summary>
	/// ShowWeaponList runs twice here. The second call, inside SetShowCurrentKinds, returns early
	/// because the kind and type already match, so its only effect is updating the kind buttons'
	/// look.
	/// </summary>
	public void ClickedButtonKinds(WeaponButtonKinds weaponKind, bool isFirstInWeapon)
	{
		
		ShowWeaponList(weaponKind, currentShowType, isFirstInWeapon);
		SetShowCurrentKinds(weaponKind, isFirstInWeapon);
	}

	/// <summary>
	/// Called when the type scroll settles on a type; the current kind is kept.
	/// </summary>
	public void CurrentWeaponTypeCenter(WeaponType showType, bool isFirstInWeapon)
	{
		ShowWeaponList(currentKind, showType, isFirstInWeapon);
	}

	public void GemFusionClicked()
	{
		uiWeaponInfo.PlayWeaponInfoDisappear(true);
		uiWeaponInfo.uiWeaponGenBag.Show(UIGemBagShowPart.Down_GemBag);
	}

	/// <summary>
	/// Reverses GemFusionClicked: the info panel reappears, the lower gem bag hides, and fusion
	/// returns to showing its button.
	/// </summary>
	public void GemFusionClosedClicked()
	{
		uiWeaponInfo.uiWeaponInfo.ResetPostion();
		uiWeaponInfo.PlayWeaponInfoDisappear(false);
		uiWeaponInfo.uiWeaponGenBag.Hide(UIGemBagShowPart.Down_GemBag);
		uiGemFusion.SetCurrentShow(weaponGemFusionShow.FusionButton, null);
	}

	/// <summary>
	/// Repeating the same ID returns early, so no reload happens. For a Null type,
	/// currentWeaponInfo keeps its old value but the panel is still refreshed.
	/// </summary>
	public void SetCurrentID(int ID)
	{
		if (currentID == ID)
		{
			return;
		}

		currentID = ID;
		switch (currentShowType)
		{
			case WeaponType.Sword:
			case WeaponType.Shield:
			case WeaponType.Helmet:
			case WeaponType.Armor:
				currentWeaponInfo = WeaponLoad.GetWeapInfo(currentID);
				break;

			case WeaponType.Gem:
				currentWeaponInfo = GemInfoLoad.GetGemInfo(currentID);
				break;

			case WeaponType.Potion:
				currentWeaponInfo = PotionLoad.GetPotionInfo(currentID);
				break;
		}
		UpdateWeaponInfo();
	}

	private void UpdateWeaponInfo()
	{
		uiWeaponInfo.UpdateState(weaponCreateSuccess, currentWeaponInfo, currentPlayerProperties);
	}


	#endregion

	#region Button Kinds

	/// <summary>
	/// Updates the kind buttons' look, then rebuilds the list if the kind changed.
	/// </summary>
	private void SetShowCurrentKinds(WeaponButtonKinds weaponKind, bool isFirstInWeapon)
	{
		
		uiButtonKinds.SetCurrentShowStates(weaponKind);
		ShowWeaponList(weaponKind, currentShowType, isFirstInWeapon);
	}

	/// <summary>
	/// Centers the list on the item the player has equipped. It does so only for the Owned or All
	/// kinds with one of the four equipment types; gems, potions and other kinds keep the scroll
	/// where CreatItems left it.
	/// </summary>
	private void SetCenterOnEquipedWeapon(WeaponButtonKinds weaponKind, WeaponType weaponType)
	{
		int weaponID = 0;
		MyPlayerProperties playerProperties=null;

		switch (weaponKind)
		{
			case WeaponButtonKinds.Owned:
			case WeaponButtonKinds.All:
				switch (weaponType)
				{
					case WeaponType.Armor:
						playerProperties = PlayerPropertiesLoad.GetPlayerInfo();
						weaponID = playerProperties.armorID;
						StartCoroutine("SetWeaponListCenterOn", weaponID);
						break;

					case WeaponType.Helmet:
						playerProperties = PlayerPropertiesLoad.GetPlayerInfo();
						weaponID = playerProperties.helmetID;
						StartCoroutine("SetWeaponListCenterOn", weaponID);
						break;

					case WeaponType.Shield:
						playerProperties = PlayerPropertiesLoad.GetPlayerInfo();
						weaponID = playerProperties.shieldID;
						StartCoroutine("SetWeaponListCenterOn", weaponID);
						break;

					case WeaponType.Sword:
						playerProperties = PlayerPropertiesLoad.GetPlayerInfo();
						weaponID = playerProperties.weaponID;
						StartCoroutine("SetWeaponListCenterOn", weaponID);
						break;
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Waits one frame before SetCenterOn, even when the list is empty. Only the first SumNumber
	/// items are searched. An ID not in the list centers index 0; for example, ID 7 missing from
	/// items [3,5] centers item 3.
	/// </summary>
	private IEnumerator SetWeaponListCenterOn(int ID)
	{
		if (uiScroll.uiWeaponItems == null || uiScroll.uiWeaponItems.Length <= 0 || uiScroll.SumNumber <= 0)
		{
			yield return null;
			yield break;
		}

		int index = 0;
		for (int i = 0; i < uiScroll.SumNumber && i < uiScroll.uiWeaponItems.Length; i++)
		{
			if (uiScroll.uiWeaponItems[i].ID == ID)
			{
				index = i;
				break;
			}
		}

		yield return null;
		uiScroll.SetCenterOn(index);

	}

	private IEnumerator SetWeaponTypeCenterOn(WeaponType weaponType)
	{
		yield return null;
		uiWeaponType.SetCurrentCenterOn(weaponType);
	}

	private void SetCurrentCenterOn(WeaponType weaponType, bool isFirstInWeapon)
	{
		uiWeaponType.SetCurrentCenterOn(weaponType);
		ShowWeaponList(currentKind, weaponType, isFirstInWeapon);
	}

	/// <summary>
	/// Rebuilds only when the kind or type actually changes. currentID is reset to -1 so the next
	/// selection always reloads. When creation fails, no item will be selected, so the info panel
	/// is refreshed here with the failure flag.
	/// </summary>
	public void ShowWeaponList(WeaponButtonKinds weaponKind, WeaponType showType, bool isFirstInWeapon)
	{
		if ((currentShowType == showType) && (currentKind == weaponKind))
		{
			return;
		}
		currentKind = weaponKind;
		currentShowType = showType;
		weaponCreateSuccess=uiScroll.CreatItems(currentKind, currentShowType, isFirstInWeapon);
		currentID = -1;
		if (!weaponCreateSuccess)
		{
			UpdateWeaponInfo();
		}

		SetCenterOnEquipedWeapon(weaponKind, currentShowType);
	}


	#endregion

	#region Store Buttons

	/// <summary>
	/// Every store/back action goes through WaitingAniFinish, which disables the buttons first.
	/// </summary>
	public void StoreButtonClicked(UICoinAndDiamondButton whichClicked)
	{
		switch (whichClicked)
		{
			case UICoinAndDiamondButton.BackClicked:
				StartCoroutine("WaitingAniFinish", WeaponButtons.Back);
				break;
			case UICoinAndDiamondButton.CoinClicked:
				StartCoroutine("WaitingAniFinish", WeaponButtons.Coin);
				break;

			case UICoinAndDiamondButton.DiamandClicked:
				StartCoroutine("WaitingAniFinish", WeaponButtons.Diamand);
				break;
		}
	}

	/// <summary>
	/// Equipping is refused when opened from FightingReady, when nothing is selected, or when
	/// EquipmentsHave is false for currentID. Gems and potions fall through with needChanged false.
	/// </summary>
	public void ClickedDressing()
	{
		switch (whichCall)
		{
			case WhichCallWeapon.MainMenu:
				break;
			case WhichCallWeapon.FightingReady:
				// Shows hint index 6 and returns, so nothing can be equipped from this entry
				// point.
				UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[6]);
				return;

		}

		if (currentID < 0)
		{
			return;
		}

		// EquipmentsHave is indexed directly by the item ID.
		if (!ResourceString.EquipmentsHave[currentID])
		{
			UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni("Sorry. Lack of resources!");
			return;
		}

		bool needChanged = false;
		switch (currentShowType)
		{

			case WeaponType.Armor:
				if (currentPlayerProperties.armorID != currentID)
				{
					currentPlayerProperties.armorID = currentID;
					needChanged = true;
				}
				break;

			case WeaponType.Helmet:
				if (currentPlayerProperties.helmetID != currentID)
				{
					currentPlayerProperties.helmetID = currentID;
					needChanged = true;
				}
				break;

			case WeaponType.Shield:
				if (currentPlayerProperties.shieldID != currentID)
				{
					currentPlayerProperties.shieldID = currentID;
					needChanged = true;
				}
				break;

			case WeaponType.Sword:
				if (currentPlayerProperties.weaponID != currentID)
				{
					currentPlayerProperties.weaponID = currentID;
					needChanged = true;
				}
				break;
		}

		// A change saves the properties, then hides the screen behind the loading view. Its
		// callback, BeginChangePlayerDess, redresses the model, and AftherChangePlayerDress
		// re-enables the buttons.
		if (needChanged)
		{
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Equip, currentID);
			PlayerPropertiesLoad.SetPlayerInfo(currentPlayerProperties);
			DisableButtons();
			this.uiLoading.Show(BeginChangePlayerDess);
			// Equipping anything counts as having seen the equip tutorial.
			GameDataSave.SaveHaveShowEquipBetterWeaponTutorial(true);

			switch (tutorialState)
			{
				case TutorialState.ShowEquipBetterWeapon:
					tutorialState = TutorialState.Null;
					break;

			}
		}
		else
		{
			Debug.Log("Need not change dress!");
		}
	}

	public void BeginChangePlayerDess()
	{
		UpdateWeaponInfo();
		UIGenneratePlayer.GetInstance().ChanggePlayerDress(AftherChangePlayerDress);
	}

	public void AftherChangePlayerDress()
	{
		EnableButtons();
		uiLoading.PlayOutAnimation();
	}

	/// <summary>
	/// The balance is chosen by price type; for any other type priceSum stays 0. When it is too
	/// low, the matching store opens instead. For gems a full bag is rejected with hint 0 before
	/// any money is taken.
	/// </summary>
	public void ClickedBuy()
	{
		int priceSum = 0;
		switch (currentWeaponInfo.priceType)
		{
			case PriceType.Diamond:
				priceSum = GameDataSave.ReadDiamondNumber();
				break;

			case PriceType.Gold:
				priceSum = GameDataSave.ReadGoldNumber();
				break;
		}

		if (priceSum < currentWeaponInfo.price)
		{
			switch (currentWeaponInfo.priceType)
			{
				case PriceType.Diamond:
					StoreButtonClicked(UICoinAndDiamondButton.DiamandClicked);
					break;

				case PriceType.Gold:
					StoreButtonClicked(UICoinAndDiamondButton.CoinClicked);
					break;
			}
			return;
		}

		switch (currentWeaponInfo.weaponType)
		{
			case WeaponType.Gem:
				bool isFull = AssistCal.IsGemBagsFull();
				if (isFull)
				{
					UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni(UIString.WeaponMainHints[0]);
					return;
				}

				break;
		}

		// Example: 500 gold and a price of 120 leaves 380, which is saved below after the purchase
		// is recorded.
		priceSum -= currentWeaponInfo.price;
		AssistCal.SetAndSaveWeaponOwneds(currentWeaponInfo, currentWeaponInfo.ID);
		if (currentWeaponInfo.weaponType == WeaponType.Gem)
		{
			GameDataSave.AddAchievementGainGems();
		}

		UpdateWeaponInfo();
		uiWeaponInfo.uiWeaponGenBag.UpdateGemBags();
		switch (currentWeaponInfo.priceType)
		{
			case PriceType.Diamond:
				GameDataSave.SaveDiamondNumber(priceSum);
				break;
		
			case PriceType.Gold:
				GameDataSave.SaveGoldNumber(priceSum);
				break;
		}
		UpdateMoney();

		UI_Manage.GetInstance().uiWordsHints.PlayDisappearAni("Purchase Successfully!", 1f);

		// After the first purchase that makes a better item equippable, a finger points at the
		// dress/buy button once. The buy tutorial is marked as shown on every successful purchase.
		if (!GameDataSave.ReadHaveShowEquipBetterWeaponTutorial() && AssistCal.CanEquipBetterWeapon(ref weaponType, ref weaponID))
		{
			uiTutorials.TurnOnFingerClickedDressOrBuy(uiWeaponInfo.GetIsShowingBagGem());
			GameDataSave.SaveHaveShowEquipBetterWeaponTutorial(true);
		}
		GameDataSave.SaveHaveShowBuyBetterWeaponTutorial(true);
	}

	/// <summary>
	/// An openLevel of -1 is written back through WeaponLoad; the cast requires currentWeaponInfo
	/// to be a WeaponInfo.
	/// </summary>
	public void ClickedUnlockLevelSuccess()
	{
		if (currentWeaponInfo == null)
		{
			return;
		}
		currentWeaponInfo.openLevel = -1;
		WeaponLoad.SetWeapInfo((WeaponInfo)currentWeaponInfo);
		UpdateWeaponInfo();
	}
	#endregion

	/// <summary>
	/// Restores the player model rotation that Show turned off.
	/// </summary>
	public void Hide()
	{
		UIGenneratePlayer.GetInstance().RotateEnable(true);
		this.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Each widget set here is switched back in DisableButtons, and buttonEnable also re-arms
	/// Escape.
	/// </summary>
	public void EnableButtons()
	{
		this.buttonLeft.isEnabled = true;
		this.buttonRight.isEnabled = true;
		this.buttonEnable = true;
		this.uiScroll.EnableScrollAndButtons();
		this.uiWeaponType.EnableScrollAndButtons();
		this.uiWeaponInfo.EnableButtons();
		this.uiGemFusion.EnableButtons();
		this.uiButtonKinds.EnableButtons();
		this.buttonClose.isEnabled = true;
		this.buttonDiamond.isEnabled = true;
		this.buttonCoins.isEnabled = true;
	}

	public void DisableButtons()
	{
		this.buttonLeft.isEnabled = false;
		this.buttonRight.isEnabled = false;
		this.buttonEnable = false;
		this.uiScroll.DisableScrollAndButtons();
		this.uiWeaponType.DisableScrollAndButtons();
		this.uiWeaponInfo.DiableButtons();
		this.uiGemFusion.DisableButtons();
		this.uiButtonKinds.DisableButtons();
		this.buttonClose.isEnabled = false;
		this.buttonDiamond.isEnabled = false;
		this.buttonCoins.isEnabled = false;
	}

	public bool IsShowing()
	{
		bool isShowing = true;
		return(this.gameObject.active == isShowing);
	}

	/// <summary>
	/// The info panel is refreshed only while the screen is active; the labels are always rewritten
	/// from saved totals.
	/// </summary>
	public void UpdateMoney()
	{
		if (gameObject.active)
		{
			UpdateWeaponInfo();
		}
		labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
		labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
	}



	/// <summary>
	/// PlayForward then ResetToBeginning restarts each section from its start pose; InFinsihed then
	/// enables the buttons.
	/// </summary>
	public void PlayInAnimation()
	{
		enableFinishFunc = true;

		tweenTop.enabled = true;
		tweenTop.PlayForward();
		tweenTop.ResetToBeginning();

		tweenMiddle.enabled = true;
		tweenMiddle.PlayForward();
		tweenMiddle.ResetToBeginning();

		tweenDown.enabled = true;
		tweenDown.PlayForward();
		tweenDown.ResetToBeginning();
	}

	/// <summary>
	/// On an intro finish it applies the chosen tutorial: the gem-bag step locks every button
	/// except the gem bag, while the buy and equip cases only record that they were shown, their
	/// fingers having appeared during Show. On an outro finish it hides the screen.
	/// </summary>
	public void InFinsihed()
	{
		if (enableFinishFunc)
		{
			EnableButtons();
			switch (tutorialState)
			{
				case TutorialState.ClickGemBag:
					ShowClickGemBagTutorial();
					break;
				case TutorialState.ShowBuyBetterWeapon:
					GameDataSave.SaveHaveShowBuyBetterWeaponTutorial(true);
					break;
				case TutorialState.ShowEquipBetterWeapon:
					GameDataSave.SaveHaveShowEquipBetterWeaponTutorial(true);
					break;
			}
		}
		else
		{
			Hide();
		}
	}

	#region	Tutorial

	/// <summary>
	/// Priority is the gem tutorial, then buy-better, then equip-better; at most one is chosen. The
	/// last two fill weaponType and weaponID by reference and immediately center on that item.
	/// </summary>
	private void JudegeCurrentTutorialState()
	{
		this.tutorialState = TutorialState.Null;
		if (ShouldShowTutorial())
		{
			tutorialState = TutorialState.ClickGemBag;
		}
		else if (!GameDataSave.ReadHaveShowBuyBetterWeaponTutorial() && AssistCal.CanBuyBetterWeapon(ref this.weaponType, ref this.weaponID))
		{
			tutorialState = TutorialState.ShowBuyBetterWeapon;
			ShowCanBuyBetterWeapon();
		}
		else if (!GameDataSave.ReadHaveShowEquipBetterWeaponTutorial() && AssistCal.CanEquipBetterWeapon(ref this.weaponType, ref this.weaponID))
		{
			tutorialState = TutorialState.ShowEquipBetterWeapon;
			ShowCanEquipBetterWeapon();
		}
	}

	/// <summary>
	/// Never true when opened from FightingReady; otherwise it needs the gem tutorial unfinished
	/// and gems equippable.
	/// </summary>
	private bool ShouldShowTutorial()
	{
		if (whichCall == WhichCallWeapon.FightingReady)
		{
			return false;
		}
		if ((!GameDataSave.ReadEquipGemsTutorialFinished()) && AssistCal.NowCanEquipGems())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Marks the gem tutorial finished before showing its second step, so it will not be chosen
	/// again on a later Show.
	/// </summary>
	public void SetEquipTutorial()
	{
		GameDataSave.SaveEquipGemsTutorialFinished(true);
		uiTutorials.SetCurrentTutorialsState(WeaponMainTutorialsState.EquipGems);
	}

	/// <summary>
	/// DisableButtons also disables the gem bag button, so it is re-enabled afterwards as the only
	/// usable control.
	/// </summary>
	private void ShowClickGemBagTutorial()
	{
		DisableButtons();
		uiWeaponInfo.uiWeaponGenBag.buttonGemBag.isEnabled = true;
		this.uiTutorials.SetCurrentTutorialsState(WeaponMainTutorialsState.ClickGemBags);
	}

	/// <summary>
	/// The finger variant depends on whether the gem bag is open. The type is centered at once, and
	/// the item a frame later.
	/// </summary>
	private void ShowCanBuyBetterWeapon()
	{
		uiTutorials.TurnOnFingerClickedDressOrBuy(uiWeaponInfo.GetIsShowingBagGem());
		SetCurrentCenterOn(weaponType, false);
		StartCoroutine("SetWeaponListCenterOn", weaponID);
	}

	private void ShowCanEquipBetterWeapon()
	{
		uiTutorials.TurnOnFingerClickedDressOrBuy(uiWeaponInfo.GetIsShowingBagGem());
		SetCurrentCenterOn(weaponType, false);
		StartCoroutine("SetWeaponListCenterOn", weaponID);
	}
	#endregion

	/// <summary>
	/// Reverses from the current pose; the cleared flag makes InFinsihed call Hide when tweenMiddle
	/// ends.
	/// </summary>
	public void PlayOutAnimation()
	{
		enableFinishFunc = false;

		tweenTop.enabled = true;
		tweenTop.PlayReverse();

		tweenMiddle.enabled = true;
		tweenMiddle.PlayReverse();

		tweenDown.enabled = true;
		tweenDown.PlayReverse();
	}

	public void SetPlayInLastPos()
	{
		tweenTop.enabled = true;
		tweenTop.PlayReverse();
		tweenTop.ResetToBeginning();

		tweenMiddle.enabled = true;
		tweenMiddle.PlayReverse();
		tweenMiddle.ResetToBeginning();

		tweenDown.enabled = true;
		tweenDown.PlayReverse();
		tweenDown.ResetToBeginning();
	}

	/// <summary>
	/// Buttons stay disabled here. Coin/Diamond set the static UI_Store fields before asking
	/// UI_Manage to show the store, and they do not wait. Back recycles gems, plays the outro that
	/// matches the entry point, and after 0.2 s refreshes the fighting-ready panel or shows the
	/// main menu.
	/// </summary>
	private IEnumerator WaitingAniFinish(WeaponButtons whichButton)
	{
		DisableButtons();

		switch (whichButton)
		{
			case WeaponButtons.Coin:
				DisableButtons();
				UI_Store.whichCall = WhichCallStore.WeaponMain;
				UI_Store.currentStoreShow = StoreShow.Coin;
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
				break;

			case WeaponButtons.Diamand:
				DisableButtons();
				UI_Store.whichCall = WhichCallStore.WeaponMain;
				UI_Store.currentStoreShow = StoreShow.Diamond;
				UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Store_Show);
				break;

			case WeaponButtons.Back:
				uiGemFusion.RecyclingAllGem();
				switch (whichCall)
				{
					case WhichCallWeapon.FightingReady:
						ALL_PlayOutAnimation();
						break;
					case WhichCallWeapon.MainMenu:
						PlayOutAnimation();
						break;
				}

				break;
		}

		switch (whichButton)
		{
			case WeaponButtons.Back:
				yield return new WaitForSeconds(0.2f);
				switch (whichCall)
				{
					case WhichCallWeapon.FightingReady:
						UI_Manage.GetInstance().uiFightingReadyCreator.UpdateMoney();
						UI_Manage.GetInstance().uiFightingReadyCreator.UpdatePotions();
						UI_Manage.GetInstance().uiFightingReadyCreator.EnableButtons();
						break;
					case WhichCallWeapon.MainMenu:
						UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
						break;
				}

				break;
		}
	}

}
