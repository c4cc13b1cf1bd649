/*
 * Static helpers shared by gameplay and menus. They match a swipe against a required attack
 * direction, sort item IDs into reward and equipment kinds by numeric range, and record item
 * ownership in GameDataSave and the WeaponLoad caches. They scan saved inventory to suggest a
 * purchase, a better owned piece or a gem socket to fill, gate effects and sound by
 * GameSystemSetting.systemPerformance, and turn tick or server clocks into day and second counts.
 * The item helpers form a chain: SetAndSaveWeaponOwneds and GetWeaponOwneds call GetWeaponType,
 * which calls GetRewardType, so all of them depend on the same ID ranges.
 */
using UnityEngine;

public class AssistCal{
	/// <summary>
	/// Talent ID looked up by GetTalentUnEquipedGems; the owned flag of the talent with this ID is
	/// what that method returns.
	/// </summary>
	public static int unequipedGemID = 3018;
	/// <summary>
	/// DateTime ticks are 100 ns long, so one day is 86400 s × 10^7 = 864000000000 ticks;
	/// GetCurrentDayTime divides by this.
	/// </summary>
	private static long NativeTimeDayDivisor = 864000000000L; 	//三个计时系统，一般而言
	/// <summary>
	/// Ticks per second (10^7), used by GetCurrenySeconds.
	/// </summary>
	private static long NativeTimeSecondDivisor = 10000000L;  	//java的用的timecurrentmillis因为没有被24整除
	/// <summary>
	/// Seconds per day, applied to the server clock, which GetServeDayTime treats as a count of
	/// seconds.
	/// </summary>
	private static long ServeTimeDayDivisor = 86400L;			//所以只能用秒来取时间，其他的不管换成什么都一样

	//判断攻击方向是否朝左
	public static bool IsAttackingLeft(FingerGestures.SwipeDirection tempDir){
		// Any swipe with a leftward component counts, so both left diagonals pass as well as pure
		// Left; the Right, Top and Down checks below follow the same pattern.
		switch (tempDir){
		case FingerGestures.SwipeDirection.Left:
		case FingerGestures.SwipeDirection.LeftTop:
		case FingerGestures.SwipeDirection.LeftDown:
			return true;
		default:
			return false;			
		}
	}

	//判断攻击方向是否朝右
	public static bool IsAttackingRight(FingerGestures.SwipeDirection tempDir){
		switch (tempDir){
		case FingerGestures.SwipeDirection.Right:
		case FingerGestures.SwipeDirection.RightTop:
		case FingerGestures.SwipeDirection.RightDown:
			return true;
		default:
			return false;			
		}
	}

	//判断攻击方向是否朝上
	public static bool IsAttackingTop(FingerGestures.SwipeDirection tempDir){
		switch (tempDir){
		case FingerGestures.SwipeDirection.Top:
		case FingerGestures.SwipeDirection.LeftTop:
		case FingerGestures.SwipeDirection.RightTop:
			return true;
		default:
			return false;			
		}
	}

	//判断攻击方向是否朝下
	public static bool IsAttackingDown(FingerGestures.SwipeDirection tempDir){
		switch (tempDir){
		case FingerGestures.SwipeDirection.Down:
		case FingerGestures.SwipeDirection.RightDown:
		case FingerGestures.SwipeDirection.LeftDown:
			return true;
		default:
			return false;			
		}
	}

	//判断攻击方向是否朝左上
	public static bool IsAttackingLeftTop(FingerGestures.SwipeDirection tempDir){
		// For a diagonal target the rule widens the other way: the diagonal itself and both
		// cardinal directions next to it are accepted, so Left or Top alone satisfies LeftTop.
		switch (tempDir){
		case FingerGestures.SwipeDirection.Left:
		case FingerGestures.SwipeDirection.Top:
		case FingerGestures.SwipeDirection.LeftTop:
			return true;
		default:
			return false;			
		}
	}

	public static bool IsAttackingLeftDown(FingerGestures.SwipeDirection tempDir){
		switch (tempDir){
		case FingerGestures.SwipeDirection.Left:
		case FingerGestures.SwipeDirection.Down:
		case FingerGestures.SwipeDirection.LeftDown:
			return true;
		default:
			return false;			
		}
	}
	
	public static bool IsAttackingRightTop(FingerGestures.SwipeDirection tempDir){
		switch (tempDir){
		case FingerGestures.SwipeDirection.Right:
		case FingerGestures.SwipeDirection.Top:
		case FingerGestures.SwipeDirection.RightTop:
			return true;
		default:
			return false;			
		}
	}
	
	public static bool IsAttackingRightDown(FingerGestures.SwipeDirection tempDir){
		switch (tempDir){
		case FingerGestures.SwipeDirection.Right:
		case FingerGestures.SwipeDirection.Down:
		case FingerGestures.SwipeDirection.RightDown:
			return true;
		default:
			return false;			
		}
	}

	/// <summary>
	/// srcDir is the required direction and desDir the swipe being tested; the required direction
	/// picks the helper. Example: required Top accepts Top, LeftTop and RightTop, and required
	/// RightDown accepts Right, Down and RightDown. Any srcDir value not listed gives false.
	/// </summary>
	public static bool IsDirectionCorrect(FingerGestures.SwipeDirection srcDir,FingerGestures.SwipeDirection desDir){
		switch (srcDir){
		case FingerGestures.SwipeDirection.Left:
			return IsAttackingLeft(desDir);
		case FingerGestures.SwipeDirection.Right:
			return IsAttackingRight(desDir);
		case FingerGestures.SwipeDirection.Top:
			return IsAttackingTop(desDir);
		case FingerGestures.SwipeDirection.Down:
			return IsAttackingDown(desDir);
		case FingerGestures.SwipeDirection.LeftTop:
			return IsAttackingLeftTop(desDir);
		case FingerGestures.SwipeDirection.LeftDown:
			return IsAttackingLeftDown(desDir);
		case FingerGestures.SwipeDirection.RightTop:
			return IsAttackingRightTop(desDir);
		case FingerGestures.SwipeDirection.RightDown:
			return IsAttackingRightDown(desDir);
		default:
			return false;			
		}
	}

	/// <summary>
	/// Weapon-range IDs are split by descending thresholds, so the highest threshold not above the
	/// ID wins: 30025000 is at least 30020000 but below 30030000, giving Shield. A weapon-range ID
	/// below 30010000 keeps WeaponType.Null, as does any reward type not listed.
	/// </summary>
	public static WeaponType GetWeaponType(int ID){
		WeaponType tempWeaponType=WeaponType.Null;

		RewardType tempRewardType=GetRewardType(ID);
		switch (tempRewardType){
		case RewardType.Weapon:
			if(ID>=30040000){
				tempWeaponType=WeaponType.Armor;
			}else if(ID>=30030000){
				tempWeaponType=WeaponType.Helmet;
			}else if(ID>=30020000){
				tempWeaponType=WeaponType.Shield;
			}else if(ID>=30010000){
				tempWeaponType=WeaponType.Sword;
			}
			break;
		case RewardType.Gem:
			tempWeaponType=WeaponType.Gem;
			break;
		case RewardType.Potion:
			tempWeaponType=WeaponType.Potion;
			break;
		}

		return tempWeaponType;
	}

	/// <summary>
	/// Classification uses ranges only and does not check that the ID exists. Below 30050000 is
	/// Weapon, including 0 and negatives; 30050000 up to 40009999 is Potion; 40010000 and above is
	/// Gem. RewardType.Null is never returned.
	/// </summary>
	public static RewardType GetRewardType(int ID){
		RewardType tempRewardType=RewardType.Null;

		if(ID<30050000){
			tempRewardType=RewardType.Weapon;
		}else if(ID<40010000){
			tempRewardType=RewardType.Potion;
		}else{
			tempRewardType=RewardType.Gem;
		}

		return tempRewardType;
	}

	/// <summary>
	/// Potion and gem IDs reach no case in the overload's switch and give false.
	/// </summary>
	public static bool GetWeaponOwneds(int ID){
		return GetWeaponOwneds(GetWeaponType(ID),ID);
	}

	/// <summary>
	/// Finds ID in the saved ID array for its kind and answers from the parallel owned array at the
	/// same index. The first matching index decides: a match that is not owned breaks out and gives
	/// false without checking later entries. Only the four equipment kinds are handled; any other
	/// kind returns false.
	/// </summary>
	public static bool GetWeaponOwneds(WeaponType weaponType,int ID){
		int num=0;
		switch (weaponType){
		case WeaponType.Armor:
			num=GameDataSave.ReadArmorNumber();
			for (int i=0; i<num; i++) {
				if(ID==GameDataSave.ArmorIDs[i]){
					if(GameDataSave.ArmorOwned[i]){
						return true;
					}
					break;
				}
			}
			break;
		case WeaponType.Helmet:
			num=GameDataSave.ReadHelmetNumber();
			for (int i=0; i<num; i++) {
				if(ID==GameDataSave.HelmetIDs[i]){
					if(GameDataSave.HelmetOwned[i]){
						return true;
					}
					break;
				}
			}
			break;
		case WeaponType.Shield:
			num=GameDataSave.ReadShieldNumber();
			for (int i=0; i<num; i++) {
				if(ID==GameDataSave.ShieldIDs[i]){
					if(GameDataSave.ShieldOwned[i]){
						return true;
					}
					break;
				}
			}
			break;
		case WeaponType.Sword:
			num=GameDataSave.ReadSwordNumber();
			for (int i=0; i<num; i++) {
				if(ID==GameDataSave.SwordIDs[i]){
					if(GameDataSave.SwordOwned[i]){
						return true;
					}
					break;
				}
			}
			break;
		}
		return false;
	}

	public static void SetAndSaveWeaponOwneds(int ID){
		SetAndSaveWeaponOwneds(ID,1);
	}

	/// <summary>
	/// Resolves the ID to its kind and fetches the matching info object for the worker overload. A
	/// gem is dropped without saving when IsGemBagsFull reports no empty unlocked slot.
	/// </summary>
	public static void SetAndSaveWeaponOwneds(int ID,int number){
		WeaponType tempWeaponType=GetWeaponType(ID);
		switch (tempWeaponType){
		case WeaponType.Sword:
		case WeaponType.Shield:
		case WeaponType.Helmet:
		case WeaponType.Armor:
			SetAndSaveWeaponOwneds((WeaponBase)WeaponLoad.GetWeapInfo(ID),ID,number);
			break;
		case WeaponType.Potion:
			SetAndSaveWeaponOwneds((WeaponBase)PotionLoad.GetPotionInfo(ID),ID,number);
			break;
		case WeaponType.Gem:
			if(!IsGemBagsFull()){
				SetAndSaveWeaponOwneds((WeaponBase)GemInfoLoad.GetGemInfo(ID),ID,number);
			}
			break;
		}

	}

	public static void SetAndSaveWeaponOwneds(WeaponBase weaponBase,int ID){
		SetAndSaveWeaponOwneds(weaponBase,ID,1);
	}

	/// <summary>
	/// Applies the gain to saved state, choosing the branch by weaponBase.weaponType rather than by
	/// the ID's range.
	/// </summary>
	public static void SetAndSaveWeaponOwneds(WeaponBase weaponBase,int ID,int number){
		int num=0;
		switch (weaponBase.weaponType){
		case WeaponType.Armor:
			num=GameDataSave.ReadArmorNumber();
			// The loop does not stop at the first match, so every index holding ID is marked
			// owned. The achievement counter rises only when the info object was not already
			// owned, so granting an owned item again does not count twice. The info is then
			// written back to WeaponLoad both as a WeaponInfo and as a fresh MyWeaponInfo.
			for (int i=0; i<num; i++){
				if(ID==GameDataSave.ArmorIDs[i]){
					GameDataSave.ArmorOwned[i]=true;
					if(!weaponBase.isOwned){
						GameDataSave.AddAchievementOwnedWeapon();
					}
					weaponBase.isOwned=true;
					WeaponLoad.SetWeapInfo((WeaponInfo)weaponBase);
					WeaponLoad.SetMyWeaponInfo(new MyWeaponInfo((WeaponInfo)weaponBase));
				}

			}
			// Saved once after the loop, even when no index matched.
			GameDataSave.SaveArmorOwned();
			break;
		case WeaponType.Helmet:
			num=GameDataSave.ReadHelmetNumber();
			for (int i=0; i<num; i++){
				if(ID==GameDataSave.HelmetIDs[i]){
					GameDataSave.HelmetOwned[i]=true;
					if(!weaponBase.isOwned){
						GameDataSave.AddAchievementOwnedWeapon();
					}
					weaponBase.isOwned=true;
					WeaponLoad.SetWeapInfo((WeaponInfo)weaponBase);
					WeaponLoad.SetMyWeaponInfo(new MyWeaponInfo((WeaponInfo)weaponBase));
				}
				
			}
			GameDataSave.SaveHelmetOwned();
			break;
		case WeaponType.Shield:
			num=GameDataSave.ReadShieldNumber();
			for (int i=0; i<num; i++){
				if(ID==GameDataSave.ShieldIDs[i]){
					GameDataSave.ShieldOwned[i]=true;
					if(!weaponBase.isOwned){
						GameDataSave.AddAchievementOwnedWeapon();
					}
					weaponBase.isOwned=true;
					WeaponLoad.SetWeapInfo((WeaponInfo)weaponBase);
					WeaponLoad.SetMyWeaponInfo(new MyWeaponInfo((WeaponInfo)weaponBase));
				}
				
			}
			GameDataSave.SaveShieldOwned();
			break;
		case WeaponType.Sword:
			num=GameDataSave.ReadSwordNumber();
			for (int i=0; i<num; i++){
				if(ID==GameDataSave.SwordIDs[i]){
					GameDataSave.SwordOwned[i]=true;
					if(!weaponBase.isOwned){
						GameDataSave.AddAchievementOwnedWeapon();
					}
					weaponBase.isOwned=true;
					WeaponLoad.SetWeapInfo((WeaponInfo)weaponBase);
					WeaponLoad.SetMyWeaponInfo(new MyWeaponInfo((WeaponInfo)weaponBase));
				}
				
			}
			GameDataSave.SaveSwordOwned();
			break;
		case WeaponType.Gem:
			// Gem gains are reported through AndroidUnityInteract, and the gained-gems flag is set
			// before a slot is chosen.
			AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.Obtain,ID);
			GameDataSave.SaveHasGainedGems(true);
			// Stores the gem ID in the first of the 25 bag slots whose value is zero or below,
			// then saves. Unlike IsGemBagsFull, this scan does not consult GemBagUnLocked. number
			// is not read in this branch, so each call adds one gem.
			for (int i=0; i<25; i++){
				if(GameDataSave.GemBags[i]<=0){
					GameDataSave.GemBags[i]=ID;
					GameDataSave.SaveGemBags();
					break;
				}
			}

			break;
		case WeaponType.Potion:
			// Potions are counted rather than flagged: the stored count for the potion's type
			// rises by number, so 3 stored plus number 2 saves 5.
			PotionInfo tempPotionInfo=(PotionInfo)weaponBase;
			GameDataSave.SavePotionNumber(tempPotionInfo.potionType,GameDataSave.ReadPotionNumber(tempPotionInfo.potionType)+number);
			break;
		}
		
	}

	/// <summary>
	/// Slots form rows of five, and i/5 is the row whose unlock flag is checked. The loop stops at
	/// the first locked row, so with rows 0 and 1 unlocked and row 2 locked only slots 0 to 9 are
	/// examined. A value of zero or below marks an empty slot; if none is found, including when row
	/// 0 is locked, the bags count as full.
	/// </summary>
	public static bool IsGemBagsFull(){
		int i=0;
		for (; i<25 && GameDataSave.GemBagUnLocked[i/5]; i++){
			if(GameDataSave.GemBags[i]<=0){
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Counts empty slots under the same row-unlock rule as IsGemBagsFull and compares the count
	/// with number. For example, 3 empty slots and number 4 gives false, while any number of zero
	/// or below gives true.
	/// </summary>
	public static bool IfGemBagEnough(int number){
		int remain=0;
		for (int i=0; i<25 && GameDataSave.GemBagUnLocked[i/5]; i++){
			if(GameDataSave.GemBags[i]<=0){
				remain++;
			}
		}
		return remain>=number;
	}

	/// <summary>
	/// Loads the talent count, IDs and owned flags, then returns the owned flag at the index whose
	/// ID equals unequipedGemID. If no ID matches, i keeps its starting value and the last talent's
	/// flag is returned.
	/// </summary>
	public static bool GetTalentUnEquipedGems(){
		int talentSumNum = GameDataSave.ReadTalentSumNumber();
		GameDataSave.ReadTalentOwned();
		GameDataSave.ReadTalentIDs();
		int i=talentSumNum-1;
		for (int j = 0; j < talentSumNum; j++) {
			if(GameDataSave.TalentIDs[j] == unequipedGemID){
				i=j;
				break;
			}
		}
		return GameDataSave.TalentOwned[i];
	}

	/// <summary>
	/// Overload for callers that only need the yes or no answer; the ref results are discarded.
	/// </summary>
	public static bool NowCanEquipGems(){
		WeaponType weaponType=WeaponType.Armor;
		int WeaponID=0;
		int gemID=0;
		return NowCanEquipGems(ref weaponType,ref WeaponID,ref gemID);
	}

	public static bool CanBuyBetterWeapon(){
		WeaponType weaponType=WeaponType.Null;
		int weaponID=0;
		return CanBuyBetterWeapon(ref weaponType,ref weaponID);
	}

	/// <summary>
	/// Suggests an unowned piece that is unlocked at the player's level, has more hp than the piece
	/// equipped in that slot, and is affordable in its own currency, diamonds or gold. Slots are
	/// checked in the order armor, sword, shield, helmet. The first hit fills weaponType and
	/// weaponID and returns true; the refs stay unchanged when nothing qualifies.
	/// </summary>
	public static bool CanBuyBetterWeapon(ref WeaponType weaponType,ref int weaponID){
		int diamond=GameDataSave.ReadDiamondNumber();
		int gold=GameDataSave.ReadGoldNumber();
		int level=GameDataSave.ReadPlayerCurrentLevel();
		
		MyPlayerProperties tempMyPlayerProperties=PlayerPropertiesLoad.GetPlayerInfo();
		WeaponInfo curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.armorID);
		WeaponInfo tempWeapInfo;
		int num=GameDataSave.ReadArmorNumber();
		// The ID and owned arrays are reloaded before the loop indexes them up to the count just
		// read.
		GameDataSave.ReadArmorIDs();
		GameDataSave.ReadArmorOwned();
		for (int i = 0; i < num; i++) {
			if(!GameDataSave.ArmorOwned[i]){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.ArmorIDs[i]);
				
				if(tempWeapInfo.openLevel<=level && tempWeapInfo.hp>curWeapInfo.hp){
					// Items whose price type is neither Diamond nor Gold never qualify.
					switch (tempWeapInfo.priceType){
					case PriceType.Diamond:
						if(tempWeapInfo.price<=diamond){
							weaponType=WeaponType.Armor;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					case PriceType.Gold:
						if(tempWeapInfo.price<=gold){
							weaponType=WeaponType.Armor;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					}
					
				}
			}
		}

		// Swords are also compared by hp, against the equipped weapon's hp.
		curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.weaponID);
		num=GameDataSave.ReadSwordNumber();
		GameDataSave.ReadSwordIDs();
		GameDataSave.ReadSwordOwned();
		for (int i = 0; i < num; i++) {
			if(!GameDataSave.SwordOwned[i]){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.SwordIDs[i]);
				
				if(tempWeapInfo.openLevel<=level && tempWeapInfo.hp>curWeapInfo.hp){
					switch (tempWeapInfo.priceType){
					case PriceType.Diamond:
						if(tempWeapInfo.price<=diamond){
							weaponType=WeaponType.Sword;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					case PriceType.Gold:
						if(tempWeapInfo.price<=gold){
							weaponType=WeaponType.Sword;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					}
					
				}
			}
		}
		
		curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.shieldID);
		num=GameDataSave.ReadShieldNumber();
		GameDataSave.ReadShieldIDs();
		GameDataSave.ReadShieldOwned();
		for (int i = 0; i < num; i++) {
			if(!GameDataSave.ShieldOwned[i]){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.ShieldIDs[i]);
				
				if(tempWeapInfo.openLevel<=level && tempWeapInfo.hp>curWeapInfo.hp){
					switch (tempWeapInfo.priceType){
					case PriceType.Diamond:
						if(tempWeapInfo.price<=diamond){
							weaponType=WeaponType.Shield;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					case PriceType.Gold:
						if(tempWeapInfo.price<=gold){
							weaponType=WeaponType.Shield;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					}
					
				}
			}
		}

		curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.helmetID);
		num=GameDataSave.ReadHelmetNumber();
		GameDataSave.ReadHelmetIDs();
		GameDataSave.ReadHelmetOwned();
		for (int i = 0; i < num; i++) {
			if(!GameDataSave.HelmetOwned[i]){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.HelmetIDs[i]);
				
				if(tempWeapInfo.openLevel<=level && tempWeapInfo.hp>curWeapInfo.hp){
					switch (tempWeapInfo.priceType){
					case PriceType.Diamond:
						if(tempWeapInfo.price<=diamond){
							weaponType=WeaponType.Helmet;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					case PriceType.Gold:
						if(tempWeapInfo.price<=gold){
							weaponType=WeaponType.Helmet;
							weaponID=tempWeapInfo.ID;
							return true;
						}
						break;
					}
					
				}
			}
		}
		return false;
	}

	public static bool CanEquipBetterWeapon(){
		WeaponType weaponType=WeaponType.Null;
		int weaponID=0;
		return CanEquipBetterWeapon(ref weaponType,ref weaponID);
	}

	/// <summary>
	/// Looks for an owned piece, other than the one equipped, with more hp than the equipped piece
	/// in its slot. The order here is armor, helmet, sword, shield, and the first hit fills the
	/// refs and returns true.
	/// </summary>
	public static bool CanEquipBetterWeapon(ref WeaponType weaponType,ref int weaponID){
		int diamond=GameDataSave.ReadDiamondNumber();
		int gold=GameDataSave.ReadGoldNumber();
		int level=GameDataSave.ReadPlayerCurrentLevel();
		
		MyPlayerProperties tempMyPlayerProperties=PlayerPropertiesLoad.GetPlayerInfo();
		WeaponInfo curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.armorID);
		WeaponInfo tempWeapInfo;
		int num=GameDataSave.ReadArmorNumber();
		GameDataSave.ReadArmorIDs();
		GameDataSave.ReadArmorOwned();
		for (int i = 0; i < num; i++) {
			if(GameDataSave.ArmorOwned[i] && GameDataSave.ArmorIDs[i]!=tempMyPlayerProperties.armorID){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.ArmorIDs[i]);
				if(tempWeapInfo.hp>curWeapInfo.hp){
					weaponType=WeaponType.Armor;
					weaponID=tempWeapInfo.ID;
					return true;
				}
			}
		}

		curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.helmetID);
		num=GameDataSave.ReadHelmetNumber();
		GameDataSave.ReadHelmetIDs();
		GameDataSave.ReadHelmetOwned();
		for (int i = 0; i < num; i++) {
			if(GameDataSave.HelmetOwned[i]&& GameDataSave.HelmetIDs[i]!=tempMyPlayerProperties.helmetID){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.HelmetIDs[i]);
				if(tempWeapInfo.hp>curWeapInfo.hp){
					weaponType=WeaponType.Helmet;
					weaponID=tempWeapInfo.ID;
					return true;
				}
			}
		}
		
		curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.weaponID);
		num=GameDataSave.ReadSwordNumber();
		GameDataSave.ReadSwordIDs();
		GameDataSave.ReadSwordOwned();
		for (int i = 0; i < num; i++) {
			if(GameDataSave.SwordOwned[i]&& GameDataSave.SwordIDs[i]!=tempMyPlayerProperties.weaponID){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.SwordIDs[i]);
				if(tempWeapInfo.hp>curWeapInfo.hp){
					weaponType=WeaponType.Sword;
					weaponID=tempWeapInfo.ID;
					return true;
				}
			}
		}
		
		curWeapInfo=WeaponLoad.GetWeapInfo(tempMyPlayerProperties.shieldID);
		num=GameDataSave.ReadShieldNumber();
		GameDataSave.ReadShieldIDs();
		GameDataSave.ReadShieldOwned();
		for (int i = 0; i < num; i++) {
			if(GameDataSave.ShieldOwned[i]&& GameDataSave.ShieldIDs[i]!=tempMyPlayerProperties.shieldID){
				tempWeapInfo=WeaponLoad.GetWeapInfo(GameDataSave.ShieldIDs[i]);
				if(tempWeapInfo.hp>curWeapInfo.hp){
					weaponType=WeaponType.Shield;
					weaponID=tempWeapInfo.ID;
					return true;
				}
			}
		}
		
		return false;
	}

	/*
	 * 装备碎片时，要判断是否有相应的位置去可以嵌入。
	 */
	public static bool NowCanEquipGems(ref WeaponType weaponType,ref int WeaponID,ref int gemID){
		// Bag contents and unlock flags are initialised before the scan so both arrays can be
		// read.
		GameDataSave.InitGemBags();
		GameDataSave.InitGemBagUnLocked();
		MyPlayerProperties mp=PlayerPropertiesLoad.GetPlayerInfo();

		// Equipped IDs in the order weapon, shield, helmet, armor; slots are searched in this
		// order.
		int[] WeaponIDs=new int[4];
		WeaponIDs[0]=mp.weaponID;
		WeaponIDs[1]=mp.shieldID;
		WeaponIDs[2]=mp.helmetID;
		WeaponIDs[3]=mp.armorID;

		// The first pass counts gems so the second pass, under the same unlocked-row limit, fills
		// an array of exactly that size.
		int gems=0;
		for (int i=0; i<25 && GameDataSave.GemBagUnLocked[i/5] ; i++) {
			if(GameDataSave.GemBags[i]>0){
				gems++;
			}
		}
		if(gems<0){
			return false;
		}
		GemInfo[] gemInfos=new GemInfo[gems];
		int index=0;
		for (int i=0; i<25 && GameDataSave.GemBagUnLocked[i/5] ; i++) {
			if(GameDataSave.GemBags[i]>0){
				gemInfos[index++]=GemInfoLoad.GetGemInfo(GameDataSave.GemBags[i]);
			}
		}
		
		MyWeaponInfo mwi;
		// True as soon as any equipped item has an unlocked, empty socket (gem ID zero or below)
		// whose type equals the type of some gem in the unlocked bags. With no gems the inner loop
		// never runs, and the result is false.
		for (int i = 0; i < 4; i++) {
			mwi=WeaponLoad.GetMyWeaponInfo(WeaponIDs[i]);
			for (int j = 0; j < gems; j++) {
				if( ((mwi.hasUnLocked1 && mwi.GemID1<=0 && mwi.gemType1==gemInfos[j].gemType)
				    ||(mwi.hasUnLocked2 && mwi.GemID2<=0 && mwi.gemType2==gemInfos[j].gemType)
				    ||(mwi.hasUnLocked3 && mwi.GemID3<=0 && mwi.gemType3==gemInfos[j].gemType))){
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Shadows only at middle or High; low, low_middle and any unlisted value give false.
	/// </summary>
	public static bool CanGenerateShadow(){
		bool tempBool=false;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=false;
			break;
		case SystemPerformance.low_middle:
			tempBool=false;
			break;
		case SystemPerformance.middle:
			tempBool=true;
			break;
		case SystemPerformance.High:
			tempBool=true;
			break;
		}		
		return tempBool;
	}

	/// <summary>
	/// Only low disables this; unlisted values keep the default true.
	/// </summary>
	public static bool CanPlayAISwordEffect(){
		bool tempBool=true;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=false;
			break;
		case SystemPerformance.low_middle:
			tempBool=true;
			break;
		case SystemPerformance.middle:
			tempBool=true;
			break;
		case SystemPerformance.High:
			tempBool=true;
			break;
		}		
		return tempBool;
	}

	/// <summary>
	/// Every listed level gives true, as does the default, so the result is true whatever the
	/// setting.
	/// </summary>
	public static bool CanPlayMySwordEffect(){
		bool tempBool=true;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=true;
			break;
		case SystemPerformance.low_middle:
			tempBool=true;
			break;
		case SystemPerformance.middle:
			tempBool=true;
			break;
		case SystemPerformance.High:
			tempBool=true;
			break;
		}		
		return tempBool;
	}

	/// <summary>
	/// As with CanPlayMySwordEffect, every branch and the default give true.
	/// </summary>
	public static bool CanPlayOtherFightingEffect(){
		bool tempBool=true;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=true;
			break;
		case SystemPerformance.low_middle:
			tempBool=true;
			break;
		case SystemPerformance.middle:
			tempBool=true;
			break;
		case SystemPerformance.High:
			tempBool=true;
			break;
		}		
		return tempBool;
	}

	/// <summary>
	/// The reverse of the shadow rule: forbidden at low and low_middle, allowed at middle and High,
	/// and forbidden for unlisted values.
	/// </summary>
	public static bool ShouldForbidColosseo(){
		bool tempBool=true;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=true;
			break;
		case SystemPerformance.low_middle:
			tempBool=true;
			break;
		case SystemPerformance.middle:
			tempBool=false;
			break;
		case SystemPerformance.High:
			tempBool=false;
			break;
		}		
		return tempBool;
	}

	/// <summary>
	/// Music is off at low and low_middle; unlisted values default to true.
	/// </summary>
	public static bool CanPlayMusic(){
		bool tempBool=true;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=false;
			break;
		case SystemPerformance.low_middle:
			tempBool=false;
			break;
		case SystemPerformance.middle:
			tempBool=true;
			break;
		case SystemPerformance.High:
			tempBool=true;
			break;
		}		
		return tempBool;
	}

	/// <summary>
	/// Only low silences these sounds.
	/// </summary>
	public static bool CanPlaySomeSound(){
		bool tempBool=true;
		switch (GameSystemSetting.systemPerformance){
		case SystemPerformance.low:
			tempBool=false;
			break;
		case SystemPerformance.low_middle:
			tempBool=true;
			break;
		case SystemPerformance.middle:
			tempBool=true;
			break;
		case SystemPerformance.High:
			tempBool=true;
			break;
		}		
		return tempBool;
	}


	
	/// <summary>
	/// Obtain the current time date in the unit of day.
	/// </summary>
	public static int GetCurrentDayTime(){
		// Whole days from DateTime.Now.Ticks, which counts local time from year 1, so the value
		// changes at local midnight. The count stays below about 3.7 million even in year 9999, so
		// the cast to int cannot overflow.
		return (int)(System.DateTime.Now.Ticks/NativeTimeDayDivisor);
	}


	/// <summary>
	/// Obtain the server time date in the unit of day.
	/// </summary>
	public static long GetServeDayTime(){
		// Integer division by 86400 turns server seconds into whole days, so the value rolls over
		// whenever the server seconds cross a multiple of 86400.
		return AndroidUnityInteract.GetServeTime()/ServeTimeDayDivisor;
	}


	/// <summary>
	/// Obtain the server time in the unit of second.
	/// </summary>
	public static long GetServeSecondsTime(){
		return AndroidUnityInteract.GetServeTime();
	}


	/// <summary>
	/// Obtain the current time in the unit of second.
	/// </summary>
	public static long GetCurrenySeconds(){
		// Seconds from the same local year-1 origin as GetCurrentDayTime, so this value divided by
		// 86400 equals that day count.
		long second = System.DateTime.Now.Ticks/NativeTimeSecondDivisor;
		return second;
	}
}
